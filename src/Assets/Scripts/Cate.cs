/*
 * One entry in the category list: it holds a category, shows its name on a button, opens it in the
 * question editor, or removes it from the game.
 */
using UnityEngine;

public class Cate : MonoBehaviour
{
    public Categorie myCategorie;
    public Michsky.UI.Heat.ButtonManager button;
    public void inst(Categorie newCat)
    {
        myCategorie = newCat;
        button.buttonText = newCat.categorieName;
        button.UpdateUI();
    }
    public void EditMe()
    {
        Manager.instance.SwitchToEditQuesitons();
        QuestionSetter.instance.EditCategorie(myCategorie);
    }

    public void Die()
    {
        CategoryManager.instance.RemoveCategory(myCategorie);
        Destroy(gameObject);
    }
}
