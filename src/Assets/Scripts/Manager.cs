/*
 * Runs the game flow: it switches between the five screens, keeps the pool of unplayed categories
 * and deals them onto the board. NewBoard moves up to CategorieCount random categories from
 * Categories to UsedCategories and passes each to a CategorieSetter column, filling spare columns
 * with a disabled placeholder. Reset returns every used category to the pool. When the pool is
 * empty the done screen is shown and the Ctrl+R shortcut stops working.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Manager : MonoBehaviour
{
    public List<Categorie> Categories;
    public List<Categorie> UsedCategories;
    public CategorieSetter[] CatButtons;
    public QuestionButton[] QuestionButtons;
    public static Manager instance;
    public GameObject MainGameScreen, DoneScreen,PreGameScreen,QuestionsEditScreen,QuestionViewScreen;
    /// <summary>
    /// Board size: columns, and questions per column; QuestionSetter and CreateEmptyCategorie read
    /// QuestionCount too.
    /// </summary>
    public static int CategorieCount = 6, QuestionCount = 5;
    /// <summary>
    /// Set once the pool runs dry; blocks the Ctrl+R shortcut until Reset.
    /// </summary>
    public bool done;
    void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        else
        {
            Debug.LogError("TOO MANY MANAGERS");
            Destroy(this);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        done = false;
        PreGameScreen.SetActive(true);
        DoneScreen.SetActive(false);
        MainGameScreen.SetActive(false);
        QuestionsEditScreen.SetActive(false);
        QuestionViewScreen.SetActive(false);
    }

    public void SwitchToViewQuesitons()
    {
        PreGameScreen.SetActive(false);
        DoneScreen.SetActive(false);
        MainGameScreen.SetActive(false);
        QuestionsEditScreen.SetActive(false);
        QuestionViewScreen.SetActive(true);
    }
    public void EndViewQuestions()
    {
        PreGameScreen.SetActive(false);
        DoneScreen.SetActive(false);
        MainGameScreen.SetActive(true);
        QuestionsEditScreen.SetActive(false);
        QuestionViewScreen.SetActive(false);
    }
    public void SwitchToEditQuesitons()
    {
        PreGameScreen.SetActive(false);
        DoneScreen.SetActive(false);
        MainGameScreen.SetActive(false);
        QuestionsEditScreen.SetActive(true);
        QuestionViewScreen.SetActive(false);
    }
    public void EndEditQuestions()
    {
        PreGameScreen.SetActive(true);
        DoneScreen.SetActive(false);
        MainGameScreen.SetActive(false);
        QuestionsEditScreen.SetActive(false);
        QuestionViewScreen.SetActive(false);
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void Reset()
    {
        
        PreGameScreen.SetActive(true); QuestionsEditScreen.SetActive(false); QuestionViewScreen.SetActive(false); DoneScreen.SetActive(false); MainGameScreen.SetActive(false);
        foreach (Categorie c in UsedCategories)
        {
            Categories.Add(c);
        }
        UsedCategories.Clear();
        done = false;
        
    }
    public void NewBoard()
    {
        PreGameScreen.SetActive(false); QuestionsEditScreen.SetActive(false); QuestionViewScreen.SetActive(false); DoneScreen.SetActive(false); MainGameScreen.SetActive(true);
        // Column and button references are looked up from the scene only if none were assigned in
        // the inspector.
        if (CatButtons.Length == 0)
        {
            CatButtons = FindObjectsOfType<CategorieSetter>();
            QuestionButtons = FindObjectsOfType<QuestionButton>();
        }
        foreach(QuestionButton b in QuestionButtons)
        {
            b.ReEnable();
        }
        Categorie[] drawnCategories = new Categorie[CategorieCount];
        int range = CategorieCount;
        bool overflow = true;
        // With fewer categories than columns, only as many columns as there are categories are
        // dealt, e.g. 4 categories on 6 columns gives range 4.
        if (Categories.Count < CategorieCount)
        {
            if(Categories.Count == 0)
            {
                MainGameScreen.SetActive(false); DoneScreen.SetActive(true);
                done = true;
                return;
            }
            range = Categories.Count;
            overflow = false;
        }


        for (int i = 0; i < range; i++)
        {
            int newCategorieIndex = (int)Random.Range(0f, Categories.Count);
            
            drawnCategories[i] = Categories[newCategorieIndex];
            // Moving the drawn category out of the pool means it cannot be drawn twice on this
            // board, or on later boards until Reset.
            Categories.Remove(drawnCategories[i]);
            UsedCategories.Add(drawnCategories[i]);
        }
        if (!overflow)
        {
            // Every column is first blanked with the placeholder, then the first range columns are
            // overwritten below, so unfilled columns stay disabled.
            foreach(CategorieSetter C in CatButtons)
            {
                C.SetCategorie(CreateEmptyCategorie(), 0);
            }
        }
        // One golden ticket per three dealt columns: 6 columns give 2, 4 give 1, 2 give none. Each
        // marker picks a column independently, so two can land on the same column, which then gets
        // two golden questions.
        int goldenQuestionCount = range / 3;
        int[] GoldenTicketMarkers = new int[goldenQuestionCount];
        for (int i = 0; i < goldenQuestionCount; i++)
        {
            GoldenTicketMarkers[i] = Random.Range(0, range);
        }
        for (int i = 0; i < range; i++)
        {

            CatButtons[i].SetCategorie(drawnCategories[i], GoldenTicketMarkers.Where(w => w == i).Count());
        }
    }

    private void Update()
    {
        if (!done)
        {
            // Fires once per chord whichever key goes down last: R held then Ctrl pressed, or Ctrl
            // held then R pressed.
            if (Input.GetKey(KeyCode.R) && Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.R) && Input.GetKey(KeyCode.LeftControl))
                NewBoard();
        }
    }
    public Categorie CreateEmptyCategorie()
    {
        List<Question> questions = new List<Question>();
        for(int i = 0; i < QuestionCount; i++)
        {
            questions.Add(new Question() { questionText = "Who is the smartest one in the room?", pointWorth = -200});
        }
        return new Categorie() { questions = questions,categorieName ="X"};
    }
}
