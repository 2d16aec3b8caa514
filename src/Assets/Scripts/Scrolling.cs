using UnityEngine;
using UnityEngine.UI;

public class Scrolling : MonoBehaviour
{
    Vector3 startepos;
    public int down = 1000;
    public GameObject target;
    public Scrollbar bar;

    void Awake()
    {
        startepos = target.transform.localPosition;
    }
    public void Scroll()
    {
        target.transform.localPosition = startepos + new Vector3(0, -bar.value * down, 0);
    }
}
