/*
 * Runs the paid one-on-one challenge races against Predator and Chaos through a single panel.
 * RequestPredator and RequestChaos fill in the header and message, then show either the pay
 * buttons or only the close button. Chaos is offered only when the Predator achievement is
 * complete and PlayerIDF returns 15. Pay depends on the fee and opponentNo left by the last
 * request that offered payment. The race methods take the fee, set the opponent and a two-racer,
 * two-lap race on GameController, mark cars[0] as the player and load a generated scene in the
 * background.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuperOneOnOne : MonoBehaviour {

    [SerializeField]
    private GameObject superPanel;
    [SerializeField]
    private GameObject payButtons;
    [SerializeField]
    private GameObject closeButton;
    [SerializeField]
    private Text headerText;
    [SerializeField]
    private Text messageText;
    /// <summary>
    /// Stays zero until a request that offers payment sets it.
    /// </summary>
    private int fee;
    
    /// <summary>
    /// Pay treats any value other than 1 as Chaos.
    /// </summary>
    [SerializeField]
    private int opponentNo; //1-predator 2-chaos
    private int predatorFee = 30;
    private int chaosFee = 50;

    public void RequestPredator() {

        fee = predatorFee;
        opponentNo = 1;
        headerText.text = "Predator";
        messageText.text = "The challenge is on....All you need do, is pay the entry money and go do some damage.\n";
        messageText.text += "Entry Money: " + fee + " gold bars";
        EnablePanel();
        EnablePayButtons();

    }
    public void RequestChaos() {

        // The achievement check runs before the car check, so a player without the Predator
        // achievement always gets that refusal first.
        if (!SaveLoad.Instance.AchievementsCompleted((int)EAchievements.Predator)) {
            headerText.text = "Chaos";
            messageText.text = "You need to beat Predator first before you can come face me";
            EnablePanel();
            EnableCloseButton();
        }
        else {
            // Only a PlayerIDF value of 15 unlocks the Chaos fee. Every other value gets a refusal
            // with only the close button.
            if (GameController.instance.PlayerIDF() != 15) { 
                headerText.text = "Chaos";
                messageText.text = "The only car that has earned the challenge to face me is Predator. Go get pradator and the race is on.";
                EnablePanel();
                EnableCloseButton();
            }
            else {
                fee = chaosFee;
                opponentNo = 2;
                headerText.text = "Chaos";
                messageText.text = "The challenge is on....All you need do, is pay the entry money and go do some damage.\n";
                messageText.text += "Entry Money: " + fee + " gold bars";
                EnablePanel();
                EnablePayButtons();
            }
        }

    }

    /// <summary>
    /// The refusal branches never show the pay buttons and do not change fee or opponentNo.
    /// </summary>
    public void Pay() {
        if (opponentNo == 1)
            ToRacePredator();
        else
            ToRaceChaos();
    }

    private void ToRacePredator() {

        // The comparison is inclusive, so a player with exactly 30 bars can enter against Predator
        // and is left with 0.
        if (PlayerData.Instance.GoldBarWorth() >= fee) {
            PlayerData.Instance.TakeFromGoldBar(fee);
            // The opponent is assigned before AddOneOnOneCars is called.
            CarsHolder.Instance.playerOpponent = CarsHolder.Instance.predator;
            CarsHolder.Instance.AddOneOnOneCars();
            GameController.instance.isReqOOO = true;
            GameController.instance.SetTakingOnPredator(true);
            GameController.instance.noOfRacers = 2;
            GameController.instance.totalLaps = 2;

            // The scene number is chosen first, and cars[0] is marked as the player before the
            // background load starts.
            int sceneNumb = SceneLoader.m_Instance.GenerateOneScene();

            superPanel.SetActive(false);
            PlayerHandle playerHandle = GameController.instance.cars[0].GetComponent<PlayerHandle>();
            playerHandle.SetPlayer(true);
            StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround(sceneNumb));

        }
        else {
            // On failure the panel stays open, and the pay buttons are swapped for the close
            // button.
            messageText.text = "You do not have enough gold bars to pay for the entry fee required";
            EnableCloseButton();
        }

    }

    /// <summary>
    /// Same steps as ToRacePredator, except for the opponent car and the GameController flag it
    /// sets.
    /// </summary>
    private void ToRaceChaos() {

        if (PlayerData.Instance.GoldBarWorth() >= fee) {
            PlayerData.Instance.TakeFromGoldBar(fee);
            CarsHolder.Instance.playerOpponent = CarsHolder.Instance.chaos;
            CarsHolder.Instance.AddOneOnOneCars();
            GameController.instance.isReqOOO = true;
            GameController.instance.SetTakingOnChaos (true);
            GameController.instance.noOfRacers = 2;
            GameController.instance.totalLaps = 2;

            int sceneNumb = SceneLoader.m_Instance.GenerateOneScene();

            superPanel.SetActive(false);
            PlayerHandle playerHandle = GameController.instance.cars[0].GetComponent<PlayerHandle>();
            playerHandle.SetPlayer(true);
            StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround(sceneNumb));

        }
        else {
            messageText.text = "You do not have enough gold bars to pay for the entry fee required";
            EnableCloseButton();
        }

    }

    /// <summary>
    /// Only hides the panel. The fee and opponentNo stay as they were.
    /// </summary>
    public void Decline() {
        superPanel.SetActive(false);
    }

    /// <summary>
    /// The pay buttons and the close button are never shown together.
    /// </summary>
    private void EnablePayButtons() {
        payButtons.SetActive(true);
        closeButton.SetActive(false);
    }

    private void EnableCloseButton() {
        payButtons.SetActive(false);
        closeButton.SetActive(true);
    }

    private void EnablePanel() {
        superPanel.SetActive(true);
    }

}
