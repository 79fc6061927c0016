/*
 * Switches a shop panel between coin, gold and free tabs, showing one at a time through
 * currentShop, and clears the shopOn flags of the career and car selection screens when it closes.
 */
using UnityEngine;

public class ShopController : MonoBehaviour
{
    public GameObject myPanel;
    public GameObject coinShop;
    public GameObject goldShop;
    public GameObject freeShop;

    /// <summary>
    /// Holds the visible tab so a switch hides only that one; it stays null until the first
    /// OnEnable.
    /// </summary>
    GameObject currentShop;

    // Use this for initialization
    void OnEnable()
    {
        transform.SetAsLastSibling();

        // Each enable resets the panel to the coin tab, hiding whichever tab was left open the
        // last time.
        if (currentShop != null)
        {
            currentShop.SetActive(false);
        }

        currentShop = coinShop;
        currentShop.SetActive(true);
    }

    public void ToCoinShop()
    {
        // Clicking the tab already shown does nothing, not even the click sound.
        if (currentShop != coinShop)
        {
            ClickSound();
            currentShop.SetActive(false);
            coinShop.SetActive(true);

            currentShop = coinShop;
        }
    }

    public void ToGoldShop()
    {
        if (currentShop != goldShop)
        {
            ClickSound();
            currentShop.SetActive(false);
            goldShop.SetActive(true);

            currentShop = goldShop;
        }
    }

    public void ToFreeShop()
    {
        if (currentShop != freeShop)
        {
            ClickSound();
            currentShop.SetActive(false);
            freeShop.SetActive(true);

            currentShop = freeShop;
        }
    }


    public void Close()
    {
        if (CareerControl.instance != null)
        {
            CareerControl.instance.shopOn = false;
        }

        if (CarSelectionScreen.m_Instance != null)
        {
            CarSelectionScreen.m_Instance.shopOn = false;
        }

        myPanel.SetActive(false);
    }

    void ClickSound()
    {
        ButtonClickSounds.instance.PlayButtonLight();
    }
}
