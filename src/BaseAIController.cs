/*
 * Drives a car under AI control in one of two ways. It either moves its transform directly along a
 * waypoint path, or it produces steering and throttle values (horz, vert) that another component
 * reads through GetHorizontal and GetVertical. Update calls UpdateAI each frame only while
 * AIcontrolled is set. UpdateAI zeroes horz and vert, advances the current waypoint through
 * UpdateWaypoints, then acts by currentAIState. A path is given through SetWayController; until
 * then UpdateWaypoints returns at once. Trigger contacts on layer 13 set a brake flag from the
 * car's speed, and staying on layer 14 long enough asks CarControllerAid to respawn.
 */
using System;
using UnityEngine;

public class BaseAIController : MonoBehaviour
{
	[NonSerialized]
	public Vector3 moveDirection;
	public float wallAvoidDistance = 40f;
	public float modelRotateSpeed = 15f;
	/// <summary>
	/// Limit in degrees on the bearing used by TurnTorwardTarget, applied before it is scaled by
	/// modelRotateSpeed.
	/// </summary>
	public float followTargetMaxTurnAngle = 20f;
	public float minChaseDistance = 2f;
	public float maxChaseDistance = 10f;
	public float visionHeightOffset = 1f;
	private CarEngine m_CarEng;
	private CarControllerAid m_CarConAid;
	private Transform proxyTarget;
	private Vector3 relativeTarget;
	private float targetAngle;
	private RaycastHit hit;
	private Transform tempTransform;
	private Vector3 tempVecDir;
	public Transform followTarget;
	public AIStates.AIState currentAIState;
	public WaypointController myWayControl;
	public int curWaypointNum;
	[NonSerialized]
	public Transform currentWaypointTransform;
	public float horz;
	public float vert;
	public float brake;
	private int totalWaypoints;
	/// <summary>
	/// Horizontal radius within which the current waypoint counts as reached. It is also drawn as a
	/// gizmo sphere.
	/// </summary>
	public float waypointDistance = 5f;
	private Vector3 nodePosition;
	private Vector3 myPosition;
	private Vector3 diff;
	private float currentWayDist;
	[NonSerialized]
	public bool reachedLastWaypoint;
	public bool isStationary;
	public float moveSpeed = 30f;
	public float pathSmoothing = 2f;
	private Vector3 moveVec;
	private Vector3 targetMoveVec;
	private float distanceToChaseTarget;
	/// <summary>
	/// Speed above which touching a layer-13 trigger sets applyBrake. It is compared with
	/// CarEngine.speed.
	/// </summary>
	public float brakeSpeedLevel;
	private bool applyBrake;
	public bool shouldReversePathFollowing;
	public bool loopPath;
	public bool faceWaypoints;
	public bool startAtFirstWaypoint;
	[NonSerialized]
	public bool isRespawning;
	[NonSerialized]
	public Vector3 relativeWaypointPosition;
	public bool AIcontrolled;
	public bool applyForce;
	public float timer;
	/// <summary>
	/// Seconds spent inside a layer-14 trigger before Respawn is called. timer is cleared only in
	/// OnTriggerExit.
	/// </summary>
	public float timerLimit = 3f;
	private Transform myTransform;
	private bool didInit;
	
	public void Start()
	{
		this.Init();
	}

	public virtual void Init()
	{
		this.m_CarEng = base.GetComponent<CarEngine>();
		this.m_CarConAid = base.GetComponent<CarControllerAid>();
		this.myTransform = base.transform;
		this.didInit = true;
	}

	public void SetAIControl(bool state)
	{
		this.AIcontrolled = state;
	}

	public void SetWallAvoidDistance(float aNum)
	{
		this.wallAvoidDistance = aNum;
	}
	
	public void SetWaypointDistance(float aNum)
	{
		this.waypointDistance = aNum;
	}
	
	public void SetMoveSpeed(float aNum)
	{
		this.moveSpeed = aNum;
	}
	
	public void SetPathSmoothing(float aNum)
	{
		this.pathSmoothing = aNum;
	}

	public virtual void SetAIState(AIStates.AIState newState)
	{
		this.currentAIState = newState;
	}

	public virtual void Update()
	{
		// Makes sure the cached components and transform exist before UpdateAI uses them.
		if (!this.didInit)
		{
			this.Init();
		}
		if (!this.AIcontrolled)
		{
			return;
		}
		this.UpdateAI();
	}
	
