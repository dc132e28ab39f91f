// Stand-ins for the Android plug-ins and online services: AdMob ads, Adjust analytics, ELAN local
// notifications, Google Play billing and Facebook. Each prints one line for what a device would show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { TopCenter }

public class AdMobAndroid
{
    static bool interstitialReady;

    public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement)
    {
        Console.WriteLine("[ads] banner " + type + " at " + placement);
    }

    public static void destroyBanner()
    {
        Console.WriteLine("[ads] banner removed");
    }

    /// <summary>
    /// The interstitial counts as ready at once here; AdMob loads it over the network first.
    /// </summary>
    public static void requestInterstital(string unitId)
    {
        interstitialReady = true;
    }

    public static bool isInterstitalReady()
    {
        return interstitialReady;
    }

    public static void displayInterstital()
    {
        interstitialReady = false;
        Console.WriteLine("[ads] interstitial shown");
    }
}

public class Adjust
{
    public static void trackEvent(string token, Dictionary<string, string> parameters)
    {
        Console.WriteLine("[adjust] event " + token);
    }

    public static void trackRevenue(double amount, string token, Dictionary<string, string> parameters)
    {
        Console.WriteLine("[adjust] revenue " + amount + " under " + token);
    }
}

public enum EnumTimeType { SECOND }

public class ELANNotification
{
    public string title, fullClassName, message;
    public long delay;
    public EnumTimeType delayTypeTime;

    public void send()
    {
        ELANManager.scheduled.Add(this);
        Console.WriteLine("[notification] in " + delay + " s: " + message);
    }
}

public class ELANManager
{
    public static List<ELANNotification> scheduled = new List<ELANNotification>();

    public static void CancelAllNotifications()
    {
        scheduled.Clear();
    }
}

public class GoogleSkuInfo
{
    public string productId, price;
}

/// <summary>The store answers with the products in store.txt; with no such file it can't be reached.</summary>
public class GoogleIAB
{
    internal static bool nextPurchasePaid;

    public static void queryInventory(string[] skus, Action<List<GoogleSkuInfo>> answer)
    {
        if (!File.Exists("store.txt"))
        {
            Console.WriteLine("[store] not reachable");
            answer(null);
            return;
        }
        answer(File.ReadAllLines("store.txt").Select(line => line.Split(' ')).Where(f => skus.Contains(f[0]))
            .Select(f => new GoogleSkuInfo { productId = f[0], price = f[1] }).ToList());
    }

    public static void purchaseProduct(string sku, Action<bool> answer)
    {
        bool paid = nextPurchasePaid;
        nextPurchasePaid = false;
        Console.WriteLine("[store] " + sku + (paid ? " paid" : " not paid"));
        answer(paid);
    }
}

public class FBScore
{
    public string name;
    public int score;
    public bool isMe;
}

/// <summary>Facebook sign-in and the app's score table: the friends in friends.txt and the player's own row.</summary>
public class FB
{
    static int posted;

    /// <summary>
    /// Always answers success at once here, with no sign-in dialog and no chance of cancelling or
    /// failing.
    /// </summary>
    public static void Login(Action<bool> answer)
    {
        Console.WriteLine("[facebook] logged in");
        answer(true);
    }

    public static void PostScore(int score)
    {
        posted = score;
        Console.WriteLine("[facebook] score " + score);
    }

    public static List<FBScore> GetScores()
    {
        List<FBScore> scores = new List<FBScore> { new FBScore { name = "You", score = posted, isMe = true } };
        if (File.Exists("friends.txt"))
        {
            foreach (string line in File.ReadAllLines("friends.txt"))
            {
                int space = line.IndexOf(' ');
                if (space > 0) scores.Add(new FBScore { name = line.Substring(space + 1), score = int.Parse(line.Remove(space)) });
            }
        }
        return scores.OrderByDescending(s => s.score).ToList();
    }

    /// <summary>
    /// Returns a blank texture rather than the friend's picture.
    /// </summary>
    public static Texture2D GetPicture(string name)
    {
        return new Texture2D();
    }
}
