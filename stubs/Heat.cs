// Stand-in for the Heat UI pack (Michsky.UI.Heat, an Asset Store package): only the members the scripts
// call, plus what a player would see (label, shown) and a click, which the host makes. No drawing, no animation.
using UnityEngine;

namespace Michsky.UI.Heat
{
    public class ButtonManager : MonoBehaviour
    {
        public string buttonText;
        public string label; // what the button shows: buttonText as of the last UpdateUI
        public void UpdateUI() { label = buttonText; }
    }

    public class PanelButton : ButtonManager
    {
        public bool interactable = true; // false: greyed, takes no click
        public System.Action onClick;
        public void IsInteractable(bool value) { interactable = value; }
        public void Click() { if (interactable) onClick(); }
    }

    public class QuestItem : MonoBehaviour
    {
        public string questText;
        public string shown; // the notice as of the last AnimateQuest
        public void AnimateQuest() { shown = questText; }
    }
}
