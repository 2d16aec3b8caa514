// Stand-in for Unity's UI module (UnityEngine.UI): the scroll bar's value only.
namespace UnityEngine.UI
{
    public class Scrollbar : MonoBehaviour
    {
        /// <summary>
        /// Any float is kept here, unlike Unity's Scrollbar, which clamps value to 0..1.
        /// </summary>
        public float value;
    }
}
