/*
 * Unity IMGUI test panel that lays out a three-column grid of buttons. Each button makes one call
 * on the GoogleGPGS singleton: sign-in, leaderboards, achievements, real-time room messaging or
 * cloud saves. Room buttons first get the current room and do nothing when there is none. The
 * single-target send buttons pick the first participant who is not the local player. The IDs are
 * public fields, so they can be set per instance in the inspector.
 */
using UnityEngine;
using String = System.String;

public class GoogleGPGSTest : MonoBehaviour
{
    /// <summary>
    /// Used by the metadata, score-loading, current-player-score and submit-score buttons.
    /// </summary>
    public string leaderboardId = "your_leaderboard_id";
    public string achievementIdToBeUnlocked = "achievement_id_to_be_unlocked";
    public string achievementIdToBeIncremented = "achievement_id_to_be_incremented";

	/// <summary>
	/// The button width divides the smaller screen side into three columns, subtracting four 10 px
	/// gaps (left, two between, right). For example, a 1080x1920 screen gives (1080 - 40) / 3 ≈
	/// 346.7.
	/// </summary>
	private float _buttonWidth = (Mathf.Min(Screen.height, Screen.width) - 40)/3;
	private float _buttonHeight = 60;
	
	/// <summary>
	/// Each column's x is 10 + col * (width + 10), and each row's y starts at 10 and steps by 70
	/// (60 height plus a 10 gap). GUI.Button returns true only for the click event, so each press
	/// makes one call even though OnGUI runs several times per frame.
	/// </summary>
	private void OnGUI()
	{
		if (GUI.Button(new Rect(10, 10, _buttonWidth, _buttonHeight), "Login"))	
		{
			GoogleGPGS.Instance().Login();
		}
		if (GUI.Button(new Rect(20 + _buttonWidth, 10, _buttonWidth, _buttonHeight), "Logout"))	
		{
			GoogleGPGS.Instance().Logout();
		}
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 10, _buttonWidth, _buttonHeight), "Load Leaderboard\nMetadata"))	
        {
			GoogleGPGS.Instance().LoadLeaderboardMetadata(leaderboardId);
		}
        if (GUI.Button(new Rect(10, 80, _buttonWidth, _buttonHeight), "Load Leaderboard\nScores"))	
        {
			// Requests up to 20 all-time scores from the social collection.
			GoogleGPGS.Instance().LoadLeaderboardScores(leaderboardId, 
                GoogleLeaderboardTimeSpan.GOOGLE_LEADERBOARD_TIMESPAN_ALLTIME, 20,
                GoogleLeaderboardCollection.GOOGLE_LEADERBOARD_COLLECTION_SOCIAL, true);
		}
        if (GUI.Button(new Rect(20 + _buttonWidth, 80, _buttonWidth, _buttonHeight), "Load Current Player's\nScore Data"))	
        {
            GoogleGPGS.Instance().LoadCurrentPlayerLeaderboardScore(leaderboardId, 
                GoogleLeaderboardTimeSpan.GOOGLE_LEADERBOARD_TIMESPAN_ALLTIME, 
                GoogleLeaderboardCollection.GOOGLE_LEADERBOARD_COLLECTION_SOCIAL);
		}
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 80, _buttonWidth, _buttonHeight), "Load Achievements"))	
        {
			GoogleGPGS.Instance().LoadAchievements();
		}
        if (GUI.Button(new Rect(10, 150, _buttonWidth, _buttonHeight), "Show All\nLeaderboards"))	
        {
			GoogleGPGS.Instance().ShowAllLeaderboards();
		}
        if (GUI.Button(new Rect(20 + _buttonWidth, 150, _buttonWidth, _buttonHeight), "Show Achievements"))	
        {
            GoogleGPGS.Instance().ShowAchievements();
        }
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 150, _buttonWidth, _buttonHeight), "IsUserLoggedIn"))
        {
            Debug.Log("IsUserLoggedIn: " + GoogleGPGS.Instance().IsUserLoggedIn());
        }
        if (GUI.Button(new Rect(10, 220, _buttonWidth, _buttonHeight), "Submit Score"))	
        {
			// Submits the fixed score 36.
			GoogleGPGS.Instance().SubmitScore(leaderboardId, 36);
		}
        if (GUI.Button(new Rect(20 + _buttonWidth, 220, _buttonWidth, _buttonHeight), "Unlock\nAchievement"))	
        {
			GoogleGPGS.Instance().UnlockAchievement(achievementIdToBeUnlocked);
		}
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 220, _buttonWidth, _buttonHeight), "Increment\nAchievement"))
        {
			// Adds one step to the incremental achievement.
			GoogleGPGS.Instance().IncrementAchievement(achievementIdToBeIncremented, 1);
		}
        if (GUI.Button(new Rect(10, 290, _buttonWidth, _buttonHeight), "Show Invitation Inbox"))
        {
            GoogleGPGS.Instance().ShowInvitationInbox();
        }
        if (GUI.Button(new Rect(20 + _buttonWidth, 290, _buttonWidth, _buttonHeight), "Start QuickGame"))
        {
            GoogleGPGS.Instance().StartQuickGame(1, 1, 0);
        }
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 290, _buttonWidth, _buttonHeight), "Invite Players\nto Room"))
        {
            GoogleGPGS.Instance().InvitePlayersToRoom(1, 1);
        }
        if (GUI.Button(new Rect(10, 360, _buttonWidth, _buttonHeight), "Leave Room"))
        {
            // Leaving needs the room's ID, so nothing is sent while the player is outside a room.
            GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
            if(room != null)	GoogleGPGS.Instance().LeaveRoom(room.roomId);
        }
        if (GUI.Button(new Rect(20 + _buttonWidth, 360, _buttonWidth, _buttonHeight), "Broadcast\nReliable Message"))
        {
            GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
            // Fixed 8-byte payload; the other message and save buttons use the same bytes.
            byte[] message = { 1, 2, 3, 4, 5, 6, 7, 8 };
            if (room != null)
                GoogleGPGS.Instance().BroadcastReliableMessage(room.roomId, message);
        }
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 360, _buttonWidth, _buttonHeight), "Send\nReliable Message"))
        {
            GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
            byte[] message = { 1, 2, 3, 4, 5, 6, 7, 8 };
            if (room != null)
            {
                String selfParticipantId = GoogleGPGS.Instance().GetSelfParticipantId();
                // With no own ID or no participant list, no message is sent.
                if (selfParticipantId != null && room.participants != null && room.participants.Count > 0)
                {
                    // Scans for the first participant whose ID is not our own. For the list [self,
                    // A, B], the message goes only to A because of the break.
                    for (int p = 0; p < room.participants.Count; p++)
                    {
                        GoogleParticipant participant = room.participants[p];
                        if (participant != null)
                        {
                            String participantId = participant.participantId;
                            if (participantId != null && !participantId.Equals(selfParticipantId))
                            {
                                GoogleGPGS.Instance().SendReliableMessage(room.roomId, participantId, message);
                                break;
                            }
                        }
                    }
                }
            }
        }
        if (GUI.Button(new Rect(10, 430, _buttonWidth, _buttonHeight), "Broadcast\nUnreliable Message"))
        {
            GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
            byte[] message = { 1, 2, 3, 4, 5, 6, 7, 8 };
            if (room != null)
                GoogleGPGS.Instance().BroadcastUnreliableMessage(room.roomId, message);
        }
        if (GUI.Button(new Rect(20 + _buttonWidth, 430, _buttonWidth, _buttonHeight), "Send\nUnreliable Message"))
        {
            GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
            byte[] message = { 1, 2, 3, 4, 5, 6, 7, 8 };
            if (room != null)
            {
                String selfParticipantId = GoogleGPGS.Instance().GetSelfParticipantId();
                if (selfParticipantId != null && room.participants != null && room.participants.Count > 0)
                {
                    // Same first-peer selection as the reliable send, but over the unreliable
                    // channel.
                    for (int p = 0; p < room.participants.Count; p++)
                    {
                        GoogleParticipant participant = room.participants[p];
                        if (participant != null)
                        {
                            String participantId = participant.participantId;
                            if (participantId != null && !participantId.Equals(selfParticipantId))
                            {
                                GoogleGPGS.Instance().SendUnreliableMessage(room.roomId, participantId, message);
                                break;
                            }
                        }
                    }
                }
            }
        }
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 430, _buttonWidth, _buttonHeight), "Save Data\nto the Cloud"))
        {
            byte[] data = { 1, 2, 3, 4, 5, 6, 7, 8 };
            // Writes the payload to slot 0, which the Load button below reads back.
            GoogleGPGS.Instance().SaveDataToCloud(0, data, true);
        }
        if (GUI.Button(new Rect(10, 500, _buttonWidth, _buttonHeight), "Load Data\nfrom the Cloud"))
        {
            GoogleGPGS.Instance().LoadDataFromCloud(0);
        }
        if (GUI.Button(new Rect(20 + _buttonWidth, 500, _buttonWidth, _buttonHeight), "Show Saved Games"))
        {
            GoogleGPGS.Instance().ShowSavedGames();
        }
        if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 500, _buttonWidth, _buttonHeight), "Save Game"))
        {
            byte[] data = { 1, 2, 3, 4, 5, 6, 7, 8 };
            // Passes null as the second argument and "Saved game" as the third.
            GoogleGPGS.Instance().SaveGame(data, null, "Saved game");
        }
    }
	
	void Update() 
	{
		// by default, back button maps to Escape on Android
	    if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			// Quitting here closes the whole app, not just this panel.
			Application.Quit();
		}
	}
}
