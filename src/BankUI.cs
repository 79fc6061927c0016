/*
 * Shows the player's bank loan and disciplinary committee state, with buttons to pay the debt or
 * the fine. Each time the panel is enabled it reads every value again from the Bank and
 * DisciplinaryCommittee singletons. The pay methods only call those singletons and do not refresh
 * the labels. BackHClose closes the innermost open layer first: the message panel, then the
 * general info panel, then the whole panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class BankUI : MonoBehaviour
{
    private static BankUI bank;
    public GameObject messagePanel;
    public GameObject myPanel, bankGenInfoPanel;
    public Text loanedAmountText, embargoStatusText, dcEmbagoStatus, dcFineText, 
        debtLimit, msgPanelText, bankGenPanText, bankGenHeaderText;

    public GameObject payDebtBtn, payFineBtn;

    /// <summary>
    /// Returns the instance cached in Awake. If none is cached yet, it searches the scene once, so
    /// callers can reach it before Awake has run.
    /// </summary>
    public static BankUI instance
    {
        get
        {
            if (!bank)
            {
                bank = FindObjectOfType(typeof(BankUI)) as BankUI;
            }

            return bank;
        }
    }

    void Awake()
    {
        bank = this;
    }

    void OnEnable()
    {
        UpdateBankInfo();
    }

    public void UpdateBankInfo()
    {
        loanedAmountText.text = "Amount Owed : " + Bank.m_Instance.AmountTobePaid().ToString();
        if (Bank.m_Instance.BankEmbargoF())
        {
            embargoStatusText.text = "Bank Embargo : Yes";
        }
        else
        {
            embargoStatusText.text = "Bank Embargo : No";
        }

        if (DisciplinaryCommittee.m_Instance.DCEmbargo())
        {
            dcEmbagoStatus.text = "Disciplinary Committee Embargo: Yes";
        }
        else
        {
            dcEmbagoStatus.text = "Disciplinary Committee Embargo : No";
        }

        debtLimit.text = "Loan Payback Time Limit : " + Bank.m_Instance.TimeLimit().ToString();
        dcFineText.text = "Disciplinary Committee Fine : " + DisciplinaryCommittee.m_Instance.FineF().ToString();

        // The pay-debt button shows while a loan is taken or a bank embargo is in force, so an
        // embargo with no loan still offers payment.
        if(Bank.m_Instance.TakenBankLoan() || Bank.m_Instance.BankEmbargoF())
        {
            payDebtBtn.SetActive(true);
        }
        else
        {
            payDebtBtn.SetActive(false);
        }

        if (DisciplinaryCommittee.m_Instance.BeenFined()  )
        {
            payFineBtn.SetActive(true);
        }
        else
        {
            payFineBtn.SetActive(false);
        }

    }

    public void PayDebt()
    {
        ClickSounds();
        Bank.m_Instance.PayDebt();
    }

    public void PayDCFine()
    {
        ClickSounds();
        DisciplinaryCommittee.m_Instance.PayFine();
    }


    public void Close()
    {
        ClickSounds();
        // Restores the career screen elements before this panel is hidden.
        CareerControl.instance.EnableCSElements();
        myPanel.SetActive(false);
    }

    private void ClickSounds()
    {
        ButtonClickSounds.instance.PlayButtonLight();
    }

    public void EnableMessagePanel()
    {
        messagePanel.SetActive(true);
    }

    public void CloseMsgPanel()
    {
        messagePanel.SetActive(false);
    }

    public void EnableBankGenInfoPanel()
    {
        bankGenInfoPanel.SetActive(true);
        // bankOn tells CareerControl the info panel is open, and CloseBankGenPanel must clear it
        // again.
        CareerControl.instance.bankOn = true;
    }

    public void CloseBankGenPanel()
    {
        bankGenInfoPanel.SetActive(false);
        CareerControl.instance.bankOn = false;
    }

    public void BackHClose()
    {
        if (messagePanel.activeSelf)
        {
            CloseMsgPanel();
        }
        else if (bankGenInfoPanel.activeSelf)
        {
            CloseBankGenPanel();
        }
        else
        {
            Close();
        }
    }
}
