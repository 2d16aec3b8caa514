// Stand-in for Unity's UI module (UnityEngine.UI, UnityEngine.EventSystems): the scroll bar's value only.
namespace UnityEngine.UI
{
    public class Scrollbar : MonoBehaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems { }
