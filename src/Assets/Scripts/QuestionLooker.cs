/*
 * Fills the question view screen with the category name, question text and points, and shows the
 * golden marker when the question is golden.
 */
using TMPro;
using UnityEngine;

public class QuestionLooker : MonoBehaviour
{
    public TextMeshProUGUI CategorieName;
    public TextMeshProUGUI QuestionText;
    public TextMeshProUGUI PointsText;
    public GameObject GoldenQuestion;
    public static QuestionLooker instance;
    void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        else
        {
            Debug.LogError("too many Question Lookers");
            Destroy(this);
        }
    }
    public void SetQuestion(Question newQuestion, string CatName,bool goldenTicket = false)
    {
        GoldenQuestion.SetActive(goldenTicket);
        CategorieName.text = CatName;
        QuestionText.text = newQuestion.questionText;
        // Golden questions count double: a 400-point question shows 800.
        PointsText.text = (newQuestion.pointWorth*(goldenTicket?2:1)).ToString();
    }
}
