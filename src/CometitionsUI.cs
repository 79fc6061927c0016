/*
 * A menu for six career competitions that unlock in a chain: each one after the first needs the
 * one before it completed in CareerManager. Pressing a competition button either shows a
 * confirmation panel whose Yes button is rebound to that competition's entry method, or shows a
 * qualification message with only a dismiss button. Entering sets CareerManager's current
 * championship and restarts it at level 0. On enable, the first five competitions are marked
 * completed or not by swapping a white image and a black image.
 */
using UnityEngine;
using UnityEngine.UI;

public class CometitionsUI : MonoBehaviour {

    /// <summary>
    /// Indexed by competition, with 0 for the first; an entry is shown while that competition is
    /// not completed.
    /// </summary>
    public GameObject[] whiteImages;
    /// <summary>
    /// Uses the same indices as whiteImages; an entry is shown once that competition is completed.
    /// </summary>
    public GameObject[] blackImages;

    public GameObject myPanel, messagePanel, canProceedButtons, cannotProceedButton;

    public Button yesButton;
    public Text messageText;

    /// <summary>
    /// Filled once in Awake and handed to SetYesAction by C1 through C6.
    /// </summary>
    private UnityEngine.Events.UnityAction toC1, toC2, toC3, toC4, toC5,  toC6; 

    void Awake()
    {
        toC1 = ToComp1;
        toC2 = ToComp2;
        toC3 = ToComp3;
        toC4 = ToComp4;
        toC5 = ToComp5;
        toC6 = ToComp6;

    }
    void OnEnable()
    {
        SetProperties();
    }

    /// <summary>
    /// Clears all listeners before adding one, so Yes runs only the competition chosen last, not
    /// every competition chosen since the panel opened.
    /// </summary>
    void SetYesAction(UnityEngine.Events.UnityAction yesAction)
    {
        yesButton.onClick.RemoveAllListeners();
        yesButton.onClick.AddListener(yesAction);
    }

    /// <summary>
    /// The first competition has no prerequisite, so it always goes straight to confirmation.
    /// </summary>
    public void C1()
    {
        messageText.text = "Are you sure you want to enter this competition? If you have any other competition active, you will have to restart it once you go back to it ";

        EnableMsgPanel();
        EnableCanProceedButtons();
        SetYesAction(toC1);
    }

    public void C2()
    {        
        // Gated on the previous competition; C3 to C6 follow the same pattern with CompletedC2 to
        // CompletedC5.
        if (CareerManager.m_Instance.CompletedC1)
        {
            messageText.text = "Are you sure you want to enter this competition? If you have any other competition active, you will have to restart it once you go back to it ";

            EnableMsgPanel();
            EnableCanProceedButtons();

            SetYesAction(toC2);
        }
        else
        {
            NeedToQualifyMessage();
        }

    }


    public void C3()
    {
        if (CareerManager.m_Instance.CompletedC2)
        {
            messageText.text = "Are you sure you want to enter this competition? If you have any other competition active, you will have to restart it once you go back to it ";
            EnableMsgPanel();
            EnableCanProceedButtons();
            SetYesAction(toC3);
        }
        else
        {
            NeedToQualifyMessage();
        }

    }


    public void C4()
    {

        if (CareerManager.m_Instance.CompletedC3)
        {
            messageText.text = "Are you sure you want to enter this competition? If you have any other competition active, you will have to restart it once you go back to it ";
            EnableMsgPanel();
            EnableCanProceedButtons();
            SetYesAction(toC4);
        }
        else
        {
            NeedToQualifyMessage();
        }

    }


    public void C5()
    {

        if (CareerManager.m_Instance.CompletedC4)
        {
            messageText.text = "Are you sure you want to enter this competition? If you have any other competition active, you will have to restart it once you go back to it ";
            EnableMsgPanel();
            EnableCanProceedButtons();
            SetYesAction(toC5);
        }
        else
        {
            NeedToQualifyMessage();
        }

    }


    public void C6()
    {
        if (CareerManager.m_Instance.CompletedC5)
        {
            messageText.text = "Are you sure you want to enter this competition? If you have any other competition active, you will have to restart it once you go back to it ";
            EnableMsgPanel();
            EnableCanProceedButtons();
            SetYesAction(toC6);
        }
        else
        {
            NeedToQualifyMessage();
        }
    }

    /// <summary>
    /// Both branches restart level 0, and the branch only decides whether m_CurrentChampionship
    /// must be switched first. For example, if m_C2 is current and C1 is confirmed, the current
    /// championship becomes m_C1 and then restarts; if m_C1 is already current, it only restarts.
    /// </summary>
    void ToComp1()
    {
        if(CareerManager.m_Instance.m_CurrentChampionship != CareerManager.m_Instance.m_C1)
        {
            CareerManager.m_Instance.m_CurrentChampionship = CareerManager.m_Instance.m_C1;
            CareerManager.m_Instance.RestartLevel(0);
        }
        else
        {
            CareerManager.m_Instance.RestartLevel(0);
        }

        CloseMsgPanel();

    }