	public virtual void UpdateAI()
	{
		// Both outputs restart at zero each frame, so a state that sets nothing leaves the car
		// with no input.
		this.horz = 0f;
		this.vert = 0f;
		switch (this.currentAIState)
		{
		case AIStates.AIState.translate_along_waypoint_path:
			if (!this.didInit && !this.reachedLastWaypoint)
			{
				return;
			}
			this.UpdateWaypoints();
			if (!this.isStationary)
			{
				// moveVec eases toward the unit vector to the waypoint at rate pathSmoothing per
				// second. With pathSmoothing 2 at 60 fps, it closes about 3% of the gap each
				// frame.
				this.targetMoveVec = Vector3.Normalize(this.currentWaypointTransform.position - this.myTransform.position);
				this.moveVec = Vector3.Lerp(this.moveVec, this.targetMoveVec, Time.deltaTime * this.pathSmoothing);
				// Position is changed directly in world space. MoveForward only sets vert for
				// anything reading GetVertical.
				this.myTransform.Translate(this.moveVec * this.moveSpeed * Time.deltaTime, Space.World);
				this.MoveForward();
				if (this.faceWaypoints)
				{
					this.TurnTorwardTarget(this.currentWaypointTransform);
				}
			}
			break;
		case AIStates.AIState.steer_to_waypoint:
			if (!this.didInit && !this.reachedLastWaypoint)
			{
				return;
			}
			this.UpdateWaypoints();
			if (this.currentWaypointTransform == null)
			{
				return;
			}
			// Waypoint in the car's local space: x is sideways and z is ahead.
			this.relativeWaypointPosition = base.transform.InverseTransformPoint(this.currentWaypointTransform.position);
			// horz is the sideways offset divided by the distance. For a waypoint at local (1, 0,
			// 2), the distance is about 2.236, so horz is about 0.447 (to the right).
			this.horz = this.relativeWaypointPosition.x / this.relativeWaypointPosition.magnitude;
			if (this.applyBrake)
			{
				this.vert = -0.1f;
			}
			else if (Mathf.Abs(this.horz) < 0.5f)
			{
				// Throttle falls as the bearing widens. For the same (1, 0, 2) point, vert is
				// 0.894 minus 0.447, or about 0.447.
				this.vert = this.relativeWaypointPosition.z / this.relativeWaypointPosition.magnitude - Mathf.Abs(this.horz);
			}
			else
			{
				// At a bearing of 0.5 or more, the car steers with no throttle.
				this.NoMove();
			}
			// applyForce overrides every branch above, braking included, with full throttle.
			if (this.applyForce)
			{
				this.vert = 1f;
			}
			break;
		default:
			break;
		}
	}

	public virtual void TurnLeft()
	{
		this.horz = -1f;
	}

	public virtual void TurnRight()
	{
		this.horz = 1f;
	}

	public virtual void MoveForward()
	{
		this.vert = 1f;
	}

	public virtual void MoveBack()
	{
		this.vert = -1f;
	}

	public virtual void NoMove()
	{
		this.vert = 0f;
	}

	public void TurnTorwardTarget(Transform aTarget)
	{
		if (aTarget == null)
		{
			return;
		}
		this.relativeTarget = this.myTransform.InverseTransformPoint(aTarget.position);
		// Atan2(x, z) gives the bearing from local forward. It is clamped to plus or minus
		// followTargetMaxTurnAngle, then turned by angle times modelRotateSpeed per second. With
		// the defaults 20 and 15, the fastest turn is 300 degrees per second.
		this.targetAngle = Mathf.Atan2(this.relativeTarget.x, this.relativeTarget.z);
		this.targetAngle *= Mathf.Rad2Deg;
		this.targetAngle = Mathf.Clamp(this.targetAngle, -this.followTargetMaxTurnAngle, this.followTargetMaxTurnAngle);
		this.myTransform.Rotate(0f, this.targetAngle * this.modelRotateSpeed * Time.deltaTime, 0f);
	}
	
	public void SetWayController(WaypointController aControl)
	{
		this.myWayControl = aControl;
		aControl = null;
		this.totalWaypoints = this.myWayControl.GetTotal();
		// Reverse following starts at the last waypoint; otherwise the first.
		if (this.shouldReversePathFollowing)
		{
			this.curWaypointNum = this.totalWaypoints - 1;
		}
		else
		{
			this.curWaypointNum = 0;
		}
		// Init runs here so myTransform is set before the teleport below, even if Start has not
		// run yet.
		this.Init();
		this.currentWaypointTransform = this.myWayControl.GetWaypoint(this.curWaypointNum);
		if (this.startAtFirstWaypoint)
		{
			this.myTransform.position = this.currentWaypointTransform.position;
		}
	}
	
