/*
 * Lets the player hire a lawyer for a pending Disciplinary Committee case from UI calls, paying
 * either in gold bars or in net-worth cash. Each Hire method follows the same path. It refuses if
 * PlayerData reports an embargo; otherwise it compares the balance with that lawyer's fee, deducts
 * the fee, and records the lawyer's id and a has-lawyer flag in GameController. Whatever the
 * outcome, it then fills the header and text of CareerControl's shared info panel and opens the
 * panel with its close button. The hired lawyer is stored only in GameController, and this
 * component reads it back through HasLawyer and CurrentLawyer.
 */
using UnityEngine;
using MovementEffects;

public class Lawyers : MonoBehaviour
{
    private int winProbability = 0;

    /// <summary>
    /// Backing field for m_Instance. It is filled by Awake, or by a scene search if nothing has set
    /// it yet.
    /// </summary>
    static Lawyers law;
    public static Lawyers m_Instance
    {
        get
        {
            // Unity's overloaded bool test also treats a destroyed Lawyers as unset, so a stale
            // reference triggers a fresh FindObjectOfType. If no Lawyers exists in the loaded
            // scenes, the getter returns null.
            if (!law) //if refernce not set
            {
                law = FindObjectOfType(typeof(Lawyers)) as Lawyers;
                if (!law)
                {
                }
                
            }
            return law;
        }
    }

    private void Awake()
    {
        // This takes over the static reference unconditionally, so if several Lawyers components
        // wake, the last one to run Awake becomes m_Instance. Nothing here keeps the object alive
        // across scene loads.
        law = this;
    }

    // lawyer ids
    int l_Berko = 1;
    /// <summary>
    /// These ids are what SetLawyer receives and CurrentLawyer later returns. They must stay
    /// distinct so that the stored value identifies a single lawyer.
    /// </summary>
    int l_Brempong = 2;
    int l_Asem = 3;
    int l_Mansa = 4;
    int l_Agoro = 5;

    // gold fees for lawyers

    [SerializeField]
    int l_BerkoGoldFee = 20;
    /// <summary>
    /// These fields are serialized, so values set in the Inspector replace the defaults. The
    /// default gold prices fall from 20 bars for Berko to 10 for Agoro, and only Asem, Mansa and
    /// Agoro also have a cash price.
    /// </summary>
    [SerializeField]
    int l_BrempongGoldFee = 18;
    [SerializeField]
    int l_AsemGoldFee = 15;
    [SerializeField]
    int l_MansaGolfFee = 12;
    [SerializeField]
    int l_AgoroGoldFee = 10;

    // cash fees for lawyers
    [SerializeField]
    float l_AsemFee = 40000.00f;
    /// <summary>
    /// Cash fees are compared with PlayerData.NetWorth as floats. With the defaults, a net worth of
    /// exactly 38000 is enough for Mansa because the check uses &gt;=.
    /// </summary>
    [SerializeField]
    float l_MansaFee = 38000.00f;
    [SerializeField]
    float l_AgoroFee = 35000.00f;

