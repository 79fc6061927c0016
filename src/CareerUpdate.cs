/*
 * Sets up the career screen each time it becomes active. It starts the theme music and a delayed
 * update coroutine, then shows or hides the rate, Predator and Chaos panels based on the
 * competition number and saved achievements. When GameController reports that a game is starting,
 * a finished championship moves the career to its next state and opens the sponsors screen.
 * DoUpdate waits half a second, applies or discards a pending game-state update, waits another
 * half second and then saves, so the save runs about one second after enabling.
 */
using System.Collections.Generic;
using UnityEngine;

public class CareerUpdate : MonoBehaviour {

    private void OnEnable() {
        //load and play theme music
        MovementEffects.Timing.RunCoroutine(MusicManager.Instance.PlayMusic());

        MovementEffects.Timing.RunCoroutine(DoUpdate());

        // The rate panel appears only at competition 4, and only while the player has not rated
        // the game.
        if (CareerManager.m_Instance.competitionNo == 4 && !GameController.instance.rated) {
            CareerControl.instance.ShowRatePanel();
        }

        // Each special panel has an explicit hide branch, so a panel left visible from an earlier
        // enable is cleared when its condition no longer holds.
        if (CareerManager.m_Instance.competitionNo == 5 && !SaveLoad.Instance.AchievementsCompleted((int)EAchievements.Predator))
            CareerControl.instance.ShowPredatorPanel();
        else
            CareerControl.instance.HidePredatorPanel();

        if (CareerManager.m_Instance.competitionNo == 6 && !SaveLoad.Instance.AchievementsCompleted((int)EAchievements.Chaos))
            CareerControl.instance.ShowChaosPanel();
        else
            CareerControl.instance.HideChaosPanel();

        if (!GameController.instance.NotStartingGame()) {
            if (CareerManager.m_Instance.currentChampCompleted) {
                // Only competitions 1 to 5 have a matching state. Any other number, such as 6,
                // skips SetState but still goes on to the sponsors screen.
                switch (CareerManager.m_Instance.competitionNo) {
                    case 1:
                        if (CareerManager.m_Instance.CompletedC1) {
                            CareerManager.m_Instance.SetState(CareerManager.m_Instance.m_C1);
                        }
                        break;
                    case 2:
                        if (CareerManager.m_Instance.CompletedC2) {
                            CareerManager.m_Instance.SetState(CareerManager.m_Instance.m_C2);
                        }
                        break;
                    case 3:
                        if (CareerManager.m_Instance.CompletedC3) {
                            CareerManager.m_Instance.SetState(CareerManager.m_Instance.m_C3);
                        }
                        break;
                    case 4:
                        if (CareerManager.m_Instance.CompletedC4) {
                            CareerManager.m_Instance.SetState(CareerManager.m_Instance.m_C4);
                        }
                        break;
                    case 5:
                        if (CareerManager.m_Instance.CompletedC5) {
                            CareerManager.m_Instance.SetState(CareerManager.m_Instance.m_C5);
                        }
                        break;
                }
                CareerControl.instance.ToSponsors();
            }

            // Setting this flag makes later enables skip the whole block while it stays true.
            GameController.instance.SetNotStartingGame(true);
        }
    }

    IEnumerator<float> DoUpdate() {
        yield return MovementEffects.Timing.WaitForSeconds(0.5f);
      
        // When an update is pending and the player did not quit, the update is applied and the
        // pending flag is cleared. When the player did quit, only the quit flag is cleared and the
        // pending update stays set.
        if (GameController.instance.ShouldUpdate() && !GameController.instance.Quit()) {
            GameController.instance.UpdateState();
            GameController.instance.SetShouldUpdate(false);
        }
        else if (GameController.instance.ShouldUpdate() && GameController.instance.Quit()) {
            GameController.instance.SetQuit(false);
        }

       

        yield return MovementEffects.Timing.WaitForSeconds(0.5f);

        // The save runs after the update step, so it stores any state that UpdateState changed.
        SaveLoad.Instance.Save();
    }
}
