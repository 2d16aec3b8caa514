/*
 * Loads one category column of the board: it sets the header button to the category name and hands
 * each question button its question, marking some of them as golden at random.
 */
using Michsky.UI.Heat;
using UnityEngine;
using System.Linq;

public class CategorieSetter : MonoBehaviour
{
    public PanelButton butt;
    Categorie myCategorie;
    public QuestionButton[] myButtons;

    public void SetCategorie(Categorie newCategorie, int goldenTickets = 0)
    {
        if (butt == null)
        {
            Debug.Log("PanelButton doesnt exist: " + gameObject.name);
        }
        myCategorie = newCategorie;
        butt.buttonText = newCategorie.categorieName;
        butt.UpdateUI();
        // Slots start at -1 so no button index matches an unfilled slot; the loop then draws
        // distinct indices, e.g. 2 tickets over 5 buttons might give {3, 0}.
        int[] goldenTicketMarker = Enumerable.Repeat(-1, goldenTickets).ToArray();
        for(int i = 0; i < goldenTickets; i++)
        {
            int newnum = Random.Range(0, myButtons.Length);
            while (goldenTicketMarker.Contains(newnum))
            {
                newnum = Random.Range(0, myButtons.Length);
            }
            goldenTicketMarker[i] = newnum;
        }
        for(int i = 0; i < myButtons.Length; i++)
        {
            myButtons[i].ReEnable();
            // A category named "X" is the filler made by Manager.CreateEmptyCategorie, so its
            // buttons stay disabled.
            if(myCategorie.categorieName == "X")
            {
                myButtons[i].Disable();
            }
            else
            {
                myButtons[i].SetButtonQuestion(myCategorie.questions[i],myCategorie.categorieName, goldenTicketMarker.Where(W => W == i).Count() == 1);
            }
            
        }
    }
}
