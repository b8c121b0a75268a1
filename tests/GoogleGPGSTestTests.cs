/*
 * Starts the GPGS demo screen and clicks its grid of buttons by screen position, checking the one
 * line each click prints. Click turns a row and column into the centre of that button and returns
 * and clears what was printed.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class GoogleGPGSTestTests
{
    /// <summary>
    /// Payload the message and cloud-save buttons are expected to print.
    /// </summary>
    const string Bytes = "1 2 3 4 5 6 7 8";

    /// <summary>Clicks the middle of the button at that row and column of the 720 wide screen.</summary>
    static string Click(int row, int column)
    {
        // Three columns share 720 minus 40 of margins and gaps: 226.67 wide, so row 2, column 1
        // clicks at x 10 + 236.67 + 113.33 = 360, y 40 + 140 = 180.
        float width = (720 - 40) / 3f;
        Play($"click {10 + column * (width + 10) + width / 2} {40 + 70 * row}");
        return Printed().Trim();
    }

    [Fact]
    public void A_click_on_a_button_calls_its_member_and_a_click_between_buttons_calls_none()
    {
        Start(gpgs: true);
        var buttons = new (int row, int column, string printed)[] {
            (0, 0, "signed in"), (2, 2, null), (0, 1, "signed out"),
            (3, 0, "best on your_leaderboard_id: 36"), (0, 2, "leaderboard your_leaderboard_id: best 36"),
            (1, 0, "scores on your_leaderboard_id: 36"), (1, 1, "player's score on your_leaderboard_id: 36"),
            (2, 0, "shows leaderboards: your_leaderboard_id 36"),
            (3, 1, "unlocked achievement_id_to_be_unlocked"), (3, 2, "achievement_id_to_be_incremented at 1 steps"),
            (1, 2, "achievements: achievement_id_to_be_unlocked unlocked, achievement_id_to_be_incremented 1 steps"),
            (2, 1, "shows achievements: achievement_id_to_be_unlocked unlocked, achievement_id_to_be_incremented 1 steps"),
            (4, 0, "shows the invitation inbox"), (4, 2, "in room1 with player, opponent1"), (4, 1, "in room2 with player, opponent1"),
            (5, 1, "reliable message in room2 to all: " + Bytes), (5, 2, "reliable message in room2 to opponent1: " + Bytes),
            (6, 0, "unreliable message in room2 to all: " + Bytes), (6, 1, "unreliable message in room2 to opponent1: " + Bytes),
            (5, 0, "left room2"), (6, 2, "saved to cloud slot 0: " + Bytes), (7, 0, "cloud slot 0: " + Bytes),
            (7, 2, "saved game Saved game"), (7, 1, "shows saved games: Saved game (" + Bytes + ")") };
        // Order matters: later buttons depend on rooms joined and data saved by earlier ones; the
        // button at row 2, column 2 prints the login state instead.
        foreach (var (row, column, printed) in buttons)
            Assert.Equal(printed == null ? "IsUserLoggedIn: True" : "GoogleGPGS: " + printed, Click(row, column));

        // Clicks between or beside buttons print nothing.
        Play("click 241 40", "click 123 75", "click 715 40", "click 123 565");
        Assert.Equal("", Printed());
    }

    [Fact]
    public void Message_buttons_need_a_room_and_sends_reach_the_first_other_participant_only()
    {
        Start(gpgs: true);
        // With no room joined, every message button prints nothing.
        Assert.Equal("", Click(5, 0) + Click(5, 1) + Click(5, 2) + Click(6, 0) + Click(6, 1));

        GoogleGPGS.Instance().StartQuickGame(2, 2, 0);
        Printed();
        // In a quick game, direct sends reach opponent1, the first participant other than the
        // player.
        Assert.Equal("GoogleGPGS: reliable message in room1 to opponent1: " + Bytes, Click(5, 2));
        Assert.Equal("GoogleGPGS: unreliable message in room1 to opponent1: " + Bytes, Click(6, 1));
    }

    [Fact]
    public void Escape_quits()
    {
        Start(gpgs: true);
        Play("key Escape");
        Assert.True(Application.hasQuit);
    }
}
