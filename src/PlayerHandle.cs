/*
 * Sets up a car at Start as either the human player or an AI racer, according to the serialized
 * isPlayer flag. It enables one control and weapon set, disables the other, and adds whichever
 * health and health-aid components are missing. It then tags the object Vehicle and registers it
 * with RacersInfo. SetPlayer must run before Start for the setup to follow it, and other scripts
 * read the flag through Player().
 */
using UnityEngine;

public class PlayerHandle : MonoBehaviour {

    [SerializeField]
    private bool isPlayer;
    public BaseAIController m_BaseAIcontroller;
    public CarPlayerControl m_CarPlayerControl;
    public CarAIControl m_CarAIControl;
    public CarControllerAid m_CarControllerAid;
    public PlayerWepCon m_PLWepCon;
    public EnemyWepCon m_EnWepCon;
    public GameObject m_EnemyDetectTransform;
    public GameObject plWepObject;

    public GameObject[] m_HealthAidGameObjects;


	// Use this for initialization
	void Start () 
    {
        if (isPlayer)
        {
            m_CarPlayerControl.enabled = true;
            m_CarPlayerControl.canControl = true;
            m_PLWepCon.enabled = true;

            m_CarControllerAid.isAIcontrolled = false;

            m_EnWepCon.enabled = false;
            m_EnemyDetectTransform.SetActive(false);
            plWepObject.SetActive(true);

            m_BaseAIcontroller.enabled = false;
            m_CarAIControl.enabled = false;

            // Components are added only when absent, so a prefab that already carries them keeps
            // its own configured instance.
            if (gameObject.GetComponent<PlayerHealth>() == null)
            {
                gameObject.AddComponent<PlayerHealth>();
            }

            for (int i = 0; i < m_HealthAidGameObjects.Length; i++)
            {
                if (m_HealthAidGameObjects[i].GetComponent<PlayerHealthAid>() == null)
                {
                    m_HealthAidGameObjects[i].AddComponent<PlayerHealthAid>();
                }
            }

            // Runs after PlayerHealth and every PlayerHealthAid are in place, so they exist when
            // the player is handed to PlayerAccess.
            PlayerAccess.Instance.InitPlayer(gameObject);
        }
        else
        {
            m_CarControllerAid.isAIcontrolled = true;
            m_BaseAIcontroller.enabled = true;
            m_EnWepCon.enabled = true;
            m_CarAIControl.enabled = true;
            m_CarAIControl.canControl = true;
            m_EnemyDetectTransform.SetActive(true);

            m_CarPlayerControl.enabled = false;
            m_PLWepCon.enabled = false;

            if (gameObject.GetComponent<EnemyHealth>() == null)
            {
                gameObject.AddComponent<EnemyHealth>();
            }

            for (int i = 0; i < m_HealthAidGameObjects.Length; i++)
            {
                if (m_HealthAidGameObjects[i].GetComponent<EnemyHealthAid>() == null)
                {
                    m_HealthAidGameObjects[i].AddComponent<EnemyHealthAid>();
                }
            }
        }

        // Tagging and registration happen for both players and AI cars, after the branch has set
        // up control.
        gameObject.tag = "Vehicle";

        RacersInfo.Instance.AssignRacers(gameObject);
	}

    public bool Player()
    {
        return isPlayer;
    }

    public void SetPlayer(bool value)
    {
        isPlayer = value;
    }
}
