/*
 * On disable, and only in the Career state, tells CarSelectionScreen to refresh the car in use.
 */
using UnityEngine;

public class UpgradeCarInUse : MonoBehaviour
{
    private void OnDisable()
    {
        if (GameController.instance.m_GameState == GameStates.GameState.Career)
        {
            CarSelectionScreen.m_Instance.UpdateCarInUse();
        }
    }
}
