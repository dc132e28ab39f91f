/*
 * Forwards revenue amounts and event tokens to the Adjust library through static wrappers.
 */
using UnityEngine;
using System.Security.Cryptography;

public class AdjustManager : ManagerBase<AdjustManager>
{
    public static string FACEBOOK_BOUND = "m5x2t0";
    public static string REVENUE = "2bqodp";
    public static string PLAY_TURN = "xuu57x";

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Every revenue amount is reported under the REVENUE token.
    /// </summary>
    public static void TrackRevenue(double i_amt)
    {
        Adjust.trackRevenue(i_amt, REVENUE, null);
    }
    public static void TrackEvent(string i_event)
    {
        Adjust.trackEvent(i_event, null);
    }
}
