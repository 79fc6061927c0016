using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// This class takes care of loading the scene, generating the scenes for the scene loader.
/// </summary>
public class SceneLoader : MonoBehaviour
{
    /// <summary>
    /// Variable for the static property of the SceneLoader class.
    /// </summary>
    static SceneLoader loader;

    /// <summary>
    /// The NUMBER list for all stages
    /// </summary>
    #region Number Lists
    #region SceneNumbersList
    /// <summary>
    /// The full list of race scene numbers.
    /// </summary>  
    public List<int> sceneNumbersList;
    #endregion
    #region NumbersList
    /// <summary>
    /// The Race numbers for stages 1 to 29 (29 is the max no. of stages at the time of coding this).
    /// This is the remaining numbers list.
    /// </summary>
    public List<int> numbersList;
    #endregion

    #region CompList
    /// <summary>
    /// The number list only created for breakpoints purposes.
    /// </summary>
    public List<int> compList;
    #endregion

    #region Temp List
    /// <summary>
    /// The temporary scene list that contains the scenes pulled from the full list.
    /// </summary>
    public List<int> tempList;
    #endregion
    #endregion

    #region Arrays
    #region Scenes Array
    /// <summary>
    /// This array contains the scene numbers that will be loaded in sequential order.
    /// </summary>
    public int[] scenesArray;
    #endregion
    #region BreakPointsArray
    /// <summary>
    /// This array contains the generated breakpoints.
    /// </summary>
    int[] breakPointsArray;
    #endregion
    #endregion

    #region Scene Numbers & Async
    #region Scene Number
    /// <summary>
    /// Last loaded scene
    /// </summary>
    private int currentScene;
    #endregion

    #region Async Operation
    /// <summary>
    /// The async operation, a.k.a AO.
    /// </summary>
    AsyncOperation m_AO;
    #endregion    
    #endregion

    #region Ad Related Variable
    /// <summary>
    /// The career and ad-number loading overloads call this, so it must be assigned before either
    /// runs, or they throw NullReferenceException.
    /// </summary>
    public DefaultAds m_DefAds;
    #endregion

    /// <summary>
    /// Instantiant the variable for scene loader
    /// </summary>
    public static SceneLoader m_Instance
    {
        get
        {
            // Unity's bool check also treats a destroyed loader as absent, so a destroyed instance
            // is looked up again.
            if (!loader)
            {
                // The scene search runs only when no loader is cached. It returns null if no
                // SceneLoader exists in the loaded scenes.
                loader = FindObjectOfType(typeof(SceneLoader)) as SceneLoader;
            }
            return loader;
        }
    }

    void Awake()
    {
        // The most recently awakened SceneLoader replaces any earlier reference. If two exist, the
        // last one to wake is the instance.
        loader = this;
    }

    /// <summary>
    /// Gets a new list of number. So that when scene number is removed, its when a scene is called. 
    /// This is actually the remaining numbers list creation.
    /// </summary>
    public int[] GenerateScenes(int number)
    {
        // The pool is refilled on every call, so each call draws from every scene again. Number
        // must not exceed sceneNumbersList.Count, or the last draws index an empty list and throw
        // ArgumentOutOfRangeException.
        FillNumbersList();
        // tempList is shared with GenerateBreakPoints, so it is cleared first to keep the other
        // method's draws out of this result.
        ClearTempList();

        // to generate the scenes by rolling the numbers, with the count being the no. of completed stages
        for (int i = 1; i <= number; i++)
        {
            int rand;
            // The int overload of Random.Range excludes its maximum, so rand is always a valid
            // index while the list is not empty.
            rand = Random.Range(0, numbersList.Count);
            tempList.Add(numbersList[rand]);
            // Remove deletes the first entry equal to the drawn value, so with distinct scene
            // numbers no scene appears twice in one order. For example, pool {3,5,8} and number 2:
            // index 1 gives 5 and leaves {3,8}, then index 0 gives 3, so the result is {5,3}.
            numbersList.Remove(numbersList[rand]);

        }

        // to set into the array, assuming all those printed are also playable stages. So this is the construction of the scene lists.
        scenesArray = new int[number];
        // A new array is made on every call, so arrays returned earlier are not overwritten. A
        // number of 0 gives an empty array.
        for (int i = 0; i < scenesArray.Length; i++)
        {
            scenesArray[i] = tempList[i];
            
        }

        return scenesArray;

    }

    /// <summary>
    /// Generates one scene from the full scenes list only. This is for the 1 on 1 on 1 races.
    /// </summary>
    public int GenerateOneScene()
    {
        // This draws from the full list, not the remaining pool, so the scene may also appear in
        // an order made by GenerateScenes. An empty list throws.
        int rand;
        rand = Random.Range(0, sceneNumbersList.Count);

        return sceneNumbersList[rand];

    }


    /// <summary>
    /// Desc: to clear the temporary list.
    /// </summary>
    void ClearTempList()
    {
        tempList.Clear();
    }