	public void SetReversePath(bool shouldRev)
	{
		this.shouldReversePathFollowing = shouldRev;
	}
	
	public void SetSpeed(float aSpeed)
	{
		this.moveSpeed = aSpeed;
	}
	
	public void SetPathSmoothingRate(float aRate)
	{
		this.pathSmoothing = aRate;
	}

	public void SetRotateSpeed(float aRate)
	{
		this.modelRotateSpeed = aRate;
	}

	private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(base.transform.position, this.waypointDistance);
    }

	private void UpdateWaypoints()
	{
		if ((this.myWayControl == null))
		{
			return;
		}
		// After a non-looping path has ended, the next call restarts from index 0.
		if (this.reachedLastWaypoint)
		{
			this.curWaypointNum = 0;
			this.reachedLastWaypoint = false;
		}
		// A zero total is re-read from the controller and the frame is skipped, so a path that
		// reported no waypoints is queried again each call.
		if (this.totalWaypoints == 0)
		{
			this.totalWaypoints = this.myWayControl.GetTotal();
			return;
		}
		if (this.currentWaypointTransform == null)
		{
			this.currentWaypointTransform = this.myWayControl.GetWaypoint(this.curWaypointNum);
		}
		// Distance ignores height, so a waypoint above or below the car can still be reached.
		this.myPosition = this.myTransform.position;
		this.myPosition.y = 0f;
		this.nodePosition = this.currentWaypointTransform.position;
		this.nodePosition.y = 0f;
		this.currentWayDist = Vector3.Distance(this.nodePosition, this.myPosition);
		if (this.currentWayDist < this.waypointDistance)
		{
			if (this.shouldReversePathFollowing)
			{
				this.curWaypointNum--;
				// In reverse, stepping past index 0 ends the path. With loopPath the index is set
				// to totalWaypoints, and the current transform is kept, so the next decrement
				// lands on the last waypoint.
				if (this.curWaypointNum < 0)
				{
					this.curWaypointNum = 0;
					this.reachedLastWaypoint = true;
					if (this.loopPath)
					{
						this.curWaypointNum = this.totalWaypoints;
						this.reachedLastWaypoint = false;
					}
					return;
				}
			}
			else
			{
				this.curWaypointNum++;
				// For example, with 5 waypoints, reaching index 4 moves the count to 5 and ends
				// the path. When looping, it wraps to 0 and fetches that waypoint at once.
				if (this.curWaypointNum >= this.totalWaypoints)
				{
					this.reachedLastWaypoint = true;
					if (this.loopPath)
					{
						this.curWaypointNum = 0;
						this.reachedLastWaypoint = false;
						this.currentWaypointTransform = this.myWayControl.GetWaypoint(this.curWaypointNum);
					}
					return;
				}
			}
			this.currentWaypointTransform = this.myWayControl.GetWaypoint(this.curWaypointNum);
		}
	}
	
	public Transform GetWaypointTransform()
	{
		return this.currentWaypointTransform;
	}

	public Transform GetRespawnTransform()
	{
		// Steps back one waypoint, never below 0, and makes it current. Repeated calls keep moving
		// the target further back.
		if (this.curWaypointNum > 0)
		{
			this.curWaypointNum--;
		}
		this.currentWaypointTransform = this.myWayControl.GetWaypoint(this.curWaypointNum);
		return this.currentWaypointTransform;
	}

	public float GetHorizontal()
	{
		return this.horz;
	}
	
	public float GetVertical()
	{
		return this.vert;
	}
	
	public float GetBrake()
	{
		return this.brake;
	}

	public void SetApplyForce(bool value)
	{
		applyForce = value;
	}

	private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.layer == 13)
        {
			// Re-evaluated on every stay callback, so the brake releases once speed falls to
			// brakeSpeedLevel.
			if (this.m_CarEng.speed > this.brakeSpeedLevel)
			{
				this.applyBrake = true;
			}
			else
			{
				this.applyBrake = false;
			}
        }
		if (other.gameObject.layer == 14)
		{
			// Time accumulates while inside the trigger. Because the timer is not cleared here,
			// every stay callback past timerLimit calls Respawn until the car exits.
			this.timer = this.timer + Time.deltaTime;
			if (this.timer >= this.timerLimit)
			{
				this.m_CarConAid.Respawn();
			}
		}
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == 13)
        {
			this.applyBrake = false;
        }
		if (other.gameObject.layer == 14)
		{
			this.timer = 0f;
		}
    }
}
