using UnityEngine;

/// <summary>
/// Pays the main menu's rewarded video: 100 coins when it was watched, else the failure panel.
/// </summary>
public class MainMenu : MonoBehaviour
{
    [Header("In App Menu")]
    [Space(2)]
    public GameObject inappScreen;
    public GameObject yesRewardedVideo;
    public GameObject noRewardedVideo;

    void Update()
    {
        if (AdsManager.instance != null)
        {
            if (AdsManager.instance.mainMenuReward)
            {
                AdsManager.instance.mainMenuReward = false;
                YesMainMenuReward();
            }
        }
    }

    public void YesMainMenuReward()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
        inappScreen.SetActive(true);
        yesRewardedVideo.SetActive(true);
    }

    public void NoMainMenuReward()
    {
        inappScreen.SetActive(true);
        noRewardedVideo.SetActive(true);
    }
}