    /// <summary>
    /// Desc: to refill the numbers list.
    /// </summary>
    void FillNumbersList()
    {
        // Clearing first stops repeated calls from piling up duplicate copies of every scene.
        numbersList.Clear();

        for (int i = 0; i < sceneNumbersList.Count; i++)
        {
            numbersList.Add(sceneNumbersList[i]);
        }

    }

    /// <summary>
    /// Desc: To load the scene acquired.
    /// </summary>
    public void LoadScene(int num)
    {
        // This loads synchronously, with no loading screen, no music stop and no stored scene for
        // RestartScene.
        SceneManager.LoadScene(num);
    }

    /// <summary>
    /// Shows the career ad and the loading screen before the one-second wait, then loads the level
    /// asynchronously.
    /// </summary>
    public IEnumerator LoadSceneInBackGround(int level, bool career )
    {
        // The music stop is started as its own coroutine and is not waited on, so loading carries
        // on while it runs.
        MovementEffects.Timing.RunCoroutine(MusicManager.Instance.StopMusic());

        m_DefAds.ShowCareerAd();

        // This is stored so RestartScene can load the same level again later.
        currentScene = level;
        LoadingScreen.instance.EnableLoadingScreen();

        // The loading screen stays up for at least one second before the async load begins.
        yield return new WaitForSeconds(1);

        m_AO = SceneManager.LoadSceneAsync(currentScene);
        // allowSceneActivation must stay true. With false, progress stops at 0.9 and isDone never
        // turns true, so the loop below would never end.
        m_AO.allowSceneActivation = true;

        while (!m_AO.isDone)
        {
            // Progress runs from 0 to 1, so a slider with the default 0 to 1 range fills directly
            // from it.
            LoadingScreen.instance.m_Slider.value = m_AO.progress;
            yield return null;
        }

    }

    /// <summary>
    /// This matches the career overload, but calls ShowAd instead of ShowCareerAd.
    /// </summary>
    public IEnumerator LoadSceneInBackGround(int level, int showAdNo)
    {
        MovementEffects.Timing.RunCoroutine(MusicManager.Instance.StopMusic());

        m_DefAds.ShowAd();

        currentScene = level;
        LoadingScreen.instance.EnableLoadingScreen();

        yield return new WaitForSeconds(1);

        m_AO = SceneManager.LoadSceneAsync(currentScene);
        m_AO.allowSceneActivation = true;

        while (!m_AO.isDone)
        {
            LoadingScreen.instance.m_Slider.value = m_AO.progress;
            yield return null;
        }

    }

    /// <summary>
    /// This matches the other overloads, but shows no ad.
    /// </summary>
    public IEnumerator LoadSceneInBackGround(int level)
    {
        MovementEffects.Timing.RunCoroutine(MusicManager.Instance.StopMusic());

        currentScene = level;
        LoadingScreen.instance.EnableLoadingScreen();

        yield return new WaitForSeconds(1);

        m_AO = SceneManager.LoadSceneAsync(currentScene);
        m_AO.allowSceneActivation = true;

        while (!m_AO.isDone)
        {
            LoadingScreen.instance.m_Slider.value = m_AO.progress;
            yield return null;
        }

    }

    /// <summary>
    /// Reloads whatever level the last LoadSceneInBackGround stored. If none has run since this
    /// object was created, currentScene is still 0 and build index 0 is loaded. Music is not
    /// stopped and no ad is shown here.
    /// </summary>
    public IEnumerator RestartScene()
    {
        LoadingScreen.instance.EnableLoadingScreen();

        yield return new WaitForSeconds(1);

        m_AO = SceneManager.LoadSceneAsync(currentScene);
        m_AO.allowSceneActivation = true;

        while (!m_AO.isDone)
        {
            LoadingScreen.instance.m_Slider.value = m_AO.progress;
            yield return null;
        }

    }

    /// <summary>
    /// Returns number distinct values from 1 to 8 in random order, for example {6,2,8} for number
    /// 3. Number must be 8 or less, or the draw indexes an empty list and throws.
    /// </summary>
    public int[] GenerateBreakPoints(int number)
    {
        ClearTempList();
        ResetCompList();

        // to generate the breakpoints by rolling the numbers
        for (int i = 0; i < number; i++)
        {
            int rand;
            rand = Random.Range(0, compList.Count);
            tempList.Add(compList[rand]);
            // The values 1 to 8 are distinct, so removing by value takes out exactly the drawn
            // entry and none repeats.
            compList.Remove(compList[rand]);

        }
       
        // to set into the array
        breakPointsArray = new int[number];
        for (int i = 0; i < breakPointsArray.Length; i++)
        {
            breakPointsArray[i] = tempList[i];
          

        }

        return breakPointsArray;

    }

    /// <summary>
    /// Desc: to reset the comp list for breakpoitns.
    /// </summary>
    void ResetCompList()
    {
        // The breakpoint pool is always the eight values 1 to 8, rebuilt in full before each draw.
        compList.Clear();
        compList.Add(1);
        compList.Add(2);
        compList.Add(3);
        compList.Add(4);
        compList.Add(5);
        compList.Add(6);
        compList.Add(7);
        compList.Add(8);

    } 

}
