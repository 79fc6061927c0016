/*
 * Shows the loading image and slider on request. Other scripts reach it through the static
 * instance that Awake sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{

    public static LoadingScreen instance;
    public GameObject loadingImage;
    public GameObject loadingSlider;


    public Slider m_Slider;

    void Awake()
    {
        instance = this;
    }

    public void EnableLoadingScreen()
    {
        loadingImage.SetActive(true);
        loadingSlider.SetActive(true);
    }   

}
