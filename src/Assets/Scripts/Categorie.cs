/*
 * Plain serializable data: a category's name and its questions, each holding text and a point
 * worth.
 */
using System.Collections.Generic;

[System.Serializable]
public class Categorie
{
    public string categorieName;
    public List<Question> questions;
}

[System.Serializable]
public class Question
{
    public string questionText;
    public int pointWorth;
}
