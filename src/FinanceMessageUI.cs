/*
 * Shows and hides a finance message panel; while it is open, the finOn flag is set on whichever of
 * the career and car selection screens exists, and Close clears it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinanceMessageUI : MonoBehaviour
{
    static FinanceMessageUI m_Instance;

    public GameObject panel;
    public Text m_Text;


    public static FinanceMessageUI Instance
    {
        get
        {
            // Falls back to a scene search when accessed before Awake has run or after the stored
            // object was destroyed, since Unity's bool check treats a destroyed object as false.
            if (!m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(FinanceMessageUI)) as FinanceMessageUI;
            }
            return m_Instance;
        }
    }

    void Awake()
    {
        m_Instance = this;
    }

    void OnEnable()
    {
        transform.SetAsLastSibling();
    }

    public void EnablePanel()
    {
        panel.SetActive(true);

        if (CareerControl.instance != null)
        {
            CareerControl.instance.finOn = true;
        }

        if (CarSelectionScreen.m_Instance != null)
        {
            CarSelectionScreen.m_Instance.finOn = true;
        }
    }

    public void Close()
    {
        if (CareerControl.instance != null)
        {
            CareerControl.instance.finOn = false;
        }

        if (CarSelectionScreen.m_Instance != null)
        {
            CarSelectionScreen.m_Instance.finOn = false;
        }

        panel.SetActive(false);
    }

}
