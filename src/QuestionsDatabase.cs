/*
 * ScriptableObject asset that holds the serialized list of quiz questions.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class QuestionsDatabase : ScriptableObject
{
    public List<Question> questions = new List<Question>();
}
