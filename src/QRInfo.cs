/*
 * Shows the player's coin net worth and gold bar count from PlayerData in two text fields. The
 * text is refreshed on every enable or whenever UpdateText is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class QRInfo : MonoBehaviour
{
    public Text coinText;
    public Text goldText;

    private void OnEnable()
    {
        UpdateText();
    }

    public void UpdateText()
    {
        coinText.text = PlayerData.Instance.NetWorth().ToString();
        goldText.text = PlayerData.Instance.GoldBarWorth().ToString();
    }
}
