using Michsky.UI.Heat;
using UnityEngine;

public class QuestionButton : MonoBehaviour
{
    PanelButton butt;
    Question myQuestions;
    string CategorieName;
    bool goldenQuestion = false;
    private void Awake()
    {
        butt = GetComponent<PanelButton>();
    }
    public void SetButtonQuestion(Question newQuestion, string CatName, bool goldenTickte = false)
    {
        
        myQuestions = newQuestion;
        goldenQuestion = goldenTickte;
        
        if (goldenTickte)
        {
            butt.buttonText = myQuestions.pointWorth.ToString();
        }
        
        butt.UpdateUI();
        CategorieName = CatName;
        
    }
    public void OnPress()
    {
            butt.IsInteractable(false);
            butt.UpdateUI();
            Manager.instance.SwitchToViewQuesitons();
            QuestionLooker.instance.SetQuestion(myQuestions, CategorieName,goldenQuestion);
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