    void ToComp2()
    {
        if (CareerManager.m_Instance.m_CurrentChampionship != CareerManager.m_Instance.m_C2)
        {
            CareerManager.m_Instance.m_CurrentChampionship = CareerManager.m_Instance.m_C2;
            CareerManager.m_Instance.RestartLevel(0);
        }
        else
        {
            CareerManager.m_Instance.RestartLevel(0);
        }

        CloseMsgPanel();
    }

    void ToComp3()
    {
        if (CareerManager.m_Instance.m_CurrentChampionship != CareerManager.m_Instance.m_C3)
        {
            CareerManager.m_Instance.m_CurrentChampionship = CareerManager.m_Instance.m_C3;
            CareerManager.m_Instance.RestartLevel(0);
        }
        else
        {
            CareerManager.m_Instance.RestartLevel(0);
        }
        CloseMsgPanel();
    }


    void ToComp4()
    {
        if (CareerManager.m_Instance.m_CurrentChampionship != CareerManager.m_Instance.m_C4)
        {
            CareerManager.m_Instance.m_CurrentChampionship = CareerManager.m_Instance.m_C4;
            CareerManager.m_Instance.RestartLevel(0);
        }
        else
        {
            CareerManager.m_Instance.RestartLevel(0);
        }
        CloseMsgPanel();
    }


    void ToComp5()
    {
        if (CareerManager.m_Instance.m_CurrentChampionship != CareerManager.m_Instance.m_C5)
        {
            CareerManager.m_Instance.m_CurrentChampionship = CareerManager.m_Instance.m_C5;
            CareerManager.m_Instance.RestartLevel(0);
        }
        else
        {
            CareerManager.m_Instance.RestartLevel(0);
        }
        CloseMsgPanel();
    }


    void ToComp6()
    {
        if (CareerManager.m_Instance.m_CurrentChampionship != CareerManager.m_Instance.m_C6)
        {
            CareerManager.m_Instance.m_CurrentChampionship = CareerManager.m_Instance.m_C6;
            CareerManager.m_Instance.RestartLevel(0);
        }
        else
        {
            CareerManager.m_Instance.RestartLevel(0);
        }
        CloseMsgPanel();
    }


    /// <summary>
    /// Hides the proceed buttons and shows the single dismiss button instead.
    /// </summary>
    void NeedToQualifyMessage()
    {
        messageText.text = "You need to qualify from the previous competition before before competing in this one";
        EnableMsgPanel();
        EnableCannotProceedBtn();
    }

    /// <summary>
    /// This method and EnableCannotProceedBtn keep canProceedButtons and cannotProceedButton from
    /// showing together.
    /// </summary>
    void EnableCanProceedButtons()
    {
        canProceedButtons.SetActive(true);
        cannotProceedButton.SetActive(false);
    }

    void EnableCannotProceedBtn()
    {
        canProceedButtons.SetActive(false);
        cannotProceedButton.SetActive(true);
    }


    /// <summary>
    /// Runs on each enable, so the images reflect completions made since the last visit. It covers
    /// indices 0 to 4, tied to CompletedC1 through CompletedC5.
    /// </summary>
    void SetProperties()
    {

        if (CareerManager.m_Instance.CompletedC1)
        {
          SetBackground(true, 0);
        }
        else
        {
            SetBackground(false, 0);
        }

        if (CareerManager.m_Instance.CompletedC2)
        {
            SetBackground(true, 1);
        }
        else
        {
            SetBackground(false, 1);
        }

        if (CareerManager.m_Instance.CompletedC3)
        {
            SetBackground(true, 2);
        }
        else
        {
            SetBackground(false, 2);
        }

        if (CareerManager.m_Instance.CompletedC4)
        {
            SetBackground(true, 3);
        }
        else
        {
            SetBackground(false, 3);
        }

        if (CareerManager.m_Instance.CompletedC5)
        {
            SetBackground(true, 4);
        }
        else
        {
            SetBackground(false, 4);
        }
    }


    /// <summary>
    /// value true means completed, so the black image shows and the white is hidden; false does the
    /// reverse. For example, SetBackground(true, 2) marks the third competition.
    /// </summary>
    void SetBackground(bool value, int no)
    {

        if (value)
        {
            whiteImages[no].SetActive(false);
            blackImages[no].SetActive(true);
        }
        else
        {
            whiteImages[no].SetActive(true);
            blackImages[no].SetActive(false);
        }
    }


    /// <summary>
    /// Plays the button click sound as the message panel opens.
    /// </summary>
    void EnableMsgPanel()
    {
        ClickSounds();
        messagePanel.SetActive(true);
    }

    /// <summary>
    /// The ToComp methods call this after entering a competition, so the confirmation closes with a
    /// click sound.
    /// </summary>
    public void CloseMsgPanel()
    {
        ClickSounds();
        messagePanel.SetActive(false);
    }

    public void Close()
    {
        ClickSounds();
        CareerControl.instance.EnableCSElements();
        myPanel.SetActive(false);
    }

    private void ClickSounds()
    {
        ButtonClickSounds.instance.PlayButtonLight();
    }

    /// <summary>
    /// Back handling closes the message panel if it is open; otherwise it leaves the whole menu and
    /// restores the career screen.
    /// </summary>
    public void BackHClose()
    {
        if (messagePanel.activeSelf)
        {
            CloseMsgPanel();
        }
        else
        {
            Close();
        }
    }
}
