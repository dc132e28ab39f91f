/*
 * Schedules local reminders through ELANManager when the app pauses or quits. A randomly chosen
 * "saved game" note at 10 minutes is added only while the static playing flag is set. The 2 hour,
 * 1 day and 7 day reminders are always scheduled. Start and every resume cancel all pending
 * notifications, including the ones scheduled on the previous pause. The playing flag is cleared
 * once its note is scheduled, so a later pause sends that note again only after setPlaying(true).
 */
using UnityEngine;
using System;

/// <summary>
/// Reminders are scheduled whenever the app pauses or quits, and cleared again on the next start
/// or resume.
/// </summary>
public class NotificationManager : ManagerBase<NotificationManager> {

	/// <summary>
	/// Registers this object as the shared instance held by ManagerBase.
	/// </summary>
	private NotificationManager () { 
		_instance = this;
	}

    static string[] BODY_10M = {
        "Your cubes are waiting for you.",
        "We saved your cubes for you, come back and play.",
        "You can resume your game now.",
        "You have a saved game."
    };
    static string BODY_2H = "We're pretty sure you can beat ";
    static string BODY_1D = "Your cubes missed you. Come back and play.";
    static string BODY_7D = "Hey! Remember us? We missed you! Come back!";
    static string ACTION = "play!";
    static bool isPlaying = false;
    public static void setPlaying(bool i_isPlaying) {
        isPlaying = i_isPlaying;
    }

    void Start() {
        CancelAll();
    }

    void ClearBadge() {
    }

    void CancelAll() {
        ELANManager.CancelAllNotifications();
    }

    void OnApplicationQuit() {
        //playing
        if (isPlaying) {
            isPlaying = false;
            sendSaveNotification();
        }
		send2hNotification();
		send1dNotification();
		send7dNotification();
    }

    void sendSaveNotification() {
        // Random.Range with integer arguments excludes the upper bound, so the index is 0 to 3.
        string body = BODY_10M[UnityEngine.Random.Range(0, BODY_10M.Length)];
        DateTime targetTime = DateTime.Now.AddMinutes(10);
        sendTimedNotification(targetTime, body);

    }


	/// <summary>
	/// For a bound Facebook account, this walks the friends list in the order FBManager returns it
	/// and names the entry just before the player's own. For example, [Ann Lee 500, me 300] gives
	/// "We're pretty sure you can beat Ann's score, 500". If the player comes first, is not found,
	/// or the account is not bound, the local bestScore is used instead.
	/// </summary>
	void send2hNotification() {
        string body = string.Empty;
        bool isIdentityFinded = false;

        if (DB.getInt("facebookBound", 0) == 1) {
            var scoreList = FBManager.getFriends();
            FBManager.FBFriend friendLower = null;
            foreach (FBManager.FBFriend friend in scoreList) {
                if (friendLower != null && friend.isMe == true) {
                    int spaceIndex = friendLower.name.IndexOf(' ');
                    body = BODY_2H + (spaceIndex >= 0 ? friendLower.name.Remove(spaceIndex) : friendLower.name) + "'s score, " + friendLower.score;
                    isIdentityFinded = true;
                    break;
                } else if (friendLower == null && friend.isMe == true) {
                    body = BODY_2H + PlayerPrefs.GetInt("bestScore", 0);
                    isIdentityFinded = true;
                    break;
                }
                friendLower = friend;
            }
            if (isIdentityFinded == false) {
                body = BODY_2H + PlayerPrefs.GetInt("bestScore", 0);
            }
        } else {
            body = BODY_2H + PlayerPrefs.GetInt("bestScore", 0);
        }
		
		DateTime targetTime = DateTime.Now.AddHours(2);
        sendTimedNotification(targetTime, body);
	}

	void send1dNotification() {
        string body = BODY_1D;
        DateTime targetTime = DateTime.Now.AddHours(24);
        sendTimedNotification(targetTime, body);
	}

	void send7dNotification() {
        string body = BODY_7D;
        DateTime targetTime = DateTime.Now.AddDays(7);
        sendTimedNotification(targetTime, body);
	}

    void sendTimedNotification(DateTime targetTime, string body) {
        ELANNotification noti = new ELANNotification();
        noti.title = "Play 1010!";
        noti.fullClassName = "com.unity3d.player.UnityPlayerNativeActivity";
        noti.message = body;
        // The delay is in whole seconds, rounded so that the time passed since targetTime was set
        // doesn't take a second off.
        noti.delay = (int)Math.Round(targetTime.Subtract(DateTime.Now).TotalSeconds);
        noti.delayTypeTime = EnumTimeType.SECOND;
        noti.send();
    }

    void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus)
        {
            // A pause schedules exactly the same reminders as quitting would.
            OnApplicationQuit();
        }
        else
        {
            CancelAll();
        }
    }
}
