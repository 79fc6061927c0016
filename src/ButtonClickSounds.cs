/*
 * Plays one of two assigned click sounds, reached through the static instance that Awake sets.
 */
using UnityEngine;

public class ButtonClickSounds : MonoBehaviour
{
    public static ButtonClickSounds instance;

    [SerializeField]
    AudioSource audioOne;
    [SerializeField]
    AudioSource audioTwo;

    void Awake()
    {
        instance = this;
    }

    public void PlayButtonHeavy()
    {
        audioOne.Play();
    }
    public void PlayButtonLight()
    {
        audioTwo.Play();
    }
}
