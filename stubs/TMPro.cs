// Stand-in for TextMesh Pro (TMPro): only the text fields the scripts set and read; no rendering.
using UnityEngine;

namespace TMPro
{
    public class TMP_InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }
}
