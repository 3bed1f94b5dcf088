using UnityEngine;

/// <summary>
/// Checks reachability first, then pings the address set in the inspector. It connects to Google Play Games services
/// only if the ping completes within waitingTime seconds.
/// </summary>
public class GameServiceConnect : MonoBehaviour
 {
    /// <summary>
    /// While false, a device reachable only over mobile data counts as offline and is never pinged.
    /// </summary>
    const bool allowCarrierDataNetwork = false;
    public string pingAddress = "8.8.8.8"; // Google Public DNS server
    const float waitingTime = 2.0f;
    Ping ping;
    float pingStartTime;
    void Start()
    {
        CheckNetwork();
    }

    void Update()
    {
        // ping is non-null only while a check is pending. Clearing it stops the polling, so each
        // check reports exactly one result.
        if (ping != null)
        {
            bool stopCheck = true;
            if (ping.isDone)
            {
                InternetAvailable();
            }
            else if (Time.time - pingStartTime < waitingTime)
            {
                // Still inside the two-second window, so poll again next frame.
                stopCheck = false;
            }
            else
            {
                InternetIsNotAvailable();
            }

            if (stopCheck)
            {
                ping = null;
            }
        }
    }
    void CheckNetwork()
    {
        bool internetPossiblyAvailable;
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                internetPossiblyAvailable = allowCarrierDataNetwork;
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                internetPossiblyAvailable = true;
                break;
            default:
                internetPossiblyAvailable = false;
                break;
        }
        if (!internetPossiblyAvailable)
        {
            // Internet is not available right now
            InternetIsNotAvailable();
        }
        else
        {
            ping = new Ping(pingAddress);
            pingStartTime = Time.time;
        }
    }
    void InternetIsNotAvailable()
    {
        Debug.Log("No Internet :(");
    }

    void InternetAvailable()
    {
        Debug.Log("Internet is available! ;)");
        SA_Singleton<GooglePlayConnection>.instance.connect();
    }
}
