/*
 * Records which scout the player hires and reports that scout's percentage cut and name. Four hire
 * methods check for an embargo and a minimum experience level; the fifth refuses only while a
 * competition is in progress. A successful hire stores the scout id both locally and in
 * GameController. CurrentScout falls back to GameController when the local id is 0, and
 * CurrentScoutName always reloads the id from GameController.
 */
using UnityEngine;
using MovementEffects;

public class Scouts : MonoBehaviour
{
    /// <summary>
    /// A value of 0 means no scout is known locally. The hire methods, SetCurrentScout and the two
    /// readers below all overwrite it.
    /// </summary>
    private int currentScout;
    private string scoutName;

    /// <summary>
    /// This value is kept between calls, so ScoutPercentageCut returns the last computed cut when
    /// currentScout matches no id.
    /// </summary>
    private float percentageCut;

    static Scouts instance;


    //scout ids
    int s_DogoYaro = 1;
    int s_YaaBaby = 2;
    int s_Atuguba = 3;
    int s_Sampana = 4;
    int s_YaaSiriboe = 5;


    public static Scouts m_Instance
    {
        get
        {
            if (!instance) //if refernce not set
            {
                instance = FindObjectOfType(typeof(Scouts)) as Scouts;
                if (!instance)
                {
                }

            }
            return instance;
        }
    }
    private void Awake()
    {
        // This takes over the static reference on every Awake, so the most recently awakened
        // Scouts wins. The object is not kept across scene loads.
        instance = this;
    }

    public void HireDogoYaro()
    {
        if(!PlayerData.Instance.PlaceEmbargoF())
        {
            // Experience must be at least 5. Each scout's threshold is one lower than the previous
            // one: 5, 4, 3, 2.
            if (PlayerData.Instance.ExperienceF() >= 5)
            {
                currentScout = s_DogoYaro;
                GameController.instance.SetCurrentScout(s_DogoYaro);
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have the experience level required to hire Dogo Yaro. You need a minimum level 5 experience to hire Dogo Yaro.";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you by the banks. You need to settle your debts before you can hire Dogo Yaro.";
        }

        // These lines run on every path, including a successful hire. A successful hire sets no
        // message, so the panel then opens with whatever generalInfoText held before.
        CareerControl.instance.generalInfoHeaderText.text = "Scouts";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();
    } //25%



    public void HireYaaBaby()
    {
        if(!PlayerData.Instance.PlaceEmbargoF())
        {
            if (PlayerData.Instance.ExperienceF() >= 4)
            {
                currentScout = s_YaaBaby;
                GameController.instance.SetCurrentScout(s_YaaBaby);
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have the experience level required to hire Yaa Baby. You need a level 4 experience and above to hire Yaa Baby.";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you. You need to clear it before you can hire Yaa Baby";
        }
        CareerControl.instance.generalInfoHeaderText.text = "Scouts";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();
    } // 20%



    public void HireAtuguba()
    {
        if(!PlayerData.Instance.PlaceEmbargoF())
        {
            if (PlayerData.Instance.ExperienceF() >= 3)
            {
                currentScout = s_Atuguba;
                GameController.instance.SetCurrentScout(s_Atuguba);
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have the experience level required to hire Atuguba. You need a level 3 experience and above to hire Atuguba.";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you. You need to clear it before you can hire  Atuguba.";
        }
        CareerControl.instance.generalInfoHeaderText.text = "Scouts";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();
    } // 15%


    public void HireSampana()
    {
        if(!PlayerData.Instance.PlaceEmbargoF())
        {
            if (PlayerData.Instance.ExperienceF() >= 2)
            {
                currentScout = s_Sampana;
                GameController.instance.SetCurrentScout(s_Sampana);
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have the experience level required to hire Sampana. You need a level 2 experience and above to higher Sampana";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you. You need to clear it before you can hire Sampana.";
        }
        CareerControl.instance.generalInfoHeaderText.text = "Scouts";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();
    } //10%

    /// <summary>
    /// Unlike the other hires, this one has no embargo or experience check, and the info panel
    /// opens only when the hire is refused.
    /// </summary>
    public void HireYaaSiriboe()
    {
        if (GameController.instance.competitionInProgress)
        {
            CareerControl.instance.generalInfoText.text = "You can only hire a new scout at the beginning of each competition.";
            CareerControl.instance.generalInfoHeaderText.text = "Scouts";
            CareerControl.instance.EnableGeneralInfoPanel();
            CareerControl.instance.EnableCloseButton();
        }
        else
        {
            currentScout = s_YaaSiriboe;
            GameController.instance.SetCurrentScout(s_YaaSiriboe);
        }
        
    } //5%



    public float ScoutPercentageCut()
    {
        // This reads the local field directly rather than going through CurrentScout. So if
        // currentScout is still 0, it returns the stored cut (0 initially) instead of looking the
        // scout up. For example, Sampana, id 4, yields 0.1.
        if (currentScout == s_DogoYaro)
        {
            percentageCut = 0.25f;
        }
        else if (currentScout == s_YaaBaby)
        {
            percentageCut = 0.2f;
        }

        else if (currentScout == s_Atuguba)
        {
            percentageCut = 0.15f;
        }

        else if (currentScout == s_Sampana)
        {
            percentageCut = 0.1f;
        }

        else if (currentScout == s_YaaSiriboe)
        {
            percentageCut = 0.05f;
        }


        return percentageCut;
    }

    /// <summary>
    /// This changes only the local copy. Unlike the hire methods, it does not update
    /// GameController.
    /// </summary>
    public void SetCurrentScout( int number)
    {
        currentScout = number;
    }

    public int CurrentScout()
    {
        // This is a lazy fallback: only a local 0 triggers the lookup. A value set through
        // SetCurrentScout is therefore returned even if GameController holds a different id.
        if(currentScout == 0)
        {
            currentScout = GameController.instance.CurrentScoutF();
        }
        return currentScout;
    }

    public string CurrentScoutName()
    {
        // This always reloads the id from GameController and overwrites the local one, so a
        // SetCurrentScout value that GameController doesn't hold is lost here.
        currentScout = GameController.instance.CurrentScoutF();

        // Ids outside 1 to 5 match no case, so the method returns the name from the previous call,
        // or null if no name was ever set.
        switch (currentScout)
        {
            case 1:
                scoutName = "Dogo Yaro";
                break;
            case 2:
                scoutName = "Yaa Baby";
                break;
            case 3:
                scoutName = "Atuguba";
                break;
            case 4:
                scoutName = "Sampana";
                break;
            case 5:
                scoutName = "Yaa Siriboe";
                break;

        }

        return scoutName;
    }
}
