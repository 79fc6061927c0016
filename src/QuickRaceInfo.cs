/*
 * Info popup on the car selection screen. EnableInfoPanel shows the popup and sets
 * CarSelectionScreen's qrWindow flag; with 1 it offers the shop buttons, and with any other value
 * only a close button. Close and ToShop both hide the popup and clear the flag. ToShop also opens
 * the shop panel and sets shopOn.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuickRaceInfo : MonoBehaviour
{
    public static QuickRaceInfo instance;

    public GameObject infoPanel;
    public GameObject shopPanel;
    public GameObject toShopButtons;
    public GameObject closeButton;
    public Text infoText;

    private void Awake()
    {
        // Awake overwrites the static, so the last instance to wake is the one other code reaches.
        instance = this;
    }
    public void EnableInfoPanel(int no)
    {
        infoPanel.SetActive(true);
        CarSelectionScreen.m_Instance.qrWindow = true;

        if (no == 1)
        {
            toShopButtons.SetActive(true);
            closeButton.SetActive(false);
        }
        else
        {
            toShopButtons.SetActive(false);
            closeButton.SetActive(true);
        }
    }

    public void Close()
    {
        infoPanel.SetActive(false);
        CarSelectionScreen.m_Instance.qrWindow = false;
    }

    public void ToShop()
    {
        infoPanel.SetActive(false);
        shopPanel.SetActive(true);
        CarSelectionScreen.m_Instance.qrWindow = false;
        CarSelectionScreen.m_Instance.shopOn = true;
    }
}
