/*
 * Vault screen with two locks. Each lock can be opened through TheVault or by paying openFee gold
 * bars, and once both are open the open vault button appears. OpenVault runs ClaimReward as a
 * MovementEffects coroutine, which rewards the player through TheVault, counts the entry in
 * GameController, highlights the won item with its description and relocks both locks.
 * CheckAndClose compares GameController's entry count with maxNoOfEntries, and once the limit is
 * reached every lock attempt shows the closed message instead. All descriptions share one message
 * panel and header.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MovementEffects;

public class TheVaultUI : MonoBehaviour
{
    public GameObject messagePanel; 

    public GameObject openVaultButton; 

    public Text msgHeaderText;
    public Text msgPanelText;

    public GameObject lockOneLockedImage;
    public GameObject lockOneOpenedImage;

    public GameObject lockTwoLockedImage;
    public GameObject lockTwoOpenedImage;

    /// <summary>
    /// Recomputed by CheckAndClose on enable and before every lock attempt, so it follows
    /// GameController's count rather than keeping a count of its own.
    /// </summary>
    private bool lockedForTheDay = false;

    /// <summary>
    /// Set only by the gold-paid open methods and cleared by ResetVault; the open vault button
    /// needs both flags true.
    /// </summary>
    private bool lockOneOpened = false;
    private bool lockTwoOpened = false;


    //for high light
    public GameObject[] hltImages;
    /// <summary>
    /// Item image turned on by SetImage after a reward; hidden again when the message panel closes
    /// or the vault is shown again.
    /// </summary>
    private GameObject highlightedObject;

    /// <summary>
    /// Gold bars charged per lock on the gold path; at 2, opening both locks this way costs 4.
    /// </summary>
    private int openFee = 2; // gold bars

    /// <summary>
    /// Daily limit compared against GameController.NoOfVaultEntries; in this class the count grows
    /// only through ClaimReward's IncNoOfEntries.
    /// </summary>
    [SerializeField]
    private int maxNoOfEntries; //max amount of entries for the vault

    //called each time the vault is shown
    private void OnEnable()
    {
        //highlight
        if (highlightedObject != null)
        {
            // Clears the highlight left over from the last reward, in case the screen was closed
            // before its message panel.
            highlightedObject.SetActive(false);
        }

        // Shows the closed message straight away when the limit is already reached, before the
        // player tries a lock.
        CheckAndClose();
        if (lockedForTheDay)
        {
            VaultClosed();
        }
    }

    //UI call
    public void WipeRecords(int number)
    {
        //click sounds
        ClickSounds();

        //allow for highlight descriptions
        if (number == 0)
        {
            // Each description method takes 0 for the short text and any other value for the
            // longer text shown after winning the item, which SetImage requests with 1.
            msgPanelText.text = "Wipes all records of dealings with the betting fraternity hence disciplinary investigations will yield nothing";
        }
        else
        {
            msgPanelText.text = "Wipes all records of dealings with the betting fraternity hence disciplinary investigations will yield nothing. Visit the power bank to use this item.";
        }
        msgHeaderText.text = "Wipe Records";

        //activate msgpanel
        EnableMsgPanelText();
    }

    //UI call
    public void EraseDebt(int no)
    {
        //click sounds
        ClickSounds();

        //allow for highlight descriptions
        if(no == 0)
        {
            msgPanelText.text = "Erases all debts owed to the bank";
        }
        else
        {
            msgPanelText.text = "Erases all debts owed to the bank. Visit the power bank to use item.";
        }
        msgHeaderText.text = "Erase Debt";

        //activate msgpanel
        EnableMsgPanelText();
    }

    //UI call
    public void GoldBars(int no)
    {
        //click sounds
        ClickSounds();

        //allow for highlight descriptions
        if (no == 0)
        {
            msgPanelText.text = "10 Free Gold Bars";

        }
        else
        {
            msgPanelText.text = "10 Free Gold Bars added to your gold bars chaos account.";
        }
        msgHeaderText.text = "Free Gold";

        //activate msgpanel
        EnableMsgPanelText();
    }

    //UI call
    public void InvestigationPass(int no)
    {
        //click sounds
        ClickSounds();

        //allow for highlight descriptions
        if (no == 0)
        {
            msgPanelText.text = "Temporarily conceals records of dealings with the betting fraternity and hence  be exempted from current round of investigations.";
        }
        else
        {
            msgPanelText.text = "Temporarily conceals records of dealings with the betting fraternity and hence  be exempted from current round of investigations. Visit power bank to use this item.";
        }

        msgHeaderText.text = "Investigation Pass";

        //activate msgpanel
        EnableMsgPanelText();
    }

    //UI call
    public void ExtendLoan(int no)
    {
        //click sounds
        ClickSounds();

        //allow for highlight descriptions
        if (no == 0)
        {
            msgPanelText.text = "Extends bank loan deadline, hence giving you more time to pay your debt before embargo is placed.";
        }
        else
        {
            msgPanelText.text = "Extends bank loan deadline, hence giving you more time to pay your debt before embargo is placed. Visit power bank to use this item.";
        }
        msgHeaderText.text = "Extend Deadline";

        //activate msgpanel
        EnableMsgPanelText();
    }

    //UI call
    public void HalfOff(int no)
    {
        //click sounds
        ClickSounds();

        //allow for highlight descriptions
        if (no == 0)
        {
            msgPanelText.text = "Reduce debt owed to the banks by 50%.";
        }
        else
        {
            msgPanelText.text = "Reduce debt owed to the banks by 50%. Visit power bank to use this item.";
        }
        msgHeaderText.text = "50% Bail-Out";

        //activate msgpanel
        EnableMsgPanelText();
    }

    //UI call
    public void OneFifthOff(int no)
    {
        //click sounds
        ClickSounds();

        if(no == 0)
        {
            msgPanelText.text = "Reduces debt owed to the bank by 20%";
        }
        else
        {
            msgPanelText.text = "Reduces debt owed to the bank by 20%. Visit power bank to use this item.";
        }
        msgHeaderText.text = "20% Bail-Out";

        //activate msgpanel
        EnableMsgPanelText();
    }

    //UI call
    public void FreeUpgrade(int no)
    {
        //click sounds
        ClickSounds();

        //allow for highlight descriptions
        if (no == 0)
        {
            msgPanelText.text = "Free Upgrade on any of your cars.";
        }
        else
        {
            msgPanelText.text = "Free Upgrade on any of your cars. Visit power bank to use item.";
        }
        msgHeaderText.text = "Free Upgrade";

        //activate 
        EnableMsgPanelText();
    }

    //UI call
    public void DoublePrizeMoney(int no)
    {
        //click sounds
        ClickSounds();

        //allow for highlight descriptions
        if (no == 0)
        {
            msgPanelText.text = "Doubles prize money earned in your next race with the exception of one on one races.";
        }
        else
        {
            msgPanelText.text = "Doubles prize money earned in your next race with the exception of one on one races. Visit power bank to use item.";
        }
        msgHeaderText.text = "Double Prize Money";

        //activate msgpanel
        EnableMsgPanelText();
    }

    //UI call
    public void FreeCoins(int no)
    {
        //click sounds
        ClickSounds();

        //allow for highlight descriptions
        if (no == 0)
        {
            msgPanelText.text = "500 free gold coins.";
        }
        else
        {
            msgPanelText.text = "500 free gold coins added to your gold coins chaos account.";
        }

        msgHeaderText.text = "Free Gold Coins";

        //activate msgpanel
        EnableMsgPanelText();
    }

    //UI call
    public void FreeLawyer(int no)
    {
        //click sounds
        ClickSounds();

        //allow for highlight descriptions
        if (no == 0)
        {
            msgPanelText.text = "Free Lawyer to use when charged by the Disciplinary Committee.";
        }
        else
        {
            msgPanelText.text = "Free Lawyer to use when charged by the Disciplinary Committee. Visit Power bank to use this item.";
        }

        msgHeaderText.text = "Free Lawyer";

        //activate msgpanel
        EnableMsgPanelText();
    }

    //activate msgpanel
    public void EnableMsgPanelText()
    {
        // Only shows the panel: callers set the header and body text beforehand and play their own
        // click sound.
        messagePanel.SetActive(true);
    }
    //close message panel
    public void CloseMsgPanel()
    {
        //click sounds
        ClickSounds();

        // Also hides the won item's highlight, so only the next reward's image will show.
        messagePanel.SetActive(false);

        //close highlight
        if (highlightedObject != null)
        {
            highlightedObject.SetActive(false);
        }
    }

    //UI call
    //close the ui
    public void CloseVault()
    {
        //click sounds
        ClickSounds();

        // Returns control to the career screen before hiding this object.
        CareerControl.instance.EnableCSElements();
        gameObject.SetActive(false);
    }

    //UI call
    //for opening locks
    public void TryOpenLockOne()
    {
        // Refreshes the limit first; while the vault is closed, the request never reaches
        // TheVault.
        CheckAndClose();
        if (lockedForTheDay)
        {
            VaultClosed();
        }
        else
        {
            //click sounds
            ClickSounds();

            TheVault.instance.TryOpenLockOne();
        }
    }

    public void TryOpenLockTwo()
    {
        CheckAndClose();
        if (lockedForTheDay)
        {
            VaultClosed();
        }
        else
        {
            //click sounds
            ClickSounds();

            TheVault.instance.TryOpenLockTwo();
        }
    }

    /// <summary>
    /// On the gold path the click plays even when the vault turns out to be closed, whereas the
    /// free path checks the limit first.
    /// </summary>
    public void TryOpenLockOneGold()
    {
        //click sounds
        ClickSounds();

        CheckAndClose();
        if (!lockedForTheDay)
        {
            // The fee is only taken when the balance covers it: with 5 bars, 2 are taken and 3
            // remain; with 1 bar nothing is taken and the not-enough message appears.
            if (PlayerData.Instance.GoldBarWorth() >= openFee)
            {
                PlayerData.Instance.TakeFromGoldBar(openFee);

                OpenLockOne();
            }
            else
            {
                NotEnoughGold();
            }
        }
        else
        {
            VaultClosed();
        }
    }

    public void TryOpenLockTwoGold()
    {
        //click sounds
        ClickSounds();

        CheckAndClose();
        if (!lockedForTheDay)
        {
            if (PlayerData.Instance.GoldBarWorth() >= openFee)
            {
                PlayerData.Instance.TakeFromGoldBar(openFee);

                OpenLockTwo();
            }
            else
            {
                NotEnoughGold();
            }
        }
        else
        {
            VaultClosed();
        }     
    }

    private void OpenLockOne()
    {
        lockOneLockedImage.SetActive(false);
        lockOneOpenedImage.SetActive(true);
        lockOneOpened = true;

        // The order does not matter: whichever lock opens second finds the other flag set and
        // reveals the open vault button.
        if (lockTwoOpened)
        {
            openVaultButton.SetActive(true);
        }
    }

    private void OpenLockTwo()
    {
        lockTwoLockedImage.SetActive(false);
        lockTwoOpenedImage.SetActive(true);
        lockTwoOpened = true;

        if (lockOneOpened)
        {
            openVaultButton.SetActive(true);
        }
    }

    //UI call
    //for reward open
    public void OpenVault()
    {
        //give reward to player
        MovementEffects.Timing.RunCoroutine(ClaimReward());
    }

    //give reward to player
    public IEnumerator<float> ClaimReward()
    {
        //give reward to player
        TheVault.instance.RewardPlayer();

        //disable open vault button for vault in case the user clicks the open vault button more than once
        openVaultButton.SetActive(false);

        //allow time for the effects to be shown
        yield return Timing.WaitForSeconds(1f);

        //increment attempt to open vault
        GameController.instance.IncNoOfEntries();

        //Highlight image
        SetImage();

        //reset vault
        ResetVault();
    }

    /// <summary>
    /// Returns both locks to their closed images and flags, so the next entry needs both locks
    /// opened again; ClaimReward has already hidden the open vault button by this point.
    /// </summary>
    private void ResetVault()
    {
        lockOneOpenedImage.SetActive(false);
        lockOneLockedImage.SetActive(true);

        lockTwoOpenedImage.SetActive(false);
        lockTwoLockedImage.SetActive(true);

        lockOneOpened = false;
        lockTwoOpened = false;
    }

    private void ClickSounds()
    {
        ButtonClickSounds.instance.PlayButtonLight();
    }

    private void SetImage()
    {
        // TheVault reports the won item as 1 to 11, mapped onto the 0-based highlight array: item
        // 4 turns on hltImages[3] and shows the 50% Bail-Out text.
        int no = TheVault.instance.ItemNumber();
        hltImages[no - 1].SetActive(true);
        highlightedObject = hltImages[no - 1];
        //click sounds
        ClickSounds();
        // The case numbers follow the hltImages order, so both must change together; an unlisted
        // number lights an image but opens no message.
        switch (no)
        {
            case 1:
                FreeCoins(1);
                break;

            case 2:
                DoublePrizeMoney(1);
                break;

            case 3:
                FreeUpgrade(1);
                break;

            case 4:
                HalfOff(1);
                break;

            case 5:
                OneFifthOff(1);
                break;

            case 6:
                ExtendLoan(1);
                break;

            case 7:
                InvestigationPass(1);
                break;

            case 8:
                GoldBars(1);
                break;

            case 9:
                EraseDebt(1);
                break;

            case 10:
                WipeRecords(1);
                break;

            case 11:
                FreeLawyer(1);
                break;
        }
    }

    //sets message panel
    private void NotEnoughGold()
    {
        msgHeaderText.text = "Not Enough";
        msgPanelText.text = "Not enough gold to open lock. Try getting more from the store or watching an ad as an alternative.";

        //activate
        EnableMsgPanelText();
    }

    private void CheckAndClose()
    {
        // Entries at or above the limit close the vault: with a limit of 5, four entries leave it
        // open and the fifth reward closes it.
        if (GameController.instance.NoOfVaultEntries() >= maxNoOfEntries)
        {
            lockedForTheDay = true;
        }
        else
        {
            lockedForTheDay = false;
        }
    }

    private void VaultClosed()
    {
        msgHeaderText.text = "Vault Closed";
        msgPanelText.text = " You have reached maximum no of times(5) you can claim an item from the vault in a day. Come back tomorrow for some more vault goodness.";

        EnableMsgPanelText();
    }


    //UI call
    //close the ui
    public void Close()
    {
        // Used by the back key and close button: closes the message panel if it is up, otherwise
        // leaves the vault through CloseVault.
        if (messagePanel.activeSelf)
        {
            CloseMsgPanel();
        }
        else
        {
            CloseVault();
        }
    }
}
