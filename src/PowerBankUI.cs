/*
 * Power bank panel that lists the gift items a player holds and lets them spend one. On each
 * enable, SetProperties asks PlayerGifts (and GameController, for free upgrades) whether each item
 * is held. It then shows that item's button with a "+count" label, or hides it and shows "0". The
 * Use methods are button hooks that only forward to PlayerGifts, and Close hands control back to
 * CareerControl.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerBankUI : MonoBehaviour
{
    //creates singleton
    private static PowerBankUI powerBank;

    /// <summary>
    /// Returns the cached panel, or searches the scene for one when the cache is empty or its
    /// object has been destroyed, since Unity's boolean check treats a destroyed object as false.
    /// </summary>
    public static PowerBankUI instance
    {
        get
        {
            if (!powerBank)
            {
                powerBank = FindObjectOfType(typeof(PowerBankUI)) as PowerBankUI;
            }

            return powerBank;
        }
    }

    //buttons
    public GameObject wipeRecordsButton;
    public GameObject eraseDebtButton;
    public GameObject investigationButton;
    public GameObject extendLoanButton;
    public GameObject halfCreditButton;
    public GameObject oneFifthButton;
    public GameObject freeLawyerButton;
    public GameObject doublePrizeButton;

    //Text
    public Text wipeRecordsText;
    public Text eraseDebtText;
    public Text investigationText;
    public Text extendLoadText;
    public Text halfCreditText;
    public Text oneFifthCreditText;
    public Text freeUpgradeText;
    public Text freeLawyerText;
    public Text doublePrizeText;

    private void Awake()
    {
        // Fills the cache on wake so the instance getter normally skips the scene search.
        powerBank = this;
    }

    private void OnEnable()
    {
        // Refreshes every label each time the panel is shown, so the counts reflect changes made
        // while it was hidden.
        SetProperties();
    }

    //set powerbank properties
    public void SetProperties()
    {
        //wipe records
        if (PlayerGifts.instance.WipeRecords())
        {
            // Every item follows the same pattern: the bool query decides visibility and the
            // matching count query fills the label, so a count of 3 reads "+3".
            wipeRecordsButton.SetActive(true);
            wipeRecordsText.text = "+" + PlayerGifts.instance.WipeRecordsNo().ToString();
        }
        else
        {
            // When the item is not held, the button is hidden so it cannot be pressed, and the
            // label shows a plain 0 with no plus sign.
            wipeRecordsButton.SetActive(false);
            wipeRecordsText.text = "0";
        }

        //erase debt
        if (PlayerGifts.instance.EraseDebt())
        {
            eraseDebtButton.SetActive(true);
            eraseDebtText.text = "+" + PlayerGifts.instance.EraseDebtNo().ToString();
        }
        else
        {
            eraseDebtButton.SetActive(false);
            eraseDebtText.text = "0";
        }

        //investigation pass
        if (PlayerGifts.instance.InvestigationPass())
        {
            investigationButton.SetActive(true);
            investigationText.text = "+" + PlayerGifts.instance.InvestigationNo().ToString();
        }
        else
        {
            investigationButton.SetActive(false);
            investigationText.text = "0";
        }

        //50% bail out
        if (PlayerGifts.instance.HalfCredit())
        {
            halfCreditButton.SetActive(true);
            halfCreditText.text = "+" + PlayerGifts.instance.HalfCreditNo().ToString();
        }
        else
        {
            halfCreditButton.SetActive(false);
            halfCreditText.text = "0";
        }

        //20% bail out
        if (PlayerGifts.instance.FifthCredit())
        {
            oneFifthButton.SetActive(true);
            oneFifthCreditText.text = "+" + PlayerGifts.instance.FifthCreditNo().ToString();
        }
        else
        {
            oneFifthButton.SetActive(false);
            oneFifthCreditText.text = "0";
        }

        //free upgrades
        if (GameController.instance.FreeUpgrade())
        {
            // Free upgrades have no button field here, so only the text changes, and the count
            // comes from GameController rather than PlayerGifts.
            freeUpgradeText.text = "+" + GameController.instance.FreeUpgradeNoF().ToString();
        }
        else
        {
            freeUpgradeText.text = "0";
        }

        //free lawyer
        if (PlayerGifts.instance.FreeLawyer())
        {
            freeLawyerButton.SetActive(true);
            freeLawyerText.text = "+" + PlayerGifts.instance.FreeLawyerNo().ToString();
        }
        else
        {
            freeLawyerButton.SetActive(false);
            freeLawyerText.text = "0";
        }

        //extend deadline
        if (PlayerGifts.instance.ExtendBankLoan())
        {
            extendLoanButton.SetActive(true);
            // extendLoadText is the label paired with extendLoanButton.
            extendLoadText.text = "+" + PlayerGifts.instance.ExtendLoanNo().ToString();
        }
        else
        {
            extendLoanButton.SetActive(false);
            extendLoadText.text = "0";
        }

        //double prize money
        if (PlayerGifts.instance.DoubleMoney())
        {
            doublePrizeButton.SetActive(true);
            doublePrizeText.text = "+" + PlayerGifts.instance.DPrizeMoneyNo().ToString();
        }
        else
        {
            doublePrizeButton.SetActive(false);
            doublePrizeText.text = "0";
        }
    }

    //UI call
    public void UseWipeRecords()
    {
        // The Use hooks do not refresh the labels themselves; the counts on screen change only
        // when SetProperties runs again, such as on the next enable.
        PlayerGifts.instance.UseWipeRecords();
    }
    public void UseEraseDebt()
    {
        PlayerGifts.instance.UseEraseDebt();
    }
    public void UseInvestigationPass()
    {
        PlayerGifts.instance.UseInvestigationPass();
    }
    public void UseExtendBankLoan()
    {
        PlayerGifts.instance.UseExtendBankLoan();
    }
    public void Use50Off()
    {
        PlayerGifts.instance.UseHalfCredit();
    }
    public void Use20Off()
    {
        PlayerGifts.instance.UseFifthCredit();
    }
    public void UseFreeLawyer()
    {
        PlayerGifts.instance.UseFreeLawyer();
    }
    public void UseDoubleMoney()
    {
        PlayerGifts.instance.UseDoublePrizeMoney();
    }
    //close the ui
    public void Close()
    {
        // Plays the click, re-enables the career screen elements, then hides the panel through
        // CareerControl's reference rather than through this component's own object.
        ClickSounds();
        CareerControl.instance.EnableCSElements();
        CareerControl.instance.powerBankPanel.SetActive(false);
    }

    //click sounds
    private void ClickSounds()
    {
        ButtonClickSounds.instance.PlayButtonLight();
    }

    //used to close the scene with back button on android
    public void BackHClose()
    {
        // Takes the same path as the close button, so the Android back key and the on-screen
        // button behave alike.
        Close();
    }
}
