/*
 * Sponsors screen that, on each enable, may pop up an info panel and a financial report. The info
 * panel appears when VictoryScreen reports a pending info number. The report reads income and
 * upgrade totals from PlayerData and sets a flag in GameController, which stops it from showing on
 * later enables. Close keeps the screen open and shows the info panel until Sponsors reports that
 * the player has a sponsor.
 */
using UnityEngine;
using UnityEngine.UI;

public class SponsorsUI : MonoBehaviour
{
    public GameObject infoPanel;
    public GameObject financialReportPanel;

    public Text grossIncome;
    public Text totalScoutFee;
    public Text netIncome;

    public Text totalUpgradesMade;
    public Text amountPaidForUpgrades;
    public Text savedMoney;

    private void OnEnable()
    {
        // A positive info number shows the info panel; resetting the number to 0 stops the panel
        // from reappearing on the next enable.
        if (VictoryScreen.m_Instance.InfoNum() > 0)
        {
            infoPanel.SetActive(true);
            VictoryScreen.m_Instance.SetInfoNum(0);
        }

        // FinancialReport sets this flag to true, so the report appears automatically only while
        // the flag is false.
        if (!GameController.instance.FinancialReportMsg())
        {
            FinancialReport();
        }
    }

    public void CloseInfoPanel()
    {
        infoPanel.SetActive(false);
    }

    public void CloseFinancialPanel()
    {
        financialReportPanel.SetActive(false);
    }

    //UI call
    //close the ui
    public void Close()
    {
        // Leaving is blocked without a sponsor: the info panel is shown instead and the screen
        // stays active.
        if (!Sponsors.m_Instance.HasSponsor())
        {
            infoPanel.SetActive(true);
            return;
        }
        else
        {
            gameObject.SetActive(false);
            CareerControl.instance.EnableCSElements();
        }
    }

    //financial report
    public void FinancialReport()
    {
        //financial section
        grossIncome.text = "Gross Income Earned: " + PlayerData.Instance.grossIncomeEarned.ToString() + " gold coins";
        totalScoutFee.text = "Total Amount Deducted as Scout Fee: " + PlayerData.Instance.totalScoutsFeeDeducted.ToString() + " gold coins";
        netIncome.text = "Net Income Earned: " + PlayerData.Instance.netIncomeEarned.ToString() + " gold coins";

        //vehicle upgrade section
        totalUpgradesMade.text = "Total Cost of Upgrades Made: " + PlayerData.Instance.totalOriginalAmountOfUpgrades.ToString() + " gold coins";
        amountPaidForUpgrades.text = "Total Actual Amount Paid For Upgrades: " + PlayerData.Instance.totalPaidAmountForUpgrades.ToString() + " gold coins";
        savedMoney.text = "Total Amount of Saved Money Due to Scout Discount: " + PlayerData.Instance.saveOfUpgrades.ToString() + " gold coins";


        financialReportPanel.SetActive(true);
        GameController.instance.SetFinancialReportMsg(true);
    }

    //used to close the scene with back button on android
    public void BackHClose()
    {
        // The back key closes the topmost layer first: the financial report, then the info panel,
        // then the screen itself.
        if (financialReportPanel.activeSelf)
        {
            CloseFinancialPanel();
        }
        else if (infoPanel.activeSelf)
        {
            CloseInfoPanel();
        }
        else
        {
            Close();
        }
    }
}
