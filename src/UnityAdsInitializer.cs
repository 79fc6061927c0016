using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsInitializer : MonoBehaviour
{
    [SerializeField]
    private bool testMode;
    [SerializeField]
    private string androidGameID = "YOUR_ANDROID_GAME_ID";
    [SerializeField]
    private string iosGameID = "YOUR_IOS_GAME_ID";

    void Start()
    {
        string gameId = null;

#if UNITY_ANDROID
        gameId = androidGameID;
#elif UNITY_IOS
    gameId = iosGameID;
#endif

        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(gameId, testMode);
        }
    }
}
