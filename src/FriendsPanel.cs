/*
 * Lays out a scrolling friends leaderboard sized from the screen, then fills it with friends
 * ordered by descending score. setFriendsList reuses the grid's existing child rows rather than
 * creating new ones. It blanks every name label, writes one friend into each row in order, then
 * hides the rows whose label is still empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FriendsPanel : MonoBehaviour {
	
	public static FriendsPanel Instance;
	
	public UISprite Background;
    public GameObject FriendsGrid;
    public GameObject ScrollContainer;
    public GameObject ScrollView;
    public GameObject FriendItem;
	
	
	public FriendsPanel () { }
	
	void Awake()
	{
		FriendsPanel.Instance = this;
	}
	
	void Start () {
        Background.width = UIManager.screenWidth;
        // For a screen height of 1000, the background is 600 high, the scroll container is (600 +
        // 180) / 2 = 390 and the clip region is 420.
        Background.height = UIManager.screenHeight / 2 + 100;

        ScrollContainer.GetComponent<UIWidget>().width = Background.width;
        ScrollContainer.GetComponent<UIWidget>().height = (Background.height + 180) / 2;
        ScrollContainer.GetComponent<BoxCollider>().size = new Vector3(ScrollContainer.GetComponent<UIWidget>().width, ScrollContainer.GetComponent<UIWidget>().height, 1);
        // Moves the container's position half its own height below the panel origin.
        ScrollContainer.transform.localPosition = new Vector2(0f, 0 - ScrollContainer.GetComponent<UIWidget>().height / 2);

        ScrollView.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, Background.width, Background.height - 180);
	}

    private int update = 0;

    public void setFriendsList() {
        List<FBManager.FBFriend> scoreList = FBManager.getFriends();
        FriendsPanel.ScoreComparer comparer = new ScoreComparer();
        scoreList.Sort(comparer);

        foreach (Transform child in FriendsGrid.transform) {
            child.GetComponent<FriendScoreItem>().NameLabel.text = string.Empty;
        }

        int i = 0;
        foreach (FBManager.FBFriend friend in scoreList) {
            int spaceIndex = friend.name.IndexOf(' ');
            // Only the part before the first space is kept, so "Ann Lee" becomes "Ann".
            string name = spaceIndex >= 0 ? friend.name.Remove(spaceIndex) : friend.name;
            // GetChild(i) requires the grid to have at least as many children as there are
            // friends. The score becomes text by concatenation.
            FriendsGrid.transform.GetChild(i).GetComponent<FriendScoreItem>().init(name, friend.score + string.Empty, friend.getPicture());
            i++;
        }

        foreach (Transform child in FriendsGrid.transform) {
            // A name that starts with a space yields an empty first name, so that friend's row is
            // hidden as well.
            if (child.GetComponent<FriendScoreItem>().NameLabel.text == string.Empty) {
                child.gameObject.SetActive(false);
            } else {
                child.gameObject.SetActive(true);
            }
        }
    }

    internal class ScoreComparer : IComparer<FBManager.FBFriend> {
        /// <summary>
        /// Null entries sort first, then higher scores come before lower ones. For example, scores
        /// 300 and 500 compare as 1, so 500 is placed first. The final CompareTo is reached only
        /// when scores are equal, and it then returns 0.
        /// </summary>
        public int Compare(FBManager.FBFriend x, FBManager.FBFriend y) {
            if (x == null) {
                if (y == null) {
                    return 0;
                } else {
                    return -1;
                }
            } else {
                if (y == null) {
                    return 1;
                }
                if (x.score > y.score) {
                    return -1;
                }
                if (y.score > x.score) {
                    return 1;
                }

                return x.score.CompareTo(y.score);
            }
        }
    }


}
