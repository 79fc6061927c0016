/*
 * Each time the panel is enabled, sets one label per achievement to its completion state, and it
 * raises CareerControl's achievementOn flag until Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementsUI : MonoBehaviour
{
    public GameObject myPanel;

    public Text[] infoTexts;

    void OnEnable()
    {
        CareerControl.instance.achievementOn = true;

        // Label i shows achievement i as SaveLoad reports it, so infoTexts order must match the
        // achievement numbering.
        for (int i = 0; i < infoTexts.Length; i++)
        {
            if (SaveLoad.Instance.AchievementsCompleted(i))
            {
                infoTexts[i].text = "Completed";
            }
            else
            {
                infoTexts[i].text = "Not Completed";                
            }
        }
    }

    public void Close()
    {
        CareerControl.instance.achievementOn = false;
        ButtonClickSounds.instance.PlayButtonLight();
        myPanel.SetActive(false);
    }
}