    /// <summary>
    /// Berko, like Brempong, can only be paid in gold bars. The embargo test comes first, so a
    /// player under embargo is refused even with enough gold, and nothing is deducted.
    /// </summary>
    public void HireBerko()
    {
        if(!PlayerData.Instance.PlaceEmbargoF())
        {
            // A balance equal to the fee passes. With the default 20-bar fee, 20 bars hire Berko
            // and leave 0.
            if (PlayerData.Instance.GoldBarWorth() >= l_BerkoGoldFee)
            {
                // Payment is taken before the lawyer is recorded. HasLawyer is not consulted, so
                // hiring while a lawyer is already recorded charges the fee again and passes the
                // new id to SetLawyer.
                PlayerData.Instance.TakeFromGoldBar(l_BerkoGoldFee);
                GameController.instance.SetLawyer(l_Berko);
                GameController.instance.SetHasLawyer(true);
                CareerControl.instance.generalInfoText.text = "You just hired the services of Berko to represent you in your pending case with the Disciplinary Committee";
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have enough gold bars to hire Berko. You can get more gold bars from the shop or hire a lower priced lawyer";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you. Hence you cannot hire a lawyer.";
        }

        // This runs on every path (success, shortage or embargo), so the panel always opens
        // showing whichever message was set above.
        CareerControl.instance.generalInfoHeaderText.text = "Lawyers";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();
    }

    public void HireBrempong()
    {
        if (!PlayerData.Instance.PlaceEmbargoF())
        {
            if (PlayerData.Instance.GoldBarWorth() >= l_BrempongGoldFee)
            {
                PlayerData.Instance.TakeFromGoldBar(l_BrempongGoldFee);
                GameController.instance.SetLawyer(l_Brempong);
                GameController.instance.SetHasLawyer(true);
                CareerControl.instance.generalInfoText.text = "You just hired the services of Lawyer Brempong to represent you in your pending case with the Disciplinary Committee";
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have enough gold bars to hire Brempong. You can get more gold bars from the shop or hire a lower priced lawyer";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you, hence you cannot hire a lawyer.";
        }
        CareerControl.instance.generalInfoHeaderText.text = "Lawyers";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();

    }

    /// <summary>
    /// Asem has two entry points, this gold one and HireAsemMoney. Both record the same id, so
    /// GameController cannot tell which currency paid.
    /// </summary>
    public void HireAsemGold()
    {
        if (!PlayerData.Instance.PlaceEmbargoF())
        {
            if (PlayerData.Instance.GoldBarWorth() >= l_AsemGoldFee)
            {
                PlayerData.Instance.TakeFromGoldBar(l_AsemGoldFee);
                GameController.instance.SetLawyer(l_Asem);
                GameController.instance.SetHasLawyer(true);
                CareerControl.instance.generalInfoText.text = "You just hired the services of Lawyer Asem to represent you in your pending case with the Disciplinary Committee";
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have enough gold bars to hire Asem. You can get more gold bars from the shop or hire a lower priced lawyer";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you, hence you cannot hire a lawyer.";
        }
        CareerControl.instance.generalInfoHeaderText.text = "Lawyers";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();

    }

    /// <summary>
    /// This follows the same flow as the gold version, but it checks and deducts NetWorth against
    /// the float cash fee.
    /// </summary>
    public void HireAsemMoney()
    {
        if (!PlayerData.Instance.PlaceEmbargoF())
        {
            if (PlayerData.Instance.NetWorth() >= l_AsemFee)
            {
                PlayerData.Instance.TakeFromNetWorth(l_AsemFee);
                GameController.instance.SetLawyer(l_Asem);
                GameController.instance.SetHasLawyer(true);
                CareerControl.instance.generalInfoText.text = "You just hired the services of Lawyer Asem to represent you in your pending case with the Disciplinary Committee";
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have enough money to hire Asem. You can get more money from the shop or hire a lower priced lawyer";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you, hence you cannot hire a lawyer.";
        }
        CareerControl.instance.generalInfoHeaderText.text = "Lawyers";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();
    }

    /// <summary>
    /// Mansa's gold price is read from l_MansaGolfFee. The id recorded here is the same one that
    /// FreeLegalService assigns for free.
    /// </summary>
    public void HireMansaGold()
    {
        if (!PlayerData.Instance.PlaceEmbargoF())
        {
            if (PlayerData.Instance.GoldBarWorth() >= l_MansaGolfFee)
            {
                PlayerData.Instance.TakeFromGoldBar(l_MansaGolfFee);
                GameController.instance.SetLawyer(l_Mansa);
                GameController.instance.SetHasLawyer(true);
                CareerControl.instance.generalInfoText.text = "You just hired the services of Mansa to represent you in your pending case with the Disciplinary Committee";
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have enough gold bars to hire Mansa. You can get more gold bars from the shop or hire a lower priced lawyer";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you, hence you cannot hire a lawyer.";
        }
        CareerControl.instance.generalInfoHeaderText.text = "Lawyers";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();

    }

    public void HireMansaMoney()
    {
        if (!PlayerData.Instance.PlaceEmbargoF())
        {
            if (PlayerData.Instance.NetWorth() >= l_MansaFee)
            {
                PlayerData.Instance.TakeFromNetWorth(l_MansaFee);
                GameController.instance.SetLawyer(l_Mansa);
                GameController.instance.SetHasLawyer(true);
                CareerControl.instance.generalInfoText.text = "You just hired the services of Mansa to represent you in your pending case with the Disciplinary Committee";
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have enough money to hire Mansa. You can get more money from the shop or hire a lower priced lawyer";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you, hence you cannot hire a lawyer.";
        }
        CareerControl.instance.generalInfoHeaderText.text = "Lawyers";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();
    }

    public void HireAgoroGold()
    {
        if (!PlayerData.Instance.PlaceEmbargoF())
        {
            if (PlayerData.Instance.GoldBarWorth() >= l_AgoroGoldFee)
            {
                PlayerData.Instance.TakeFromGoldBar(l_AgoroGoldFee);
                GameController.instance.SetLawyer(l_Agoro);
                GameController.instance.SetHasLawyer(true);
                CareerControl.instance.generalInfoText.text = "You just hired the services of Lawyer Agoro to represent you in your pending case with the Disciplinary Committee";
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have enough gold bars to hire Agoro. You can get more gold bars from the shop or hire a lower priced lawyer";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you, hence you cannot hire a lawyer.";
        }
        CareerControl.instance.generalInfoHeaderText.text = "Lawyers";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();

    }

    /// <summary>
    /// With the defaults, Agoro is the cheapest lawyer in both currencies: 10 bars or 35000 cash.
    /// </summary>
    public void HireAgoroMoney()
    {
        if(!PlayerData.Instance.PlaceEmbargoF())
        {
            if (PlayerData.Instance.NetWorth() >= l_AgoroFee)
            {
                PlayerData.Instance.TakeFromNetWorth(l_AgoroFee);
                GameController.instance.SetLawyer(l_Agoro);
                GameController.instance.SetHasLawyer(true);
                CareerControl.instance.generalInfoText.text = "You just hired the services of Lawyer Agoro to represent you in your pending case with the Disciplinary Committee";
            }
            else
            {
                CareerControl.instance.generalInfoText.text = "You do not have enough money to hire Agoro. You can get more money from the shop or hire a lower priced lawyer";
            }
        }
        else
        {
            CareerControl.instance.generalInfoText.text = "You have an embargo placed on you, hence you cannot hire a lawyer.";
        }
        CareerControl.instance.generalInfoHeaderText.text = "Lawyers";
        CareerControl.instance.EnableGeneralInfoPanel();
        CareerControl.instance.EnableCloseButton();
    }

    /// <summary>
    /// Reads the flag straight from GameController, so it reflects hires made here and any flag set
    /// elsewhere through SetHasLawyer.
    /// </summary>
    public bool HasLawyer()
    {
        return GameController.instance.HasLawyerF();
    }

    /// <summary>
    /// Returns the id that GameController holds. Ids set through this class are always 1 to 5.
    /// </summary>
    public int CurrentLawyer()
    {
        return GameController.instance.CurrentLawyerF();
    }

    /// <summary>
    /// Assigns Mansa without any fee, embargo check or panel message, and sets the has-lawyer flag.
    /// </summary>
    public void FreeLegalService()
    {
        GameController.instance.SetLawyer(l_Mansa);
        GameController.instance.SetHasLawyer(true);

    }
}
