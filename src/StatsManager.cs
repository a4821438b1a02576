/*
 * Saves and displays quiz statistics kept in GameManager's static counters. The static methods
 * form the data path: CountStatsCorrect and CountStatsWrong update counters after an answer,
 * SaveStats writes them to PlayerPrefs, ReloadStats reads them back, and
 * CountQuestionsInCategories tallies questions per category. The instance part drives a stats
 * screen: Start loads and shows the saved values, and correct and wrong counts are turned into
 * percentage sliders. The keys in SaveStats and ReloadStats must match one for one, or a value
 * reads back as 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StatsManager : MonoBehaviour
{
    /// <summary>
    /// Labels for correct counts, the total and each category.
    /// </summary>
    [SerializeField]
    private Text TotalScoreT;
    [SerializeField]
    private Text SportScoreT;
    [SerializeField]
    private Text ScienceScoreT;
    [SerializeField]
    private Text HistoryScoreT;
    [SerializeField]
    private Text GeneralScoreT;
    [SerializeField]
    private Text CultureScoreT;
    [SerializeField]
    private Text GeographyScoreT;

    /// <summary>
    /// Labels for wrong counts, paired with the labels above.
    /// </summary>
    [SerializeField]
    private Text TotalScoreWrongT;
    [SerializeField]
    private Text SportScoreWrongT;
    [SerializeField]
    private Text ScienceScoreWrongT;
    [SerializeField]
    private Text HistoryScoreWrongT;
    [SerializeField]
    private Text GeneralScoreWrongT;
    [SerializeField]
    private Text CultureScoreWrongT;
    [SerializeField]
    private Text GeographyScoreWrongT;

    /// <summary>
    /// Sliders that show the percentage of correct answers, computed by CountSliderValue.
    /// </summary>
    [SerializeField]
    private Slider TotalScoreSlider;
    [SerializeField]
    private Slider GeneralScoreSlider;
    [SerializeField]
    private Slider SportScoreSlider;
    [SerializeField]
    private Slider ScienceScoreSlider;
    [SerializeField]
    private Slider HistoryScoreSlider;
    [SerializeField]
    private Slider GeographyScoreSlider;
    [SerializeField]
    private Slider CultureScoreSlider;

    /// <summary>
    /// Overwrites the statics from PlayerPrefs; GetInt returns 0 for a missing key, so a fresh
    /// install or a wipe reads back as all zeros. Streaks and SessionScore are not stored, so this
    /// leaves them unchanged.
    /// </summary>
    public static void ReloadStats()
    {
        GameManager.AnsweredQuestions = PlayerPrefs.GetInt("AnsweredQ");
        GameManager.ScoreNumber = PlayerPrefs.GetInt("Score");
        GameManager.ScoreNumberWrong = PlayerPrefs.GetInt("ScoreWrong");

        // Each category's key is the field name as a string, for example SportScore.
        GameManager.SportScore = PlayerPrefs.GetInt("SportScore");
        GameManager.ScienceScore = PlayerPrefs.GetInt("ScienceScore");
        GameManager.HistoryScore = PlayerPrefs.GetInt("HistoryScore");
        GameManager.GeneralScore = PlayerPrefs.GetInt("GeneralScore");
        GameManager.CultureScore = PlayerPrefs.GetInt("CultureScore");
        GameManager.GeographyScore = PlayerPrefs.GetInt("GeographyScore");

        GameManager.SportScoreWrong = PlayerPrefs.GetInt("SportScoreWrong");
        GameManager.ScienceScoreWrong = PlayerPrefs.GetInt("ScienceScoreWrong");
        GameManager.HistoryScoreWrong = PlayerPrefs.GetInt("HistoryScoreWrong");
        GameManager.GeneralScoreWrong = PlayerPrefs.GetInt("GeneralScoreWrong");
        GameManager.CultureScoreWrong = PlayerPrefs.GetInt("CultureScoreWrong");
        GameManager.GeographyScoreWrong = PlayerPrefs.GetInt("GeographyScoreWrong");
    }

    /// <summary>
    /// Writes the same keys that ReloadStats reads; Save then writes them to storage straight away.
    /// </summary>
    public static void SaveStats()
    {
        PlayerPrefs.SetInt("Score", GameManager.ScoreNumber);
        PlayerPrefs.SetInt("ScoreWrong", GameManager.ScoreNumberWrong);
        PlayerPrefs.SetInt("AnsweredQ", GameManager.AnsweredQuestions);

        PlayerPrefs.SetInt("SportScore", GameManager.SportScore);
        PlayerPrefs.SetInt("ScienceScore", GameManager.ScienceScore);
        PlayerPrefs.SetInt("HistoryScore", GameManager.HistoryScore);
        PlayerPrefs.SetInt("GeneralScore", GameManager.GeneralScore);
        PlayerPrefs.SetInt("CultureScore", GameManager.CultureScore);
        PlayerPrefs.SetInt("GeographyScore", GameManager.GeographyScore);

        PlayerPrefs.SetInt("SportScoreWrong", GameManager.SportScoreWrong);
        PlayerPrefs.SetInt("ScienceScoreWrong", GameManager.ScienceScoreWrong);
        PlayerPrefs.SetInt("HistoryScoreWrong", GameManager.HistoryScoreWrong);
        PlayerPrefs.SetInt("GeneralScoreWrong", GameManager.GeneralScoreWrong);
        PlayerPrefs.SetInt("CultureScoreWrong", GameManager.CultureScoreWrong);
        PlayerPrefs.SetInt("GeographyScoreWrong", GameManager.GeographyScoreWrong);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Adds one to a category's count for each question in it; matching is exact and
    /// case-sensitive, and any other category is skipped. Each call adds to the existing counts
    /// without resetting them first.
    /// </summary>
    public static void CountQuestionsInCategories(List<Question> questions)
    {
        for (int i = 0; i < questions.Count; i++)
        {
            switch (questions[i].Category)
            {
                case "Sport":
                    GameManager.SportQuestionCount++;
                    break;
                case "Science":
                    GameManager.ScienceQuestionCount++;
                    break;
                case "History":
                    GameManager.HistoryQuestionCount++;
                    break;
                case "General":
                    GameManager.GeneralQuestionCount++;
                    break;
                case "Culture":
                    GameManager.CultureQuestionCount++;
                    break;
                case "Geography":
                    GameManager.GeographyQuestionCount++;
                    break;
            }
        }

        Debug.Log(GameManager.SportQuestionCount + "Sport");
        Debug.Log(GameManager.ScienceQuestionCount + "Věda");
        Debug.Log(GameManager.HistoryQuestionCount + "Historie");
        Debug.Log(GameManager.GeneralQuestionCount + "Obecné");
        Debug.Log(GameManager.CultureQuestionCount + "Kultura");
        Debug.Log(GameManager.GeographyQuestionCount + "Zeměpis");
    }

    /// <summary>
    /// Called once per correct answer, before ClearAfterQ; it raises the session, lifetime and
    /// streak counters, then the category counter.
    /// </summary>
    public static void CountStatsCorrect(Question question)
    {
        GameManager.SessionScore++;
        GameManager.ScoreNumber++;
        GameManager.CorrectAnswersInRow++;

        // An unmatched category only skips the per-category count; the totals above still go up.
        switch (question.Category)
        {
            case "Sport":
                GameManager.SportScore++;
                break;
            case "Science":
                GameManager.ScienceScore++;
                break;
            case "History":
                GameManager.HistoryScore++;
                break;
            case "General":
                GameManager.GeneralScore++;
                break;
            case "Culture":
                GameManager.CultureScore++;
                break;
            case "Geography":
                GameManager.GeographyScore++;
                break;
        }
    }

    public static void CountStatsWrong(Question question)
    {
        // Lifetime wrong count, saved along with the others.
        GameManager.ScoreNumberWrong++;

        // The best streak is recorded before the reset: a streak of 7 with a best of 4 makes the
        // best 7 and the streak 0, whereas resetting first would lose the run.
        if (GameManager.CorrectAnswersInRowMax < GameManager.CorrectAnswersInRow)
        {
            GameManager.CorrectAnswersInRowMax = GameManager.CorrectAnswersInRow;
        }
        GameManager.CorrectAnswersInRow = 0;

        switch (question.Category)
        {
            case "Sport":
                GameManager.SportScoreWrong++;
                break;
            case "Science":
                GameManager.ScienceScoreWrong++;
                break;
            case "History":
                GameManager.HistoryScoreWrong++;
                break;
            case "General":
                GameManager.GeneralScoreWrong++;
                break;
            case "Culture":
                GameManager.CultureScoreWrong++;
                break;
            case "Geography":
                GameManager.GeographyScoreWrong++;
                break;
        }
    }

    /// <summary>
    /// Copies the current statics into labels and sliders; callers load the statics first, as Start
    /// and DeleteStats do.
    /// </summary>
    public void ShowStats()
    {
        TotalScoreT.text = GameManager.ScoreNumber.ToString();
        TotalScoreWrongT.text = GameManager.ScoreNumberWrong.ToString();

        GeneralScoreT.text = GameManager.GeneralScore.ToString();
        GeneralScoreWrongT.text = GameManager.GeneralScoreWrong.ToString();

        SportScoreT.text = GameManager.SportScore.ToString();
        SportScoreWrongT.text = GameManager.SportScoreWrong.ToString();

        ScienceScoreT.text = GameManager.ScienceScore.ToString();
        ScienceScoreWrongT.text = GameManager.ScienceScoreWrong.ToString();

        HistoryScoreT.text = GameManager.HistoryScore.ToString();
        HistoryScoreWrongT.text = GameManager.HistoryScoreWrong.ToString();

        GeographyScoreT.text = GameManager.GeographyScore.ToString();
        GeographyScoreWrongT.text = GameManager.GeographyScoreWrong.ToString();

        CultureScoreT.text = GameManager.CultureScore.ToString();
        CultureScoreWrongT.text = GameManager.CultureScoreWrong.ToString();

        // The total slider applies the same formula to all answers.
        TotalScoreSlider.value = CountSliderValue(GameManager.ScoreNumber, GameManager.ScoreNumberWrong);
        GeneralScoreSlider.value = CountSliderValue(GameManager.GeneralScore, GameManager.GeneralScoreWrong);
        SportScoreSlider.value = CountSliderValue(GameManager.SportScore, GameManager.SportScoreWrong);
        ScienceScoreSlider.value = CountSliderValue(GameManager.ScienceScore, GameManager.ScienceScoreWrong);
        HistoryScoreSlider.value = CountSliderValue(GameManager.HistoryScore, GameManager.HistoryScoreWrong);
        GeographyScoreSlider.value = CountSliderValue(GameManager.GeographyScore, GameManager.GeographyScoreWrong);
        CultureScoreSlider.value = CountSliderValue(GameManager.CultureScore, GameManager.CultureScoreWrong);
    }

    /// <summary>
    /// Returns the correct share of answers as a whole percentage, truncated: 3 right and 1 wrong
    /// gives 75; 1 right and 2 wrong gives 33.
    /// </summary>
    private int CountSliderValue(int correct, int wrong)
    {
        int total = correct + wrong;
        // With no answers yet the slider sits at 50 instead of dividing by zero.
        if (total == 0)
        {
            return 50;
        }
        float percentage = (float)correct / total * 100f;
        return (int)percentage;
    }

    /// <summary>
    /// DeleteAll removes every PlayerPrefs key, including the saved review choice; the zeros are
    /// then reloaded and shown.
    /// </summary>
    public void DeleteStats()
    {
        PlayerPrefs.DeleteAll();
        ReloadStats();
        ShowStats();
    }

    /// <summary>
    /// The stats screen shows the saved values as soon as it opens.
    /// </summary>
    void Start()
    {
        ReloadStats();
        ShowStats();
    }

    public void ChangeScene(string Scene)
    {
        SceneManager.LoadScene(Scene);
    }
}
