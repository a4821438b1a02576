/*
 * Runs one true-or-false quiz question per scene load: Start picks a question from a static pool,
 * the answer handlers score it through StatsManager, ClearAfterQ updates counters, ads,
 * leaderboards, achievements and saved stats, and the scene then reloads itself for the next
 * question. Because every question reloads the scene, session state (pool, chosen index, streaks,
 * level, ad and review counters) lives in static fields, while instance fields and the rate pop-up
 * are rebuilt with each GameManager instance. After an answer the calls run in this order: a
 * StatsManager count, then ClearAfterQ, then the transition coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    [SerializeField]
    private AudioSource tleskot;
    [SerializeField]
    private AudioSource beep;

    [SerializeField]
    public QuestionsDatabase db;

    [SerializeField]
    private Text factText;
    [SerializeField]
    private Text TrueAnswerText;
    [SerializeField]
    private Text FalseAnswerText;

    /// <summary>
    /// Seconds to wait after an answer before the correction or the next question appears.
    /// </summary>
    [SerializeField]
    private int transitionDelay = 3;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private Text scoreText;
    public Text PercentageScoreText;

    /// <summary>
    /// Session accuracy in whole percent, recomputed from CurrentScore and CurrentAnswers in
    /// ClearAfterQ.
    /// </summary>
    private static int PercentageScore;
    /// <summary>
    /// Correct answers in this run of the app; it is static so it survives each scene reload, but
    /// it is never saved.
    /// </summary>
    private static int CurrentScore;
    /// <summary>
    /// All answers in this run; Start also compares it with askForReview to decide whether to show
    /// the rating prompt.
    /// </summary>
    private static int CurrentAnswers;

    /// <summary>
    /// MenuManager.ChangeScene sets this from its toggle; when it is true, a false statement shows
    /// its correction before the game moves on.
    /// </summary>
    public static bool ShowCorrection;

    public Button MoveToNextQuestionButton;

    /// <summary>
    /// Slider for the best streak; it shares the current level's maximum with the streak slider.
    /// </summary>
    public Slider AnswersInRowMax;
    public Slider AnswersInRowSlider;

    /// <summary>
    /// Current run of consecutive correct answers; StatsManager.CountStatsWrong resets it to 0.
    /// </summary>
    public static int CorrectAnswersInRow;

    /// <summary>
    /// Longest streak so far; it is updated only when a wrong answer ends a streak.
    /// </summary>
    public static int CorrectAnswersInRowMax;


    //reklamy
    public InterstitialAd interstitial;

    

    /// <summary>
    /// Index into Values that selects the streak target; Start raises it and caps it at the last
    /// index, 4.
    /// </summary>
    static private int Level;

    /// <summary>
    /// Streak targets per level: reaching 5 at level 0 moves the sliders to 10, and so on up to
    /// 100.
    /// </summary>
    int[] Values = { 5, 10, 25, 50, 100 };

    /// <summary>
    /// Answers since the last interstitial was shown; ClearAfterQ holds the threshold.
    /// </summary>
    public static int QuestionsWithoutAd;

    /// <summary>
    /// Each GameManager instance gets its own pop-up from this initializer, so the OnComplete
    /// subscription in Start is made on a fresh object every time.
    /// </summary>
    MobileNativeRateUs ratePopUp = new MobileNativeRateUs(
        "Líbí se vám tato hra?",   // title
        "Ohodnoťte ji prosím a podpořte tím další vývoj",    // message
        "Ano",  // yes
        "Později", // later
        "Nikdy"); // never

    // Use this for initialization
    void Start()
    {
        // Initialize an InterstitialAd.
        RequestInterstitial();
        //pokud nikdy nebylo o hodnoceni poddrobne nastav pravo ze je dovoleno se hodnotit
        allowedToAskForReview = PlayerPrefs.GetInt("PermissionForReview", 1);

        //pokud je celkovy pocet ODPOVEDI (ne spravnych) 25, a je dovoleno se hodnotit, zobraz window pro hodnoceni
        if (CurrentAnswers==askForReview ) {

            // PermissionForReview reads as 1 when it was never saved; choosing rate or never
            // stores 0, which stops this prompt until the key is deleted.
            if (allowedToAskForReview == 1)
            {
                // register a callback for rate pop up close event
                ratePopUp.OnComplete += OnRatePopUpClose;

            // set the Android app
            ratePopUp.SetAndroidAppUrl("https://play.google.com/store/apps/details?id=com.QuaveTix.quizgame");
                // The prompt starts only when CurrentAnswers exactly equals askForReview: first at
                // 25 answers, and after each "later" choice at 45, 65 and so on, because
                // OnRatePopUpClose adds 20.
                ratePopUp.Start();
            }

        }

        // The streak slider's maximum is the current level's target, and its value is the streak
        // carried over from before the reload.
        AnswersInRowSlider.maxValue = Values[Level];
        AnswersInRowSlider.value = CorrectAnswersInRow;

        //max stat
        AnswersInRowMax.maxValue = Values[Level];
        AnswersInRowMax.value = CorrectAnswersInRowMax;

        // Levels up only on an exact match: a streak of 5 at level 0 gives level 1, so the slider
        // then reads 5/10; at level 4 (target 100) there is no higher level.
        if (CorrectAnswersInRow==  Values[Level] && Level < Values.Length - 1)
        {
            Level++;
            AnswersInRowSlider.maxValue = Values[Level];

            AnswersInRowMax.maxValue = Values[Level];
        }
        
        // Loads the saved totals into the statics before ScoreNumber is displayed below.
        StatsManager.ReloadStats();

        scoreText.text = ScoreNumber.ToString();
        PercentageScoreText.text = PercentageScore.ToString() + "%";

        Debug.Log(PercentageScore.ToString()+"!!!!!!!!!");

        //dokud je usableQuestions empty
        if (usableQuestions == null || usableQuestions.Count == 0)
        {
            //když pouzite otazky dojdou
            usableQuestions = db.questions.ToList();

            //nastav hodnotu pro SportQuestionCount v mylo tride

            StatsManager.CountQuestionsInCategories(db.questions);
        }
        // By this point usableQuestions holds questions: it was refilled from db.questions above
        // if it was null or used up, and the category counts were tallied at the same time.
        GetRandomQuestion();
    }

    void GetRandomQuestion()
    {
        // The chosen index is static, so if the scene reloads before the player answers, the same
        // question is shown again; ClearAfterQ clears QuestionChosen after an answer.
        if (!QuestionChosen)
        {
            // Random.Range with int arguments excludes the upper bound, so the index falls in
            // 0..Count-1.
            currentQuestionIndex = UnityEngine.Random.Range(0, usableQuestions.Count);
            QuestionChosen = true;
        }
        currentQuestion = usableQuestions[currentQuestionIndex];
        factText.text = currentQuestion.fact;
        // The button matching the truth reads "Správně", the other reads "Špatně".
        if (currentQuestion.isTrue)
        {
            TrueAnswerText.text = "Správně";
            FalseAnswerText.text = "Špatně";

        }
        else
        {
            FalseAnswerText.text = "Správně";
            TrueAnswerText.text = "Špatně";

        }
    }

    /// <summary>
    /// Runs after each answer: it waits transitionDelay seconds, then either shows the correction
    /// with the Next button or reloads the scene for the next question.
    /// </summary>
    IEnumerator TransitionToNextQuestion()
    {
        yield return new WaitForSeconds(transitionDelay);

        //musi se podminka hodit do else
        //jinak textura na pozadi se savi na aktualni strany
        if (ShowCorrection && !currentQuestion.isTrue)
        {
            // Only false statements get a correction, and only when the menu toggle turned it on;
            // the reload is then left to MoveToNextQuestion.
            factText.text = currentQuestion.correction;
            MoveToNextQuestionButton.gameObject.SetActive(true);
        }
        else
        {
            // Reloading the active scene runs Start on a new instance, which is how the next
            // question appears.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

    /// <summary>
    /// Handler for the True button; the answer is correct when the statement is true.
    /// </summary>
    public void UserSelectedTrue(GameObject buttonClicked)
    {
        
        // AnsweredQuestions is the lifetime count loaded from saved stats, so this adds to the
        // total that ClearAfterQ then saves.
        AnsweredQuestions++;

        animator.SetTrigger("True");
        //nastavi button tak, ze nejde kliknout
        buttonClicked.GetComponent<CanvasGroup>().interactable=false;
        //spravna odpoved
        if (currentQuestion.isTrue)
        {
            // This must run before ClearAfterQ, which checks achievements against and saves the
            // counters this call updates.
            StatsManager.CountStatsCorrect(currentQuestion);

            CurrentScore++;

            tleskot.Play();
        }
        else
        {
            StatsManager.CountStatsWrong(currentQuestion);
            beep.Play();
        }
        ClearAfterQ();
        StartCoroutine(TransitionToNextQuestion());
    }
    /// <summary>
    /// Mirror of UserSelectedTrue: the answer is correct when the statement is false.
    /// </summary>
    public void UserSelectedFalse(GameObject buttonClicked)
    {
        AnsweredQuestions++;
        animator.SetTrigger("False");
        // The clicked button needs a CanvasGroup component; without one, GetComponent returns null
        // and this line throws.
        buttonClicked.GetComponent<CanvasGroup>().interactable = false;

        if (!currentQuestion.isTrue)
        {
            StatsManager.CountStatsCorrect(currentQuestion);
            CurrentScore++;

            tleskot.Play();
        }
        else
        {
            StatsManager.CountStatsWrong(currentQuestion);
            beep.Play();
        }
        ClearAfterQ();
        StartCoroutine(TransitionToNextQuestion());
    }
    public void MainMenuButtonClicked(String SceneToChange)
    {
        SceneManager.LoadScene(SceneToChange);
    }
    /// <summary>
    /// Bookkeeping after every answer, in this order: session count, interstitial timing,
    /// leaderboard reports, percentage, achievements, pool update, then save, reload and redisplay.
    /// </summary>
    private void ClearAfterQ()
    {
        // It is incremented before the percentage below, so the divisor is at least 1.
        CurrentAnswers++;

        Debug.Log(QuestionsWithoutAd.ToString()+"???");
        // Starting from 0, the counter climbs to 10 over ten answers; the eleventh answer finds it
        // above 9, shows the ad if one is loaded, and resets it to 0. If no ad is loaded, the
        // counter stays at 10 and the check runs again on the next answer.
        if(QuestionsWithoutAd > 9)
        {
            if(interstitial.IsLoaded())
            {
                QuestionsWithoutAd = 0;
                interstitial.Show();
            }
        } else
        {
            QuestionsWithoutAd++;
        }
        
        // ScoreNumber is the lifetime correct count and SessionScore counts correct answers in
        // this run; both callbacks ignore the outcome.
        Social.ReportScore(ScoreNumber, GPGSIds.leaderboard_poet_sprvnch_odpovd, (bool success) => {
            // handle success or failure
        });
        Social.ReportScore(SessionScore, TrueOrFalseResources.leaderboard_sprvn_odpovdi_bhem_jedn_hry, (bool success) => {
            // handle success or failure
        });

        //count percentange
        PercentageScore = (int)(((float)CurrentScore / CurrentAnswers)*100);

        // The percentage above truncates: 3 of 4 gives 75, and 2 of 3 gives 66. Achievements are
        // checked after StatsManager has already updated the streak and the totals.
        CheckAchievements();

        //musi se po kazde odpovedi prekonfigurovat usablequestion, trochu slozity cyklus
        usableQuestions.Remove(currentQuestion);
        // The answered question was just removed from the pool, so it does not return until the
        // pool is refilled; clearing the flag makes the next Start pick a new question.
        QuestionChosen = false;

        // Saving writes the statics to PlayerPrefs, and reloading then reads the same values back.
        StatsManager.SaveStats();
        StatsManager.ReloadStats();

        //zmen text score
        scoreText.text = ScoreNumber.ToString();
        PercentageScoreText.text = PercentageScore.ToString() + "%";


    }

    /// <summary>
    /// Called from the button that appears with a correction; it reloads the scene to continue.
    /// </summary>
    public void MoveToNextQuestion()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Counters shared with StatsManager; SaveStats writes all of this block except SessionScore.
    /// </summary>
    public static int SessionScore;
    public static int ScoreNumber;
    public static int ScoreNumberWrong;
    public static int AnsweredQuestions;

    /// <summary>
    /// Correct answers per category, raised by CountStatsCorrect according to Question.Category.
    /// </summary>
    public static int SportScore;
    public static int HistoryScore;
    public static int GeographyScore;
    public static int ScienceScore;
    public static int GeneralScore;
    public static int CultureScore;

    /// <summary>
    /// Number of questions per category, added up by CountQuestionsInCategories each time the pool
    /// is refilled.
    /// </summary>
    public static int SportQuestionCount;
    public static int HistoryQuestionCount;
    public static int GeographyQuestionCount;
    public static int ScienceQuestionCount;
    public static int GeneralQuestionCount;
    public static int CultureQuestionCount;

    /// <summary>
    /// Wrong answers per category, raised by CountStatsWrong.
    /// </summary>
    public static int SportScoreWrong;
    public static int HistoryScoreWrong;
    public static int GeographyScoreWrong;
    public static int ScienceScoreWrong;
    public static int GeneralScoreWrong;
    public static int CultureScoreWrong;

    /// <summary>
    /// Each threshold is tested on its own, so a streak of 50 reports the 5, 10, 25 and 50 streak
    /// achievements together, and they are reported again after every later answer while the
    /// condition still holds.
    /// </summary>
    public void CheckAchievements()
    {
        if(GameManager.CorrectAnswersInRow >= 10)
        {
            Social.ReportProgress(GPGSIds.achievement_10_sprvnch_odpovd_v_ad, 100.0f, (bool success) => {
                // handle success or failure
            });
        }
        if (GameManager.CorrectAnswersInRow >= 25)
        {
            Social.ReportProgress(GPGSIds.achievement_25_sprvnch_odpovd_v_ad, 100.0f, (bool success) => {
                // handle success or failure
            });
        }
        if (GameManager.CorrectAnswersInRow >= 50)
        {
            Social.ReportProgress(GPGSIds.achievement_50_sprvnch_odpovd_v_ad, 100.0f, (bool success) => {
                // handle success or failure
            });
        }


        if (GameManager.CorrectAnswersInRow >= 5)
        {
            Social.ReportProgress(GPGSIds.achievement_5_sprvnch_odpovd_v_ad, 100.0f, (bool success) => {
                // handle success or failure
            });
        }

        // ScoreNumber counts correct answers over the player's whole saved history, so these
        // thresholds are reached from progress across sessions.
        if(GameManager.ScoreNumber >= 200)
        {

            Social.ReportProgress(GPGSIds.achievement_200_sprvnch_odpovd, 100.0f, (bool success) => {
                // handle success or failure
            });
        }
        if (GameManager.ScoreNumber >= 100)
        {
            Social.ReportProgress(GPGSIds.achievement_100_sprvnch_odpovd, 100.0f, (bool success) => {
                // handle success or failure
            });
        }
        if (GameManager.ScoreNumber >= 50)
        {
            Social.ReportProgress(GPGSIds.achievement_50_sprvnch_odpovd, 100.0f, (bool success) => {
                // handle success or failure
            });
        }
        if (GameManager.ScoreNumber >= 25)
        {
            Social.ReportProgress(GPGSIds.achievement_25_sprvnch_odpovd, 100.0f, (bool success) => {
                // handle success or failure
            });
        }
        if(GameManager.ScoreNumber >= 1) {
            Social.ReportProgress(GPGSIds.achievement_prvn_sprvn_odpov, 100.0f, (bool success) => {
                // handle success or failure
            });
        }
    }

    /// <summary>
    /// Static pool of questions not yet answered in this round; it survives scene reloads.
    /// </summary>
    public static List<Question> usableQuestions;

    [SerializeField]
    public Question[] questions;

    private static int currentQuestionIndex;
    private static bool QuestionChosen;
    public Question currentQuestion;


    /// <summary>
    /// Number of answers that triggers the review prompt; it is static, so the +20 added by a
    /// "later" choice lasts only for this run.
    /// </summary>
    private static int askForReview = 25;
    /// <summary>
    /// Copy of the saved PermissionForReview flag, read again in each Start.
    /// </summary>
    public static int allowedToAskForReview;

    /// <summary>
    /// Builds a fresh interstitial on each scene load and starts loading it; ClearAfterQ shows it
    /// only once IsLoaded is true.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        this.interstitial = new InterstitialAd(adUnitId);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    // Each reload requests a new interstitial, so the old one is released with its scene.
    void OnDestroy()
    {
        interstitial.Destroy();
    }



    /// <summary>
    /// Rate and Never both store 0, which stops Start from prompting while the key exists; Later
    /// only moves the in-memory threshold 20 answers further on.
    /// </summary>
    private void OnRatePopUpClose(MNDialogResult result)
    {
        // parse the result
        switch (result)
        {
            case MNDialogResult.RATE:

                Debug.Log("Rate Option picked");
                PlayerPrefs.SetInt("PermissionForReview", 0);
                break;
            case MNDialogResult.REMIND:
                askForReview = askForReview + 20;
                break;
            case MNDialogResult.NO:
                Debug.Log("Declined Option picked");
                PlayerPrefs.SetInt("PermissionForReview", 0);
                break;
        }
    }
}
