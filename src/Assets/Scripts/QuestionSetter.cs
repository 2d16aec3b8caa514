/*
 * Edits the questions of one category through a fixed grid of text and point fields. EditCategorie
 * loads a category into the fields. SaveCategorie writes the fields back into that same category's
 * question list, so the category held by Manager changes in place.
 */
using TMPro;
using UnityEngine;

public class QuestionSetter : MonoBehaviour
{
    public TMP_InputField[] Questions;
    public TMP_InputField[] Points;
    public TextMeshProUGUI Header;
    public Categorie currentCategorie;
    public static QuestionSetter instance;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Debug.LogError("too many Question Setters");
            Destroy(this);
        }
    }
    public void EditCategorie(Categorie newTarget)
    {
        currentCategorie = newTarget;
        ResetLayout();
        // Fields past the category's question count keep the defaults from ResetLayout.
        for(int i = 0; i < currentCategorie.questions.Count; i++)
        {
            Questions[i].text = currentCategorie.questions[i].questionText;
            Points[i].text = currentCategorie.questions[i].pointWorth.ToString();
        }
        Header.text = newTarget.categorieName;
    }
    public void SaveCategorie()
    {
        currentCategorie.questions.Clear();
        for (int i = 0; i < Manager.QuestionCount; i++)
        {
            Question newQuestion = new Question();
            newQuestion.questionText = Questions[i].text;
            // If the text is not a number, TryParse leaves pointWorth at 0.
            int.TryParse(Points[i].text,out newQuestion.pointWorth);
            currentCategorie.questions.Add(newQuestion);
        }
    }
    void ResetLayout()
    {
        for (int i = 0; i < Manager.QuestionCount; i++)
        {
            Questions[i].text = "";
            // Default points rise in steps of 200: 200, 400 ... 1000 for five questions.
            Points[i].text = (200 + i * 200).ToString();
        }
    }
}
