/*
 * Drives the game scene through Scene's Start, Play and Die helpers and checks what the
 * GameManager does around a round: HUD text, panels sliding over time, PlayerPrefs counters for
 * deaths, high score and settings, ad and leaderboard output, and scene reloads. Each test begins
 * with Start, which swaps in a fresh console capture, so Printed only returns text from that test.
 * The asserts sample panel positions at chosen times after waits, so they check both a panel's
 * resting place and where it has moved to.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class GameManagerTests
{
    /// <summary>
    /// Counts occurrences by splitting on the text: "a X b X" split on "X" gives three parts, so
    /// the count is 2.
    /// </summary>
    static int Count(string printed, string text) => printed.Split(text).Length - 1;

    [Fact]
    public void Hud_follows_the_round_and_the_gameplay_score_panel_slides_in_at_one()
    {
        Start();
        // Before any tap the score panel rests off screen; one tap and two seconds later it has
        // slid to within one unit of x = 0.
        Assert.Equal(new Vector2(754, -125), Position(GM.gameplayScorePanel));
        Play("tap", "wait 2");
        // The first drop counts as both a point and a perfect, so all three texts read 1.
        Assert.Equal(("1", "1", "1"), (GM.scoreText.text, GM.perfectScoreText.text, GM.perfectScoreText1.text));
        Assert.InRange(Position(GM.gameplayScorePanel).x, 0, 1);
    }

    [Fact]
    public void End_of_round_counts_one_death_slides_the_panels_in_and_posts_the_scores()
    {
        Start();
        Play("tap");
        // Die taps once more, so the round ends with a score of 2.
        Die();
        Play("wait 0.9");
        // 0.9 s after the round ends, the death is already counted but the high-score panel has
        // not started moving.
        Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));
        Assert.Equal(new Vector2(0, -1000), Position(GM.highScorePanel));
        Play("wait 1");
        Assert.Equal(new Vector2(0, 1000), Position(GM.scorePanel));
        Assert.True(Position(GM.highScorePanel).y > -1000);
        Play("wait 2");
        // Still 1 two seconds later, so the death is counted once per round, not once per frame.
        Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));
        Assert.InRange(Position(GM.scorePanel).y, -86, 100);
        Assert.InRange(Position(GM.downPanel).y, 0, 92);
        // Both taps scored and no high score was stored, so the last score of 2 also becomes the
        // high score.
        Assert.Equal(("2", "2"), (GM.lastScore.text, GM.highScoreText.text));
        GoogleGPGS.Instance().ShowAllLeaderboards();
        Assert.Contains("LEADERBOARD_ID_PERFECT 1, LEADERBOARD_ID_HIGHSCORE 2", Printed());
    }

    [Fact]
    public void High_score_is_kept_only_when_reached_and_its_panel_stays_out_once_closed()
    {
        Start();
        PlayerPrefs.SetInt("HighScore", 5);
        // Escape and 1.6 s reload the scene, as the restart test shows; the tap plus Die's tap
        // then score 2.
        Play("key Escape", "wait 1.6", "tap");
        Die();
        Play("wait 2");
        // A score of 2 does not beat the stored 5, so the high score is unchanged and its panel
        // stays at rest.
        Assert.Equal((5, "5"), (PlayerPrefs.GetInt("HighScore"), GM.highScoreText.text));
        Assert.Equal(new Vector2(0, -1000), Position(GM.highScorePanel));

        Play("key Escape", "wait 1.6");
        PlayerPrefs.SetInt("HighScore", 0);
        // Only Die's tap scores here, so the round's 1 beats the reset high score of 0.
        Die();
        Play("button GameManager.CloseHighScore", "wait 2");
        Assert.Equal((1, "1"), (PlayerPrefs.GetInt("HighScore"), GM.lastScore.text));
        Assert.Equal(new Vector2(0, -1000), Position(GM.highScorePanel));
    }

    [Fact]
    public void An_ad_shows_once_on_the_death_that_reaches_firstAdsAt_and_deaths_restart_after_showAdsAfter()
    {
        Start();
        // Two stored deaths plus this one make three, the death the test name ties to firstAdsAt.
        PlayerPrefs.SetInt("Deaths", 2);
        Die();
        Play("wait 0.9");
        Assert.DoesNotContain("Advertisement.Show", Printed());
        Play("wait 3");
        // No ad 0.9 s after the death, then exactly one within the next three seconds.
        Assert.Equal(1, Count(Printed(), "Advertisement.Show"));

        PlayerPrefs.SetInt("Deaths", 4);
        Play("key Escape", "wait 1.6");
        Die();
        Play("wait 2");
        Assert.Equal(5, PlayerPrefs.GetInt("Deaths"));
        Play("key Escape", "wait 1.6");
        // After the fifth death, reloading finds the death counter back at 0, and no further ad
        // was printed since the earlier check.
        Assert.Equal(0, PlayerPrefs.GetInt("Deaths"));
        Assert.DoesNotContain("Advertisement.Show", Printed());
    }

    [Fact]
    public void Settings_are_saved_and_loaded_and_the_panel_and_login_slider_work()
    {
        Start();
        // Defaults on first start are shadows on and sound unmuted, which map to hard shadows and
        // full volume.
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("Shadow"), PlayerPrefs.GetInt("Mute")));
        Assert.Equal((LightShadows.Hard, 1f), (GM.light.shadows, AudioListener.volume));
        Play("slider shadow 0", "slider mute 1");
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("Shadow"), PlayerPrefs.GetInt("Mute")));
        Assert.Equal((LightShadows.None, 0f), (GM.light.shadows, AudioListener.volume));

        Play("button GameManager.Restart", "wait 1.6");
        // After a reload the sliders read back the saved values instead of the defaults.
        Assert.Equal((0f, 1f), (GM.shawdowSlider.value, GM.muteSlider.value));
        Play("button GameManager.OpenSetting", "wait 2");
        // The login slider reflects the signed-in state when the settings panel opens.
        Assert.Equal(1f, GM.loginSlider.value);
        Assert.InRange(Position(GM.settingPanel).x, 0, 1);
        Play("slider login 0");
        Assert.False(GoogleGPGS.Instance().IsUserLoggedIn());
        Play("slider login 1");
        Assert.True(GoogleGPGS.Instance().IsUserLoggedIn());
        Play("button GameManager.CloseSetting", "wait 2");
        Assert.InRange(Position(GM.settingPanel).x, 1113, 1114);
    }

    [Fact]
    public void Restart_and_escape_fade_and_reload_keeping_high_score_and_deaths()
    {
        Start();
        Play("tap");
        Die();
        var fader = GameObject.Find("_GM");
        // 1.4 s after Restart the same _GM object is still there while the fade runs; 0.2 s later
        // the scene has reloaded.
        Play("button GameManager.Restart", "wait 1.4");
        Assert.Same(fader, GameObject.Find("_GM"));
        Play("wait 0.2");
        Assert.NotSame(fader, GameObject.Find("_GM"));
        // The reload clears the score and Perfect count but keeps the high score and death count
        // from the earlier round.
        Assert.Equal((0, 0, 2, 1), (Score, PlayerPrefs.GetInt("Perfect"), PlayerPrefs.GetInt("HighScore"), PlayerPrefs.GetInt("Deaths")));
        Assert.True(DoIt);

        fader = GameObject.Find("_GM");
        Play("key Escape", "wait 1.6");
        Assert.NotSame(fader, GameObject.Find("_GM"));
    }

    [Fact]
    public void Links_exit_screenshot_and_sound_buttons()
    {
        Start();
        // Discards output from Start so the comparison below only sees what the buttons print.
        Printed();
        Play("button GameManager.OpenRalranoIxtator", "button GameManager.OpenTordanor", "button GoogleServices.SydeVo",
            "key C", "button GameManager.PlaySound", "button GameManager.Exit");
        // Link buttons play the button sound before opening their page; SydeVo opens one without a
        // sound, C takes a screenshot with the printed factor 6, and Exit sounds then quits.
        Assert.Equal(new[] {
            "PlayOneShot buttonPress", "OpenURL https://twitter.com/ExampleDeveloper",
            "PlayOneShot buttonPress", "OpenURL http://studio.example/",
            "OpenURL https://twitter.com/ExampleDeveloper",
            "CaptureScreenshot Screenshot.png x6",
            "PlayOneShot buttonPress",
            "PlayOneShot buttonPress", "Quit" }, Printed().Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()));
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void Leaderboards_show_when_signed_in_and_ask_for_login_when_not()
    {
        Start();
        Assert.True(GoogleGPGS.Instance().IsUserLoggedIn());
        Play("button GoogleServices.LeaderBoard", "wait 1");
        Assert.Contains("shows leaderboards", Printed());
        // Signed in, the leaderboards open directly and the ask-login panel stays at its resting
        // place.
        Assert.Equal(new Vector2(-863, -632), Position(GM.AskLoginObject));

        GoogleGPGS.Instance().Logout();
        Play("button GoogleServices.LeaderBoard", "wait 2");
        Assert.DoesNotContain("shows leaderboards", Printed());
        // Signed out, the button shows no leaderboards and slides the ask-login panel in to x near
        // 0; closing slides it back.
        Assert.InRange(Position(GM.AskLoginObject).x, -1, 0);
        Play("button GameManager.CloseAskLogin", "wait 2");
        Assert.InRange(Position(GM.AskLoginObject).x, -863, -862);

        Play("button GameManager.Leaderboad");
        Assert.Contains("shows leaderboards", Printed());
        PlayerPrefs.SetInt("HighScore", 7);
        Play("button GameManager.PostScore");
        // After PostScore the user is signed in again and the stored high score of 7 has been
        // posted.
        Assert.True(GoogleGPGS.Instance().IsUserLoggedIn());
        Assert.Contains("best on LEADERBOARD_ID_HIGHSCORE: 7", Printed());

        GoogleGPGS.Instance().Logout();
        Play("button GoogleServices.LogIn");
        Assert.True(GoogleGPGS.Instance().IsUserLoggedIn());
        Assert.Contains("Logging In", Printed());
    }
}
