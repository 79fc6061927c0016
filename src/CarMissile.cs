using UnityEngine;

/// <summary>
/// Homing missile. It flies unguided until CarMissileDetector assigns a target, then steers toward
/// it. It flies on through a detector box (layer 12) and disables itself on any other trigger
/// contact or after 4 seconds.
/// </summary>
public class CarMissile : MonoBehaviour {

    public CarMissileDetector m_CarMissileDetector;

    private Transform myTransform;  //used to store the missiles own transform
    public Transform target;        //enemy ship to target
    private Rigidbody m_RBody;        //for rotating the missile when it misses the target

    private ParticleSystem smokeTrail;

    //Missile movement properties
    public float missleSpeed = 10.0f;         //rate at which the missile travels: like velocity
    /// <summary>
    /// Maximum degrees turned per physics step. At a 0.02 s fixed step, the default of 20 allows up
    /// to 1000 degrees per second.
    /// </summary>
    private float missleRotation = 20.0f;      //speed at which the missile rotate towards its target on impact: like angular velocity
    private float missileDamage = 15.0f;       //amount of damage the missile will perform on impact to an enemy object


    //PUBLIC VAR THAT STORES/MASK LAYERS
    [SerializeField]
    private GameObject missileBody;
    public Collider targetDetector;
    public Vector3 heightOffset;
    /// <summary>
    /// Layer indices compared with the hit object's layer, so they must match the project's layer
    /// setup. Contact with layer 12 re-enables targetDetector, and contact with layer 11 deals
    /// damage.
    /// </summary>
    private int shootable = 11;
	private int MissileDetector = 12;      //layerM
    private bool hitTarget;



	private void Awake()
	{
            smokeTrail = GetComponentInChildren<ParticleSystem>();

            m_RBody = GetComponent<Rigidbody>();
	}

	// Use this for initialization
	void OnEnable () {
        // Every enable schedules DeActivate after 4 seconds, and OnDisable cancels it, so a reused
        // missile always starts with a fresh timer.
        myTransform = transform;
        //call the deactivate function after 4 seconds as missiles not always hitting the target
        //will take too long to collect the game object
        Invoke("DeActivate", 4.0f);
    }
	
	// Update is called once per frame
	void FixedUpdate () {

        if (target == null)
        {
            // Without a target, the missile moves one unit per physics step regardless of
            // missleSpeed.
            myTransform.Translate(Vector3.forward);
        }
        else
        {
            //make the missile move forward 
            m_RBody.velocity = myTransform.forward * missleSpeed;

            Quaternion targetRotation = Quaternion.LookRotation((target.transform.position + heightOffset) - myTransform.position);
            m_RBody.MoveRotation(Quaternion.RotateTowards(myTransform.rotation, targetRotation, missleRotation));

            // Besides the velocity, the position also jumps up to missleSpeed units per step. For
            // example, 10 units at 50 steps per second is 500 units per second.
            myTransform.position = Vector3.MoveTowards(myTransform.position, target.transform.position + heightOffset, missleSpeed); 
        }
    }

    private void OnTriggerEnter(Collider other)
    {
            //other is what the target's momentum(for positive values) is bumping into
			//and if what is it bumping into has the tag set below, then profit through damage infliction

			//if you enter a box
        if (other.gameObject.layer == MissileDetector)
        {
            targetDetector.enabled = true;
            return;
        }
        if (other.gameObject.layer == shootable)
            {
                //store the properties of what the target hit in 'shootable' variable
                //but you need to convert the collided bject properties into a usable type

                //access the script that it bumped into



                //instantiate the object you want to hit
                IShootable shootable = other.transform.GetComponent<IShootable>();
                //used this to access the shield properties of the player vehicle
                PowerUps missileWasFiredAt = other.transform.GetComponentInParent<PowerUps>();   //the target the missile was fired at

                if (shootable != null)
                {
                    // Whenever IShootable is present, this assumes a PowerUps on the hit object or
                    // one of its parents. No damage is dealt while its isShield or immune is set.
                    if(!missileWasFiredAt.isShield && !missileWasFiredAt.immune)
                    {

                        shootable.TakeMajorHit(missileDamage);
                    }
                }

                // Clears isSalvolgaSet on the hit object or, if it has no IsTargetted, on its
                // nearest parent that does.
                if (other.transform.GetComponent<IsTargetted>() != null)
                {
                    other.transform.GetComponent<IsTargetted>().isSalvolgaSet = false;
                }
                else if (other.transform.GetComponentInParent<IsTargetted>() != null)
                {
                    other.transform.GetComponentInParent<IsTargetted>().isSalvolgaSet = false;
                }

                // Setting hitTarget first makes DeActivate keep the target's isTargetted flag.
                // DeActivate then resets hitTarget for the next flight.
                hitTarget = true;
                DeActivate();

				//turn off the missile
        }

        // Any other trigger contact stops the trail and disables the missile.
        smokeTrail.Stop();
        missileBody.SetActive(false);
        gameObject.SetActive(false);
        
	}

    //deactivates when missile doesnt hit target
    private void DeActivate()
    {
        if(!hitTarget)
        {
            m_CarMissileDetector.TurnOffIsTargetted();
        }
        hitTarget = false;
        gameObject.SetActive(false);
    }

    //this stops/cancels the running Invoke function

    private void OnDisable()
    {
        // Cancels the pending DeActivate so a missile disabled early does not get switched off
        // partway through its next flight.
        CancelInvoke();
    }
}
