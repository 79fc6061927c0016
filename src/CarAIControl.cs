/*
 * Each frame, while canControl is set, reads steer, throttle and brake from the BaseAIController
 * and passes them to CarEngine. The engine's checks run every frame regardless, and the car moves
 * in physics steps.
 */
using UnityEngine;

public class CarAIControl : MonoBehaviour 
{
	private CarEngine 		engine;
	private BaseAIController m_BaseAI;

	public float			steer;
	public float			accel; 
	public float			brake;
	public bool				canControl;

	private void Start()
	{
		engine 						=	GetComponent<CarEngine>();		
		m_BaseAI 					=	GetComponent<BaseAIController>();
	}
	

	private void Update()
	{
		if(canControl)
		{
			steer 					= 	m_BaseAI.GetHorizontal();
			accel					= 	m_BaseAI.GetVertical();
			brake					= 	m_BaseAI.GetBrake();
						
			engine.MobileControl(accel, brake, steer); //accel - brake

		}
		engine.AllChecks();
	}

	private void FixedUpdate()
	{
		engine.Move();
	}
}
