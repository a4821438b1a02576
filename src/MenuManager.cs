/*
 * Menu scene controller: it activates Google Play Games as the Social platform, signs the user in
 * once per run, copies the correction toggle into GameManager's static flag before loading a
 * scene, and opens achievements or leaderboards. Because the flag and the sign-in state are
 * static, they survive scene loads.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public Toggle ShowCorrectionToggle;

    public static bool IsConnectedToGoogleServices = false;

    void Start()
    {
        PlayGamesPlatform.Activate();

        // The static flag stops later returns to the menu from asking the user to sign in again
        // after a success.
        if (!IsConnectedToGoogleServices)
        {
            Social.localUser.Authenticate((bool success) => {
                IsConnectedToGoogleServices = success;
            });
        }
    }

    public void ChangeScene(string SceneToChange)
    {
        GameManager.ShowCorrection = ShowCorrectionToggle.isOn;
        SceneManager.LoadScene(SceneToChange);
    }

    public void Exit()
    {
        PlayerPrefs.SetInt("Score", GameManager.ScoreNumber);
        PlayerPrefs.SetInt("AnsweredQ", GameManager.AnsweredQuestions);
        PlayerPrefs.Save();
        Application.Quit();
    }

    public void OpenAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            // When the user is not signed in, this click only starts sign-in; the achievements
            // screen is not opened on the same click.
            Social.localUser.Authenticate((bool success) => {
                IsConnectedToGoogleServices = success;
            });
        }
    }

    public void OpenLeaderbords()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) => {
                IsConnectedToGoogleServices = success;
            });
        }
    }
}
