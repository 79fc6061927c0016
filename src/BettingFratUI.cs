/*
 * Drives the betting offer panel: opening it sets CareerControl's betOfferOn flag and every
 * closing path clears it again. Exactly one of the two button groups or the close button is shown
 * at a time. Accepting forwards to BettingFraternity and then closes, while declining the first
 * offer either closes or asks BettingFraternity to raise the reward, with even odds.
 */
using UnityEngine;
using UnityEngine.UI;

public class BettingFratUI : MonoBehaviour
{

    private static BettingFratUI bFratUI;

    public GameObject offerPanel;

    public GameObject multipleButtonsOne;
    public GameObject multipleButtonsTwo;
    public GameObject closeButton;

    public Text offerPanelMsgText;

    /// <summary>
    /// Returns the instance stored by Awake, or searches the scene when it is unset or destroyed;
    /// this can still be null if none exists.
    /// </summary>
    public static BettingFratUI m_Instance
    {
        get
        {
            if (!bFratUI)
            {
                bFratUI = FindObjectOfType(typeof(BettingFratUI)) as BettingFratUI;
            }

            return bFratUI;
        }
    }

    void Awake()
    {
        bFratUI = this;
    }

    public void EnableOfferPanel()
    {
        offerPanel.SetActive(true);
        CareerControl.instance.betOfferOn = true;
    }
    /// <summary>
    /// Each Enable method turns on one of the three button objects and turns the other two off.
    /// </summary>
    public void EnableButtonsOne()
    {
        multipleButtonsOne.SetActive(true);
        multipleButtonsTwo.SetActive(false);
        closeButton.SetActive(false);
    }
    public void EnableButtonsTwo()
    {
        multipleButtonsOne.SetActive(false);
        multipleButtonsTwo.SetActive(true);
        closeButton.SetActive(false);
    }
    public void EnableCloseBtn()
    {
        multipleButtonsOne.SetActive(false);
        multipleButtonsTwo.SetActive(false);
        closeButton.SetActive(true);
    }

    public void Accept()
    {
        BettingFraternity.m_Instance.AcceptOffer();

        Close();
    }

    public void FirstOfferDecline()
    {
        // The integer overload of Random.Range excludes its upper bound, so randomInt is 0 or 1.
        int randomInt = Random.Range(0, 2);

        if (randomInt == 0)
        {
            // close
            Close();
        }

        else
        {
            // increase
            BettingFraternity.m_Instance.IncreaseReward();
        }
    }

    /// <summary>
    /// Hides the panel just as Close does.
    /// </summary>
    public void SecOfferDecline()
    {
        offerPanel.SetActive(false);
        CareerControl.instance.betOfferOn = false;
    }

    public void Close()
    {
        offerPanel.SetActive(false);
        CareerControl.instance.betOfferOn = false;
    }
}
