/*
 * Shows the player's coin, gold bar and experience totals from PlayerData, refreshing them each
 * time the panel is enabled. Its buttons play a light click and then open the achievements panel
 * or the shop. The gold and free shop buttons first switch CareerControl to the shop and then pick
 * the tab on shopControl.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPanel : MonoBehaviour
{

    private static InfoPanel info;

    public ShopController shopControl;
    public GameObject achievementsPanel;

    public Text goldCoinsText, goldBarsText, experienceText;


    /// <summary>
    /// Works like the other UI singletons: it uses Awake's value, or falls back to a scene search.
    /// </summary>
    public static InfoPanel instance
    {
        get
        {
            if (!info)
            {
                info = FindObjectOfType(typeof(InfoPanel)) as InfoPanel;
            }

            return info;
        }
    }

    void Awake()
    {
        info = this;
    }

    void OnEnable()
    {
        UpdateText();
    }

    public void UpdateText()
    {
        goldCoinsText.text = PlayerData.Instance.NetWorth().ToString();
        goldBarsText.text = PlayerData.Instance.GoldBarWorth().ToString();
        experienceText.text = PlayerData.Instance.ExperienceF().ToString();
    }

    /// <summary>
    /// Switches to the shop without choosing a tab.
    /// </summary>
    public void ToCoinShop()
    {
        ClickSound();

        CareerControl.instance.ToShop();
    }
    public void ToGoldShop()
    {
        ClickSound();

        CareerControl.instance.ToShop();
        shopControl.ToGoldShop();
    }
    public void ToFreeShop()
    {
        ClickSound();

        CareerControl.instance.ToShop();
        shopControl.ToFreeShop();
    }

    private void ClickSound()
    {
        ButtonClickSounds.instance.PlayButtonLight();
    }


    public void ToAchievements()
    {
        ClickSound();

        achievementsPanel.SetActive(true);
    }

}
