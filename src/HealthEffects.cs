using UnityEngine;

public class HealthEffects : MonoBehaviour
{
	public ParticleSystem explosionParticles;
	public ParticleSystem hitParticles;
	public AudioSource explosionSound;
	public HealthGrades m_HealthGrades;
}
