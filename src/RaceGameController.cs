/*
 * Sets up and runs one race. It spawns the racers at start points, locks them through a timed
 * countdown, then unlocks them and polls race position and lap for the HUD. Init drives the
 * schedule with Invoke delays counted from its start: countdown text at 1 to 4 seconds, race start
 * at 4, weapon countdown from 8 and primary weapons at 13. When the race ends, RaceComplete routes
 * the result to quick-race or career handling, and Next loads the following scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MovementEffects;


public class RaceGameController : MonoBehaviour
{

    public Text lapText, posText, anyText, wrongWay;

    public Transform playerParent;
    public Transform[] startPoints;

    /// <summary>
    /// Set in the constructor rather than Awake, so the most recently constructed controller is the
    /// one held.
    /// </summary>
    [System.NonSerialized]
    public static RaceGameController Instance;

    [System.NonSerialized]
    public GameObject playerGO1;
   /// <summary>
   /// Reused as the loop variable by SetPlayerLocks, so after that loop it holds the last racer's
   /// controller.
   /// </summary>
   CarControllerAid carScript;

    CarControllerAid focusPlayerScript, car2;
    Cam cameraScript;
    List<CarControllerAid> playerList;
    List<Transform> playerTransforms;
    float aSpeed;
    int myPos, theLap;
    bool isAhead;

    int focusPlayerRacePosition;


    /// <summary>
    /// Applied to Time.timeScale when Init runs; 1 is normal speed.
    /// </summary>
    public float gameSpeed = 1f;

    public GameObject[] playerPrefabList;

    /*************AI Stuff************/
    public WaypointController waypointConForAI1, waypointConForAI2;
    WaypointController currentWaypointCon;


    public RaceGameController()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
            Everyplay.Initialize();
            Init();
    }

    public void Init()
    {
        GameController.instance.gameRunning = true;
        Everyplay.StartRecording();
        RaceUI.Instance.EnableDisable(1);
        Time.timeScale = gameSpeed;

        cameraScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Cam>();

        GlobalRaceManger.Instance.InitNewRace(GameController.instance.totalLaps);

        //Player Spawn
        Vector3 [] aPositions = new Vector3[GameController.instance.noOfRacers];
        Quaternion [] aRotation = new Quaternion[GameController.instance.noOfRacers];

        // startPoints must hold at least noOfRacers entries, because racer i starts at
        // startPoints[i].
        for (int i = 0; i < GameController.instance.noOfRacers; i++)
        {
            aPositions[i] = startPoints[i].position;
            aRotation[i] = startPoints[i].rotation;
        }
        
        playerPrefabList = new GameObject[GameController.instance.cars.Length];

        for (int i = 0; i < GameController.instance.cars.Length; i++)
        {
            playerPrefabList[i] = GameController.instance.cars[i];
        }

        SpawnController.Instance.SetUpPlayers(playerPrefabList, aPositions,aRotation,playerParent,GameController.instance.noOfRacers);

        playerTransforms = new List<Transform>();
        playerTransforms = SpawnController.Instance.GetAllSpawnedPlayers();

        playerList = new List<CarControllerAid>();

        currentWaypointCon = waypointConForAI1;

        // Racers alternate between the two waypoint controllers because ChangeWayPointController
        // flips after each assignment. Racer 0 gets waypointConForAI1, racer 1 gets
        // waypointConForAI2, and racer 2 gets the first again.
        for (int i = 0; i < GameController.instance.noOfRacers; i++)
        {
            Transform car = playerTransforms[i];
            CarControllerAid carControllerScript = car.GetComponent<CarControllerAid>();
            playerList.Add(carControllerScript);

            // The AI component and the car controller receive the same waypoint controller, with
            // the car's Init run between the two calls.
            carControllerScript.GetComponent<BaseAIController>().SetWayController(currentWaypointCon);

            carControllerScript.Init();

            carControllerScript.SetWayController(currentWaypointCon);
            ChangeWayPointController();

        }

        // Racer 0 is the focus car: it gets ID 0 and becomes the camera target.
        playerGO1 = SpawnController.Instance.GetPlayerGO(0);

        focusPlayerScript = playerGO1.GetComponent<CarControllerAid>();
        focusPlayerScript.SetID(0);

        focusPlayerScript = carScript;

        cameraScript.SetTarget(playerGO1.transform);


        UpdateLapCounter(1);
        SetPlayerLocks(true);
        // StartRace at 4 seconds lines up with HideCount at 4, after the 3, 2 and 1 texts at 1, 2
        // and 3 seconds.
        Invoke("StartRace", 4f);

        // Positions and laps refresh every 0.5 seconds from 0.5 seconds in, including during the
        // countdown.
        InvokeRepeating("UpdatePositions", 0.5f, 0.5f);

        HideCount();
        anyText.enabled = true;

        Invoke("ShowCount3", 1f);
        Invoke("ShowCount2", 2f);
        Invoke("ShowCount1", 3f);

        Invoke("HideCount", 4f);
        Invoke ("EnablePrimaryWeapons",13f);
        // The weapon countdown shows 5 down to 1 in one-second steps from 8 seconds, so "Weapons
        // Activated" appears at 13, when EnablePrimaryWeapons fires.
        Invoke("StartWeaponCountdown", 8f);
    
        //Advantage 
            GameController.instance.TriggerAdvantages();
    }

    void StartRace()
    {
        SetPlayerLocks(false);
        GlobalRaceManger.Instance.StartRace();
    }

    void SetPlayerLocks(bool aState)
    {
        for (int i = 0; i < GameController.instance.noOfRacers; i++)
        {
            carScript = playerList[i];
            carScript.SetLock(aState);
        }
    }

    void UpdatePositions()
    {
        // Asks the race manager for racer 1 and shows laps done plus one as the current lap.
        focusPlayerRacePosition = GlobalRaceManger.Instance.GetPosition(1);

        theLap = GlobalRaceManger.Instance.GetLapsDone(1) + 1;
        UpdateRacePositionText();
        UpdateLapCounter(theLap);
    }

    /// <summary>
    /// Clamps to totalLaps, so with totalLaps 3 a finished racer shows 3/3 rather than 4/3.
    /// </summary>
    void UpdateLapCounter(int theLap)
    {
        if (theLap > GameController.instance.totalLaps)
        {
            theLap = GameController.instance.totalLaps;
        }
        lapText.text = theLap.ToString() + "/" + GameController.instance.totalLaps.ToString();
    }

    void UpdateRacePositionText()
    {
        posText.text = focusPlayerRacePosition.ToString() + "/" + GameController.instance.noOfRacers.ToString();
    }

    bool oldIsWrongWay;
    /// <summary>
    /// Clears gameRunning before the final position goes to results, then plays the race's
    /// recording.
    /// </summary>
    public void RaceComplete(int finalPosition)
    {
        GameController.instance.gameRunning = false;
        Timing.RunCoroutine(MusicManager.Instance.PlayMusic());
        GenerateRaceResults(finalPosition);
        Everyplay.SetMetadata("Position", finalPosition);
        Everyplay.PlayLastRecording();
    }

    void ShowCount1()
    {
        anyText.text = "1";
    }

    void ShowCount2()
    {
        anyText.text = "2";
    }

    void ShowCount3()
    {
        anyText.text = "3";
    }

    void HideCount()
    {
        anyText.text = " ";
    }


    //for the text fadeout
    public void ShowLevelMessage(Text anyText, string message)
    {
        anyText.text = message;

        // Restores full alpha in the text color, then CrossFadeAlpha fades the text out over one
        // second. The false argument means Time.timeScale affects the fade.
        Color color = anyText.color;
        color.a = 1;
        anyText.color = color;
        anyText.enabled = true;
        anyText.CrossFadeAlpha(0, 1f, false);
    }

    /// <summary>
    /// Updates the text only when isWrongWay differs from the last value. oldIsWrongWay starts
    /// false, so a first call with false does nothing.
    /// </summary>
    public void UpdateWrongWay(bool isWrongWay)
    {
        if (isWrongWay == oldIsWrongWay)
        {
            return;
        }

        if (isWrongWay)
        {
            wrongWay.text = "Wrong Way";
        }
        else
        {
            wrongWay.text = " ";
        }

        oldIsWrongWay = isWrongWay;
    }

    private void ChangeWayPointController()
    {
        if (currentWaypointCon == waypointConForAI1)
        {
            currentWaypointCon = waypointConForAI2;
        }
        else
        {
            currentWaypointCon = waypointConForAI1;
        }
    }

    private void EnablePrimaryWeapons()
    {
        EventManager.TriggerEvent(EventTypes.EventType.BaseWeaponBtnOn);
    }


    private void StartWeaponCountdown()
    {
        Timing.RunCoroutine(StartCountdown());
    }

  

    void GenerateRaceResults(int pos)
    {
        // Quick races go to QuickRace results. Career races update advantages, then either finish
        // a one-on-one request after clearing isReqOOO, or trigger the day cycle and generate
        // career results.
        if (GameController.instance.m_GameState == GameStates.GameState.QuickRace)
        {
            QuickRace.m_Instance.GenerateResults(pos);
            RaceAdvantage.instance.UpdateQuickRaceState();
        }
        else //If Career State
        {
            RaceAdvantage.instance.UpdateState();

            if (GameController.instance.isReqOOO) //If request OOO come from Rivalry
            {
                GameController.instance.isReqOOO = false;
                Timing.RunCoroutine(CareerManager.m_Instance.ReqOneOnOneResults(pos));
            }
            else
            {
                EventManager.TriggerEvent(EventTypes.EventType.TriggerDayCycle);
                CareerManager.m_Instance.GenerateResults(pos);
            }

        }
    }

    /// <summary>
    /// Quick races reset the cars and load scene 1; career races load the SOS scene with the career
    /// flag set.
    /// </summary>
    public void Next()
    {
        if (GameController.instance.m_GameState == GameStates.GameState.QuickRace)
        {
            GameController.instance.ResetCars();
            StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround(1));
        }
        else //Career State
        {
            if (GameController.instance.isReqOOO)
            {
                StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround((int)SceneIndex.SOSScene, true));
            }
            else
            {
                StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround((int)SceneIndex.SOSScene, true));
            }
        }

    }

    IEnumerator<float> LoadScene(float wait, int scene)
    {
        yield return Timing.WaitForSeconds(wait);
        GameController.instance.ResetCars();
        StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround(scene));
    }

    IEnumerator<float> LoadScene(float wait, int scene, bool career)
    {
        yield return Timing.WaitForSeconds(wait);
        StartCoroutine(SceneLoader.m_Instance.LoadSceneInBackGround(scene, career));
    }

    IEnumerator<float>   StartCountdown()
    {
        RaceUI.Instance.ShowLevelMessage(5.ToString());
        yield return Timing.WaitForSeconds(1.0f);
        RaceUI.Instance.ShowLevelMessage(4.ToString());
        yield return Timing.WaitForSeconds(1.0f);
        RaceUI.Instance.ShowLevelMessage(3.ToString());
        yield return Timing.WaitForSeconds(1.0f);
        RaceUI.Instance.ShowLevelMessage(2.ToString());
        yield return Timing.WaitForSeconds(1.0f);
        RaceUI.Instance.ShowLevelMessage(1.ToString());
        yield return Timing.WaitForSeconds(1.0f);
        RaceUI.Instance.ShowLevelMessage("Weapons Activated");
    }
}
