/*
 * Keeps the editable category list on screen in step with Manager.Categories. Each category gets
 * one Cate entry under PrefabParent. New categories come from the text field and are checked
 * against existing names. They are then added to Manager, opened in QuestionSetter and saved once,
 * so they start with a full set of default questions.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Michsky.UI.Heat;
using System.Linq;

public class CategoryManager : MonoBehaviour
{
    Manager man;
    public TMP_InputField field;
    public QuestItem warning;
    public GameObject CategoryPrefab;
    public GameObject PrefabParent;
    public static CategoryManager instance;
    /// <summary>
    /// Singleton; a second copy removes only this component, not its GameObject.
    /// </summary>
    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        else { Destroy(this); }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Builds an entry for each existing category; each call also opens that category in the
        // editor, so the last one in the list ends up loaded.
        man = Manager.instance;
        foreach(Categorie c in man.Categories)
        {
            AddCategory(c);
        }
    }

    public void AddCategory()
    {
        // Accepts a name only if it is non-empty and not used by any category already in
        // Manager.Categories.
        if (!(man.Categories.Select(w => w.categorieName).Contains(field.text)) && field.text != "")
        {
            Categorie newCat = new Categorie();
            newCat.categorieName = field.text;
            newCat.questions = new List<Question>();
            man.Categories.Add(newCat);
            GameObject inst = Instantiate(CategoryPrefab, Vector3.zero, Quaternion.identity, PrefabParent.transform);
            inst.transform.GetComponent<Cate>().inst(newCat);
            inst.transform.localRotation = Quaternion.Euler(0, 180, 0);
            inst.transform.SetAsFirstSibling();
            field.text = "";
            Manager.instance.SwitchToEditQuesitons();
            QuestionSetter.instance.EditCategorie(newCat);
            // Saving right away fills the empty question list with QuestionCount questions from
            // the freshly reset editor: blank texts and points 200 to 1000.
            QuestionSetter.instance.SaveCategorie();
        }
        else
        {
            if(field.text == "")
            {
                warning.questText = "Input field is empty";
            }
            else
            {
                warning.questText = "Category already exists";
            }
            warning.AnimateQuest();
        }
    }
    public void AddCategory(Categorie newCat)
    {
        GameObject inst = Instantiate(CategoryPrefab, Vector3.zero, Quaternion.identity, PrefabParent.transform);
        inst.transform.GetComponent<Cate>().inst(newCat);
        inst.transform.localRotation = Quaternion.Euler(0, 180, 0);
        Manager.instance.SwitchToEditQuesitons();
        QuestionSetter.instance.EditCategorie(newCat);
    }
    public void RemoveCategory(Categorie categorie)
    {
        man.Categories.Remove(categorie);
    }
    public void ClearCategorys()
    {
        // Each Cate removes its category from Manager.Categories and destroys itself.
        Cate[] cats = FindObjectsOfType<Cate>();
        foreach(Cate c in cats)
        {
            c.Die();
        }
    }
}
