/*
 * Controls one question cell on the board: it stores the question it was dealt and, on press,
 * disables itself and shows the question on the view screen.
 */
using Michsky.UI.Heat;
using UnityEngine;

public class QuestionButton : MonoBehaviour
{
    PanelButton butt;
    Question myQuestion;
    string CategorieName;
    bool goldenQuestion = false;
    private void Awake()
    {
        // Expects a PanelButton on the same GameObject.
        butt = GetComponent<PanelButton>();
    }
    public void SetButtonQuestion(Question newQuestion, string CatName, bool goldenTicket = false)
    {
        
        myQuestion = newQuestion;
        goldenQuestion = goldenTicket;
        
        if (goldenTicket)
        {
            // Only golden cells get their label replaced with the point value; other cells keep
            // whatever text they already show.
            butt.buttonText = myQuestion.pointWorth.ToString();
        }
        
        butt.UpdateUI();
        CategorieName = CatName;
        
    }
    public void OnPress()
    {
            butt.IsInteractable(false);
            butt.UpdateUI();
            Manager.instance.SwitchToViewQuesitons();
            QuestionLooker.instance.SetQuestion(myQuestion, CategorieName,goldenQuestion);
    }
    public void Disable()
    {
        butt.IsInteractable(false);
        butt.UpdateUI();
    }
    public void ReEnable()
    {
        if(butt == null)
        {
            Debug.Log("no button found: " + gameObject.name);
        }
        butt.IsInteractable(true);
        butt.UpdateUI();
    }
}
