/// <summary>
/// Serializable record for one quiz item: the statement, whether it is true, its category, and the
/// correction text.
/// </summary>
[System.Serializable]
public class Question
{
    public string fact;
    public bool isTrue;
    public string Category;
    public string correction = "It Works";
}
