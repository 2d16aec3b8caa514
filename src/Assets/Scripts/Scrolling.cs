/*
 * Moves the target down from its starting position in proportion to the scrollbar: value 0.5 with
 * down 1000 shifts it 500 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scrolling : MonoBehaviour
{
    Vector3 startPosition;
    public int down = 1000;
    public GameObject target;
    public Scrollbar bar;

    void Awake()
    {
        startPosition = target.transform.localPosition;
    }
    public void Scroll()
    {
        target.transform.localPosition = startPosition + new Vector3(0, -bar.value * down, 0);
    }
}
