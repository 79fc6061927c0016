/*
 * Panel for buying a race advantage and reading what each advantage does. Pay spends payFee gold
 * bars through PlayerData and calls RaceAdvantage.EnableAdvantage, or shows a shortfall message
 * instead. WatchAd and CollectAd hand off to RaceAdvantage. The description methods and SetImage
 * fill the shared message panel. SetImage also swaps the lock image for the chosen advantage's
 * image, and CloseMsgPanel reverses that swap.
 */
using UnityEngine;
using UnityEngine.UI;
using EZCameraShake;
using GoogleMobileAds.Api;
using MovementEffects;

public class RaceAdvantageUI : MonoBehaviour
{
    private static RaceAdvantageUI advantage;
    /// <summary>
    /// Lazy lookup: returns the cached panel or finds one in the scene; Awake caches this instance,
    /// so the search is normally skipped.
    /// </summary>
    public static RaceAdvantageUI instance
    {
        get
        {
            if (!advantage)
            {
                advantage = FindObjectOfType(typeof(RaceAdvantageUI)) as RaceAdvantageUI;
            }

            return advantage;
        }
    }

    //panels
    public GameObject messagePanel;
    //button objects
    public GameObject watchAdButton;
    public GameObject payButton;
    public GameObject lockImage;
    //ui text
    public Text headerText;
    public Text msgText;
    private GameObject currentImage;

    public GameObject[] images;

    /// <summary>
    /// Gold bar price of an advantage; because it is serialized, a value set on the object in the
    /// scene overrides the default of 2.
    /// </summary>
    [SerializeField]
    private int payFee = 2;

    private void Awake()
    {
        advantage = this;
    }

    public void EnableButtons()
    {
        watchAdButton.SetActive(true);
        payButton.SetActive(true);
    }

    public void WatchAd()
    {
        RaceAdvantage.instance.TryGiveAdvantage();
    }

    public void Pay()
    {
        // Gold is only deducted when the balance covers the fee. With the default fee of 2, a
        // balance of 2 drops to 0 and grants the advantage, while a balance of 1 is left untouched
        // and the message is shown.
        if (PlayerData.Instance.GoldBarWorth() >= payFee)
        {
            PlayerData.Instance.TakeFromGoldBar(payFee);
            RaceAdvantage.instance.EnableAdvantage();
        }
        else
        {
            headerText.text = "No Enough";
            msgText.text = "You do not have enough goldbars to claim advantage. Consider getting more gold from the store or watching an ad as an alternative";
            EnableMsgPanel();
        }
    }
    //use if you want to use rewarded video for advantage
    public void CollectAd()
    {
        // GiveAdvantage runs as a MovementEffects coroutine rather than being called directly, so
        // Timing drives any waits inside it.
        Timing.RunCoroutine(RaceAdvantage.instance.GiveAdvantage());
    }

    //on button call - disable both video and gold button
    public void DisableAllButtons()
    {
        watchAdButton.SetActive(false);
        payButton.SetActive(false);
    }


    //button descriptions for each advantage
    public void BulletFill(int no)
    {
        // An argument of 0 gives the short text for the current race; any other value gives the
        // longer next-race text, which SetImage requests with 1. The other description methods
        // follow the same rule.
        if (no == 0)
        {
            msgText.text = "Fills primary weapons to maximum bullet capacity every 30 seconds in the current race.";
        }
        else
        {
            msgText.text = "Bullet Fill advantage. Primary weapons will be filled with bullets every 30 seconds of your next race. Make sure there are no disciplinary sacntions to prevent this advantage.";
        }
        headerText.text = "Bullet Fill";
        EnableMsgPanel();
    }
    public void HealthFill(int no)
    {
        if (no == 0)
        {
            msgText.text = "Fills health to maximum capacity every 30 seconds of the current race.";
        }
        else
        {
            msgText.text = "Health Fill advantage. Health will be filled to maximum capacity every 30 seconds of next race. Make sure there are no disciplinary sanctions to prevent this advantage.";
        }
        headerText.text = "Health Fill";
        EnableMsgPanel();
    }
    public void MissileFill(int no)
    {
        if (no == 0)
        {
            msgText.text = "Fills missile to maximum capacity every 30 seconds of the current race. Also allows vehicle to have a secondary weapon just for race if one has yet to be purchased.";
        }
        else
        {
            msgText.text = "Missile Fill advantage. Secondary weapon will be filled with missiles to its  full capacity every 30 seconds in your next race.";
        }
        headerText.text = "Missile Fill";
        EnableMsgPanel();
    }
    public void TorqueIncrease(int no)
    {
        if (no == 0)
        {
            msgText.text = "Increase accleration speed of current vehicle by 20% in current race.";
        }
        else
        {
            msgText.text = "Torque Increase advantage. Acceleration of vehicle used in your next race will be increased by 20%.";
        }
        headerText.text = "Torque Increase";
        EnableMsgPanel();
    }

    public void SetImage(int no)
    {
        // Advantage numbers start at 1 while the array starts at 0: no 3 turns on images[2] and
        // shows the Missile Fill text. A value outside 1 to images.Length throws before the lock
        // image is touched.
        images[no - 1].SetActive(true);
        lockImage.SetActive(false);
        // Remembered so CloseMsgPanel can hide exactly this image again.
        currentImage = images[no - 1];

        // Numbers 1 to 4 map to Bullet Fill, Health Fill, Missile Fill and Torque Increase. A
        // higher valid index shows its image but does not open the message panel.
        switch (no)
        {
            case 1:
                BulletFill(1);
                break;
            case 2:
                HealthFill(1);
                break;
            case 3:
                MissileFill(1);
                break;
            case 4:
                TorqueIncrease(1);
                break;
        }
    }

    /// <summary>
    /// Every description opens through here, so each one plays the light click sound.
    /// </summary>
    private void EnableMsgPanel()
    {
        ClickSound();
        messagePanel.SetActive(true);
    }
    //close message panel
    public void CloseMsgPanel()
    {
        //click sounds
        ClickSound();

        messagePanel.SetActive(false);
        // Hides the image chosen by the last SetImage call, if any, and restores the lock image.
        if (currentImage != null)
            currentImage.SetActive(false);
        lockImage.SetActive(true);
    }

    //UI call
    //close the ui
    public void Close()
    {
        //click sounds
        ClickSound();

        // Restores the career screen elements, then hides this object itself.
        CareerControl.instance.EnableCSElements();
        gameObject.SetActive(false);
    }

    //click sounds
    private void ClickSound()
    {
        ButtonClickSounds.instance.PlayButtonLight();
    }

    //used to close the scene with back button on android
    public void BackHClose()
    {
        // The back key closes the message panel first if it is open, and closes the whole panel
        // only when no message is showing.
        if (messagePanel.activeSelf)
        {
            CloseMsgPanel();
        }
        else
        {
            Close();
        }
    }
}
