using UnityEngine;

/// <summary>
/// A car's damage effects and its health grade, which sets its starting health.
/// </summary>
public class HealthEffects : MonoBehaviour
{
	public ParticleSystem explosionParticles;
	public ParticleSystem hitParticles;
	public AudioSource explosionSound;
	public HealthGrades m_HealthGrades;
}
