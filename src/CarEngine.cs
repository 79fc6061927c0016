using UnityEngine;

/// <summary>
/// Drives one car from accel, brake and steer (each -1..1 or 0..1) within the torque, brake torque,
/// top speed and steering angles that CarSpecs holds. speed is in km/h. Move runs on the physics
/// step and sets the Rigidbody's velocity along the car's forward; a disabled engine (a locked car)
/// does not move it.
/// </summary>
public class CarEngine : MonoBehaviour
{
	public float speed;

	// Torque to km/h gained per second: 2500 torque gains 25 km/h a second.
	private const float torqueToAcceleration = 0.01f;
	// km/h lost per second with neither throttle nor brake.
	private const float rollingDrag = 5f;
	// Metres between the axles: a car turns on a circle of wheelBase / tan(steer angle).
	private const float wheelBase = 2.5f;

	private CarSpecs m_Specs;
	private Rigidbody m_RBody;

	private float accelInput;
	private float brakeInput;
	private float steerInput;
	private float steerAngle;

	void Awake()
	{
		m_Specs = GetComponent<CarSpecs>();
		m_RBody = GetComponent<Rigidbody>();
	}

	public void Move()
	{
		if (!enabled)
		{
			m_RBody.velocity = Vector3.zero;
			return;
		}

		float dt = Time.deltaTime;

		// Negative throttle brakes as the brake does.
		float braking = brakeInput + Mathf.Max(-accelInput, 0f);
		if (accelInput > 0f)
			speed += m_Specs.engineTorque * torqueToAcceleration * accelInput * dt;
		if (braking > 0f)
			speed -= m_Specs.brakeTorque * torqueToAcceleration * braking * dt;
		if (accelInput <= 0f && braking <= 0f)
			speed -= rollingDrag * dt;
		speed = Mathf.Clamp(speed, 0f, m_Specs.topspeed);

		float metresPerSecond = speed / 3.6f;
		float turnRate = metresPerSecond / wheelBase * (float)System.Math.Tan(steerInput * steerAngle * Mathf.Deg2Rad);
		transform.Rotate(0f, turnRate * Mathf.Rad2Deg * dt, 0f);

		m_RBody.velocity = transform.forward * metresPerSecond;
	}

	public void MobileControl(float accel, float brake, float steer)
	{
		accelInput = Mathf.Clamp(accel, -1f, 1f);
		brakeInput = Mathf.Clamp01(brake);
		steerInput = Mathf.Clamp(steer, -1f, 1f);
	}

	/// <summary>
	/// Per frame: the steering angle for the speed (the high-speed angle from
	/// highSpeedSteerAngleAtSpeed up), and the speed kept under the top speed.
	/// </summary>
	public void AllChecks()
	{
		if (speed >= m_Specs.highSpeedSteerAngleAtSpeed)
			steerAngle = m_Specs.highSpeedSteerAngle;
		else
			steerAngle = m_Specs.maxSteerAngle;

		speed = Mathf.Min(speed, m_Specs.topspeed);
	}
}
