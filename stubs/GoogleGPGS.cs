// Stand-in for the Google Play Games plug-in (GoogleGPGS): there is no Play Games service here, so it
// keeps what it is sent in memory and prints what the service would show or send.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum GoogleLeaderboardTimeSpan { GOOGLE_LEADERBOARD_TIMESPAN_ALLTIME }

public enum GoogleLeaderboardCollection { GOOGLE_LEADERBOARD_COLLECTION_SOCIAL }

public class GoogleParticipant
{
    public string participantId;
}

public class GoogleRoom
{
    public string roomId;
    public List<GoogleParticipant> participants = new List<GoogleParticipant>();
}

public class GoogleGPGS
{
    const string self = "player";
    static GoogleGPGS instance;
    bool loggedIn;
    GoogleRoom room;
    int roomCount;
    readonly Dictionary<string, int> best = new Dictionary<string, int>();
    readonly List<string> unlocked = new List<string>();
    readonly Dictionary<string, int> steps = new Dictionary<string, int>();
    readonly Dictionary<int, byte[]> cloud = new Dictionary<int, byte[]>();
    readonly List<string> savedGames = new List<string>();

    public static GoogleGPGS Instance() => instance ??= new GoogleGPGS();

    /// <summary>A new run of the program: signed out, nothing stored.</summary>
    public static void Reset() => instance = null;

    static void Log(string message) => Debug.Log("GoogleGPGS: " + message);
    static string Bytes(byte[] data) => string.Join(" ", data);

    public void Login()
    {
        loggedIn = true;
        Log("signed in");
    }

    public void Logout()
    {
        loggedIn = false;
        Log("signed out");
    }

    public bool IsUserLoggedIn() => loggedIn;

    public void SubmitScore(string leaderboardId, int score)
    {
        if (best.TryGetValue(leaderboardId, out int old) && old >= score) return;
        best[leaderboardId] = score;
        Log($"best on {leaderboardId}: {score}");
    }

    string Best(string leaderboardId) => best.TryGetValue(leaderboardId, out int score) ? score.ToString() : "no score";

    public void ShowAllLeaderboards() =>
        Log("shows leaderboards: " + string.Join(", ", best.Select(b => $"{b.Key} {b.Value}")));

    public void LoadLeaderboardMetadata(string leaderboardId) => Log($"leaderboard {leaderboardId}: best {Best(leaderboardId)}");

    public void LoadLeaderboardScores(string leaderboardId, GoogleLeaderboardTimeSpan timeSpan, int maxResults,
        GoogleLeaderboardCollection collection, bool forceReload) => Log($"scores on {leaderboardId}: {Best(leaderboardId)}");

    public void LoadCurrentPlayerLeaderboardScore(string leaderboardId, GoogleLeaderboardTimeSpan timeSpan,
        GoogleLeaderboardCollection collection) => Log($"player's score on {leaderboardId}: {Best(leaderboardId)}");

    public void UnlockAchievement(string achievementId)
    {
        if (!unlocked.Contains(achievementId)) unlocked.Add(achievementId);
        Log("unlocked " + achievementId);
    }

    public void IncrementAchievement(string achievementId, int numSteps)
    {
        steps[achievementId] = steps.GetValueOrDefault(achievementId) + numSteps;
        Log($"{achievementId} at {steps[achievementId]} steps");
    }

    string Achievements() =>
        string.Join(", ", unlocked.Select(a => a + " unlocked").Concat(steps.Select(s => $"{s.Key} {s.Value} steps")));

    public void LoadAchievements() => Log("achievements: " + Achievements());

    public void ShowAchievements() => Log("shows achievements: " + Achievements());

    public void ShowInvitationInbox() => Log("shows the invitation inbox");

    public void StartQuickGame(int minOpponents, int maxOpponents, int variant) => MakeRoom(minOpponents);

    public void InvitePlayersToRoom(int minOpponents, int maxOpponents) => MakeRoom(minOpponents);

    void MakeRoom(int opponents)
    {
        room = new GoogleRoom { roomId = "room" + ++roomCount };
        room.participants.Add(new GoogleParticipant { participantId = self });
        for (int i = 1; i <= opponents; i++)
            room.participants.Add(new GoogleParticipant { participantId = "opponent" + i });
        Log($"in {room.roomId} with " + string.Join(", ", room.participants.Select(p => p.participantId)));
    }

    public GoogleRoom GetCurrentRoom() => room;

    public string GetSelfParticipantId() => self;

    public void LeaveRoom(string roomId)
    {
        if (room != null && room.roomId == roomId) room = null;
        Log("left " + roomId);
    }

    void Send(string kind, string roomId, string target, byte[] message) =>
        Log($"{kind} message in {roomId} to {target}: {Bytes(message)}");

    public void BroadcastReliableMessage(string roomId, byte[] message) => Send("reliable", roomId, "all", message);

    public void SendReliableMessage(string roomId, string participantId, byte[] message) => Send("reliable", roomId, participantId, message);

    public void BroadcastUnreliableMessage(string roomId, byte[] message) => Send("unreliable", roomId, "all", message);

    public void SendUnreliableMessage(string roomId, string participantId, byte[] message) => Send("unreliable", roomId, participantId, message);

    public void SaveDataToCloud(int slot, byte[] data, bool immediate)
    {
        cloud[slot] = data;
        Log($"saved to cloud slot {slot}: {Bytes(data)}");
    }

    public void LoadDataFromCloud(int slot) =>
        Log($"cloud slot {slot}: " + (cloud.TryGetValue(slot, out byte[] data) ? Bytes(data) : "empty"));

    public void SaveGame(byte[] data, byte[] coverImage, string description)
    {
        savedGames.Add($"{description} ({Bytes(data)})");
        Log("saved game " + description);
    }

    public void ShowSavedGames() => Log("shows saved games: " + string.Join(", ", savedGames));
}
