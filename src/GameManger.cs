/*
 * Sets up the current level when the scene starts, and reacts when this object touches a finish
 * object. Start reads the saved "Level" integer from PlayerPrefs and spawns shared props from
 * Resources. For levels 1 to 25 it then moves this object to one of four start markers, spawns
 * that level's end and obstacle prefabs, toggles child object groups and may switch sky, light,
 * road and terrain through a ChangeMaterialsFor method. It ends by rewriting panel labels in
 * playingUI. On a tagged collision, OnCollisionStay shows a result panel, then adsStart asks
 * Ads_Manager for an ad and stores an unlock flag for the level in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Expects direct children named GasCylinders, Objects, Objects2 to Objects5, Snow and Rain, which
/// transform.Find looks up by name. It receives OnCollisionStay for its own collider, and it is the
/// object moved to each level's start marker.
/// </summary>
public class GameManger : MonoBehaviour
{
    [Space(20)]
    public GameObject levelCompletePanel;
    /// <summary>
    /// Start markers whose world position and rotation are the only things read. Level 1 uses none.
    /// One serves levels 7, 9, 11, 14, 16, 20 and 21. Two serves 2, 4, 6, 8, 10, 18 and 23. Three
    /// serves 3, 5, 13 and 24. Four serves 12, 15, 17, 19, 22 and 25.
    /// </summary>
    public GameObject levelPositionOne;
    public GameObject levelPositionTwo;
    public GameObject levelPositionThree;
    public GameObject levelPositionFour;
    /// <summary>
    /// Shown instead of levelCompletePanel when the touched object is tagged "LevelTwentyEnd".
    /// playingUI also relabels it, so it must be assigned too.
    /// </summary>
    public GameObject GameEnd;
    /// <summary>
    /// Only the level 1 branch touches this array, hiding index 0 and showing 1 to 3, so it needs
    /// at least four entries when that level is played.
    /// </summary>
    public GameObject[] Finishcub;

    /// <summary>
    /// Terrain whose splat layers ChangeMaterialsForSnow and ChangeMaterialsForGreen replace.
    /// </summary>
    public Terrain trn;
    /// <summary>
    /// Texture sets turned into terrain splat layers in array order: TerrainTexture1 by
    /// ChangeMaterialsForGreen and TerrainTexture2 by ChangeMaterialsForSnow.
    /// </summary>
    public Texture2D[] TerrainTexture1;
    public Texture2D[] TerrainTexture2;
    public Texture2D[] TerrainTexture3;
    /// <summary>
    /// Each environment method sets this light's intensity, from 0 for evening up to 1.5 for snow.
    /// </summary>
    public Light dirLight;
    public Texture tx;
    /// <summary>
    /// Skybox materials: a for snow, b for the green and off-road looks, d for night and e for
    /// evening.
    /// </summary>
    public Material a;
    public Material b;
    public Material c;
    public Material d;
    public Material e;
    /// <summary>
    /// Road materials assigned to road's MeshRenderer: roadMat1 at night, roadMat3 for snow and
    /// evening, and roadMat4 for the green and off-road looks.
    /// </summary>
    public Material roadMat1;
    public Material roadMat2;
    public Material roadMat3;
    public Material roadMat4;
    bool adFlag;

    
    
    /// <summary>
    /// road must carry a MeshRenderer, because every environment method reads it. truckremove is
    /// hidden when a finish object is reached.
    /// </summary>
    public GameObject road, truckremove;

    /// <summary>
    /// Builds the level once per scene load. Shared props come first, then one branch chosen by the
    /// saved level, then the label rewrite.
    /// </summary>
    void Start()
    {
        // Time.timeScale carries over between scene loads, so setting it here undoes an earlier
        // pause, such as the 0 set by ShowVideoAd.
        Time.timeScale = 1f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // These props are spawned for every level before the level chain. Resources.Load finds
        // each by path under a Resources folder, and Instantiate throws if the load returns null,
        // which stops the rest of Start.
        Instantiate(Resources.Load("Trees"));
        Instantiate(Resources.Load("Garage"));
        
        Instantiate(Resources.Load("WareHouse"));
        Instantiate(Resources.Load("WareHouse1"));
        Instantiate(Resources.Load("WareHouse2"));
        Instantiate(Resources.Load("RoadBrakers"));
        Instantiate(Resources.Load("ExtraTrucks"));
        Instantiate(Resources.Load("Turn Signs2"));

        // Picks one branch from the saved "Level" value, which is read again in each else-if.
        // PlayerPrefs.GetInt returns 0 for a missing key, and 0 or any value above 25 matches no
        // branch, leaving only the shared props and the playingUI call. Each branch spawns an end
        // prefab plus one or two Hurdles prefabs and switches child groups on or off. Some levels
        // reuse end prefabs: 21 spawns LevelFourteenEnd and 25 spawns LevelNineteenEnd.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            // The level 1 finish setup: the first entry hidden and the next three shown.
            Finishcub[0].SetActive(false);
            Finishcub[1].SetActive(true);
            Finishcub[2].SetActive(true);
            Finishcub[3].SetActive(true);
            // Level 1 makes no marker move, so this object keeps the position it was given in the
            // scene.
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("Hurdles"));
            Instantiate(Resources.Load("LevelOneEnd"));
            // transform.Find searches direct children by name, or by a slash-separated path, and
            // returns null when nothing matches. A renamed child therefore makes SetActive throw,
            // which ends Start before playingUI runs.
            transform.Find("GasCylinders").gameObject.SetActive(true);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            // Level 1 uses the off-road look, which keeps the terrain layers and only changes sky,
            // light and road.
            ChangeMaterialsForOffRoad();
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            // Copies the marker's world position and rotation into the local ones; the two agree
            // only while this object has no parent. Prefabs spawned below keep their own stored
            // positions and do not follow this move.
            transform.localPosition = levelPositionTwo.transform.position;
            transform.localRotation = levelPositionTwo.transform.rotation;
            Instantiate(Resources.Load("Turn Signs2"));
            Instantiate(Resources.Load("Hurdles2"));
            Instantiate(Resources.Load("Hurdles4"));
            Instantiate(Resources.Load("LevelTwoEnd"));
            transform.Find("Objects").gameObject.SetActive(true);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            // Levels 2 and 21 to 25 use the snow look, which also replaces the terrain layers and
            // shows the Snow child.
            ChangeMaterialsForSnow();
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            // Levels 3 to 7 call no ChangeMaterialsFor method, so sky, light, road material and
            // terrain stay as they were set up in the scene.
            transform.localPosition = levelPositionThree.transform.position;
            transform.localRotation = levelPositionThree.transform.rotation;
            Instantiate(Resources.Load("Turn Signs2"));
            Instantiate(Resources.Load("LevelThreeEnd"));
            Instantiate(Resources.Load("Hurdles2"));
            Instantiate(Resources.Load("Hurdles4"));
            transform.Find("Objects2").gameObject.SetActive(true);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            transform.localPosition = levelPositionTwo.transform.position;
            transform.localRotation = levelPositionTwo.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelFourEnd"));
            Instantiate(Resources.Load("Hurdles"));
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(true);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            transform.localPosition = levelPositionThree.transform.position;
            transform.localRotation = levelPositionThree.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelFiveEnd"));
            Instantiate(Resources.Load("Hurdles2"));
            Instantiate(Resources.Load("Hurdles4"));
            transform.Find("GasCylinders").gameObject.SetActive(true);
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            transform.localPosition = levelPositionTwo.transform.position;
            transform.localRotation = levelPositionTwo.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelSixEnd"));
            Instantiate(Resources.Load("Hurdles"));
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(true);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            transform.localPosition = levelPositionOne.transform.position;
            transform.localRotation = levelPositionOne.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelSevenEnd"));
            Instantiate(Resources.Load("Hurdles"));
            transform.Find("Objects2").gameObject.SetActive(true);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            // Level 8 traced: marker Two, end prefab LevelEightEnd, obstacles Hurdles2 and
            // Hurdles4, Objects3 switched on and the other five named groups off, then the evening
            // look with the Rain child shown.
            transform.localPosition = levelPositionTwo.transform.position;
            transform.localRotation = levelPositionTwo.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelEightEnd"));
            Instantiate(Resources.Load("Hurdles2"));
            Instantiate(Resources.Load("Hurdles4"));
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(true);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            // Levels 8, 9 and 10 share the evening look.
            ChangeMaterialsForEvening();
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            transform.localPosition = levelPositionOne.transform.position;
            transform.localRotation = levelPositionOne.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelNineEnd"));
            Instantiate(Resources.Load("Hurdles"));
            transform.Find("Objects").gameObject.SetActive(true);
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            ChangeMaterialsForEvening();
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            transform.localPosition = levelPositionTwo.transform.position;
            transform.localRotation = levelPositionTwo.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelTenEnd"));
            Instantiate(Resources.Load("Hurdles"));
            transform.Find("Objects2").gameObject.SetActive(true);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            ChangeMaterialsForEvening();
        }
        else if (PlayerPrefs.GetInt("Level") == 11)
        {
            // Levels 11 to 15 use the night look: dim light and ambient, with no change to the
            // terrain.
            transform.localPosition = levelPositionOne.transform.position;
            transform.localRotation = levelPositionOne.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelElevenEnd"));
            Instantiate(Resources.Load("Hurdles3"));
            Instantiate(Resources.Load("Hurdles5"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(true);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            ChangeMaterialsForNight();
        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            transform.localPosition = levelPositionFour.transform.position;
            transform.localRotation = levelPositionFour.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelTwelveEnd"));
            Instantiate(Resources.Load("Hurdles2"));
            Instantiate(Resources.Load("Hurdles5"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(true);
            ChangeMaterialsForNight();
        }
        else if (PlayerPrefs.GetInt("Level") == 13)
        {
            transform.localPosition = levelPositionThree.transform.position;
            transform.localRotation = levelPositionThree.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelThirteenEnd"));
            Instantiate(Resources.Load("Hurdles3"));
            Instantiate(Resources.Load("Hurdles4"));
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("Objects2").gameObject.SetActive(true);
            ChangeMaterialsForNight();
        }
        else if (PlayerPrefs.GetInt("Level") == 14)
        {
            transform.localPosition = levelPositionOne.transform.position;
            transform.localRotation = levelPositionOne.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelFourteenEnd"));
            Instantiate(Resources.Load("Hurdles3"));
            Instantiate(Resources.Load("Hurdles4"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(true);
            ChangeMaterialsForNight();
        }
        else if (PlayerPrefs.GetInt("Level") == 15)
        {
            transform.localPosition = levelPositionFour.transform.position;
            transform.localRotation = levelPositionFour.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelFifteenEnd"));
            Instantiate(Resources.Load("Hurdles5"));
            Instantiate(Resources.Load("Hurdles3"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(true);
            ChangeMaterialsForNight();
        }
        else if (PlayerPrefs.GetInt("Level") == 16)
        {
            transform.localPosition = levelPositionOne.transform.position;
            transform.localRotation = levelPositionOne.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelSixteenEnd"));
            Instantiate(Resources.Load("Hurdles5"));
            Instantiate(Resources.Load("Hurdles3"));
            transform.Find("Objects3").gameObject.SetActive(true);
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            
            // Levels 16 to 20 use the same off-road look as level 1.
            ChangeMaterialsForOffRoad();
        }
        else if (PlayerPrefs.GetInt("Level") == 17)
        {
            transform.localPosition = levelPositionFour.transform.position;
            transform.localRotation = levelPositionFour.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelSeventeenEnd"));
            Instantiate(Resources.Load("Hurdles5"));
            Instantiate(Resources.Load("Hurdles3"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(true);
            ChangeMaterialsForOffRoad();
        }
        else if (PlayerPrefs.GetInt("Level") == 18)
        {
            transform.localPosition = levelPositionTwo.transform.position;
            transform.localRotation = levelPositionTwo.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelEighteenEnd"));
            Instantiate(Resources.Load("Hurdles2"));
            Instantiate(Resources.Load("Hurdles5"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(true);
            ChangeMaterialsForOffRoad();
        }
        else if (PlayerPrefs.GetInt("Level") == 19)
        {
            transform.localPosition = levelPositionFour.transform.position;
            transform.localRotation = levelPositionFour.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelNineteenEnd"));
            Instantiate(Resources.Load("Hurdles2"));
            Instantiate(Resources.Load("Hurdles5"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(true);
            ChangeMaterialsForOffRoad();
        }
        else if (PlayerPrefs.GetInt("Level") == 20)
        {
            transform.localPosition = levelPositionOne.transform.position;
            transform.localRotation = levelPositionOne.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelTwentyEnd"));
            Instantiate(Resources.Load("Hurdles3"));
            Instantiate(Resources.Load("Hurdles5"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(true);
            ChangeMaterialsForOffRoad();
        }
        else if (PlayerPrefs.GetInt("Level") == 21)
        {
            // Level 21 spawns the same end prefab and Hurdles3 and Hurdles4 as level 14, but shows
            // Objects5 and applies the snow look.
            transform.localPosition = levelPositionOne.transform.position;
            transform.localRotation = levelPositionOne.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelFourteenEnd"));
            Instantiate(Resources.Load("Hurdles3"));
            Instantiate(Resources.Load("Hurdles4"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(true);
            ChangeMaterialsForSnow();
        }
        else if (PlayerPrefs.GetInt("Level") == 22)
        {
            transform.localPosition = levelPositionFour.transform.position;
            transform.localRotation = levelPositionFour.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelTwelveEnd"));
            Instantiate(Resources.Load("Hurdles2"));
            Instantiate(Resources.Load("Hurdles5"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(true);
            ChangeMaterialsForSnow();
        }
        else if (PlayerPrefs.GetInt("Level") == 23)
        {
            transform.localPosition = levelPositionTwo.transform.position;
            transform.localRotation = levelPositionTwo.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelTenEnd"));
            Instantiate(Resources.Load("Hurdles"));
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("Objects2").gameObject.SetActive(true);
            ChangeMaterialsForSnow();
        }
        else if (PlayerPrefs.GetInt("Level") == 24)
        {
            transform.localPosition = levelPositionThree.transform.position;
            transform.localRotation = levelPositionThree.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelFiveEnd"));
            Instantiate(Resources.Load("Hurdles2"));
            Instantiate(Resources.Load("Hurdles4"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(true);
            ChangeMaterialsForSnow();
        }

        else if (PlayerPrefs.GetInt("Level") == 25)
        {
            transform.localPosition = levelPositionFour.transform.position;
            transform.localRotation = levelPositionFour.transform.rotation;
            Instantiate(Resources.Load("Turn Signs"));
            Instantiate(Resources.Load("LevelNineteenEnd"));
            Instantiate(Resources.Load("Hurdles2"));
            Instantiate(Resources.Load("Hurdles5"));
            transform.Find("Objects2").gameObject.SetActive(false);
            transform.Find("GasCylinders").gameObject.SetActive(false);
            transform.Find("Objects").gameObject.SetActive(false);
            transform.Find("Objects3").gameObject.SetActive(false);
            transform.Find("Objects5").gameObject.SetActive(false);
            transform.Find("Objects4").gameObject.SetActive(true);
            ChangeMaterialsForSnow();
        }

       

        // Runs for every saved level value, unmatched ones included. It runs after the level
        // branch, so an exception inside a branch skips it.
        playingUI();
    }

    /// <summary>
    /// Rewrites labels in place. It walks every Transform under levelCompletePanel and GameEnd,
    /// inactive ones and the panel itself included, and for each Text whose whole text equals one
    /// of the English labels writes the matching replacement. Matching is exact and case-sensitive,
    /// so "Next" or "next " stays unchanged. A replaced label no longer matches any key, so calling
    /// the method again changes nothing.
    /// </summary>
    public  void playingUI()
    {

        // GetComponentsInChildren also returns the panel's own Transform. The panels are hidden
        // until a level ends, so inactive objects are included.
        Transform[] children = levelCompletePanel.transform.GetComponentsInChildren<Transform>(true);
        for (int index = 0; index < children.Length; index++)
        {
            Transform child = children[index];
            // Logs each Transform's name with its index, one line per child every time the method
            // runs.
            Debug.Log("游戏界面1" + child.name + index);
            if (child.GetComponent<Text>() != null)
            {
                Debug.Log("文本" + child.GetComponent<Text>().text);
                // Each check reads the current text again. No replacement equals a later key, so
                // at most one rewrite happens per label.
                if (child.GetComponent<Text>().text == "level complete")
                {
                    child.GetComponent<Text>().text = "关卡胜利";
                }
                if (child.GetComponent<Text>().text == "main menu")
                {
                    child.GetComponent<Text>().text = "主菜单";
                }
                if (child.GetComponent<Text>().text == "restart")
                {
                    child.GetComponent<Text>().text = "重玩";
                }
                if (child.GetComponent<Text>().text == "next")
                {
                    child.GetComponent<Text>().text = "下一关";
                }
            }
        }

        // GameEnd uses its own label set: no "level complete" or "next", but an uppercase
        // "CONGRATULATION".
        Transform[] gameEndChildren = GameEnd.transform.GetComponentsInChildren<Transform>(true);
        for (int index = 0; index < gameEndChildren.Length; index++)
        {
            Transform child = gameEndChildren[index];
            Debug.Log("游戏界面1" + child.name + index);
            if (child.GetComponent<Text>() != null)
            {
                Debug.Log("文本" + child.GetComponent<Text>().text);

                if (child.GetComponent<Text>().text == "main menu")
                {
                    child.GetComponent<Text>().text = "主菜单";
                }
                if (child.GetComponent<Text>().text == "restart")
                {
                    child.GetComponent<Text>().text = "重玩";
                }
                if (child.GetComponent<Text>().text == "CONGRATULATION")
                {
                    child.GetComponent<Text>().text = "恭喜！";
                }
            }
        }

    }

    /// <summary>
    /// Called on every physics step while a contact lasts, so the finish reaction would repeat for
    /// as long as the touched object exists. Destroying that object lets the contact end once Unity
    /// carries out the destroy at the end of the frame. Only the two tags below react, and
    /// string.Equals is exact, so tag case matters.
    /// </summary>
    void OnCollisionStay(Collision col)
    {
        string tag = col.gameObject.tag;
      

        if (tag.Equals("LevelComplete"))
        {
            

            Destroy(col.gameObject);
            truckremove.SetActive(false);
            // A normal finish shows levelCompletePanel, which playingUI has already relabelled in
            // Start.
            levelCompletePanel.SetActive(true);
            adsStart();
           
        }
        else if (tag.Equals("LevelTwentyEnd"))
        {
            

            Destroy(col.gameObject);
            truckremove.SetActive(false);
            // A "LevelTwentyEnd"-tagged object shows GameEnd instead; the ad and unlock steps
            // match those of a normal finish.
            GameEnd.SetActive(true);
            adsStart();
        }
    }

    /// <summary>
    /// The finish sequence shared by both collision cases: the ad request first, then the unlock
    /// flag. An exception thrown inside the Ads_Manager call would skip UnlockLevels.
    /// </summary>
    public void adsStart()
    {
        CompleteAD();//通关广告

        UnlockLevels();
    }

    public void CompleteAD()
    {   
        // Calls AllGGTimeChaPin only when the static string Ads_Manager.GGInt is exactly "1", "2",
        // "3" or "4". Any other value, null included, makes no call.
        if (Ads_Manager.GGInt == "1" || Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "3" || Ads_Manager.GGInt == "4")
        {
            Ads_Manager.Instance.AllGGTimeChaPin();
        }


    }

    /// <summary>
    /// Private one-line wrappers that forward to Ads_Manager.Instance banner show and hide calls.
    /// </summary>
    private void ShowLargeBanner()
    {
        Ads_Manager.Instance.ShowAdmob_LargetopBanner();
    }

    private void ShowSmallBanner()
    {
        Ads_Manager.Instance.ShowAdmobBanner();
    }

    private void HideSmallBanner()
    {
        Ads_Manager.Instance.HideAdmobBanner();
    }

    private void HideLargeBanner()
    {
        Ads_Manager.Instance.HideAdmob_LargetopBanner();
    }

    /// <summary>
    /// Freezes game time before asking Ads_Manager for a video ad. Start sets timeScale back to 1
    /// when a scene with this component loads.
    /// </summary>
    private void ShowVideoAd()
    {
        Time.timeScale = 0;

        Ads_Manager.Instance.ShowUnity_ElseAdmob();
    }

    /// <summary>
    /// Night look: skybox d, light and ambient intensity both 0.2, and road material roadMat1.
    /// Terrain layers are left as they are.
    /// </summary>
    public void ChangeMaterialsForNight()
    {
        RenderSettings.skybox = d;
        dirLight.intensity = 0.2f;
        RenderSettings.ambientIntensity = 0.2f;
        road.GetComponent<MeshRenderer>().material = roadMat1;
    }
    /// <summary>
    /// Rebuilds the terrain's splat layer list from TerrainTexture2, one SplatPrototype per texture
    /// in array order. Three textures, for example, become layers 0 to 2, and any layers the
    /// terrain had before are dropped. An empty array leaves the terrain with no layers.
    /// </summary>
    public void ChangeMaterialsForSnow()
    {
       

        int length = TerrainTexture2.Length;
        SplatPrototype[] splats = new SplatPrototype[length];
        for (int i = 0; i < length; i++)
        {
            splats[i] = new SplatPrototype();
            splats[i].texture = TerrainTexture2[i];
        }
        trn.terrainData.splatPrototypes = splats;

        // Then applies the snow lighting: skybox a, a strong directional light at 1.5, low ambient
        // at 0.3, and road material roadMat3.
        RenderSettings.skybox = a;
        dirLight.intensity = 1.5f;
        RenderSettings.ambientIntensity = 0.3f;
        road.GetComponent<MeshRenderer>().material = roadMat3;

        // Shows the Snow child found directly under this object; nothing in this class hides it
        // again.
        transform.Find("Snow").gameObject.SetActive(true);
        

    }
    /// <summary>
    /// Same layer rebuild as ChangeMaterialsForSnow but from TerrainTexture1, with skybox b, light
    /// and ambient at 0.7 and road material roadMat4. Start never chooses this look.
    /// </summary>
    public void ChangeMaterialsForGreen()
    {
       
        int length = TerrainTexture1.Length;
        SplatPrototype[] splats = new SplatPrototype[length];
        for (int i = 0; i < length; i++)
        {
            splats[i] = new SplatPrototype();
            splats[i].texture = TerrainTexture1[i];
        }
        trn.terrainData.splatPrototypes = splats;

        RenderSettings.skybox = b;
        dirLight.intensity = 0.7f;
        RenderSettings.ambientIntensity = 0.7f;
        road.GetComponent<MeshRenderer>().material = roadMat4;

    }
    /// <summary>
    /// Turns the directional light fully off and keeps ambient at 0.7, so skybox e and ambient
    /// light carry the scene. It also shows the Rain child found directly under this object.
    /// </summary>
    public void ChangeMaterialsForEvening()
    {
        RenderSettings.skybox = e;
        dirLight.intensity = 0f;
        RenderSettings.ambientIntensity = 0.7f;
        road.GetComponent<MeshRenderer>().material = roadMat3;
        transform.Find("Rain").gameObject.SetActive(true);

    }
    /// <summary>
    /// Uses the same sky, light and road values as ChangeMaterialsForGreen but leaves the terrain
    /// layers untouched.
    /// </summary>
    public void ChangeMaterialsForOffRoad()
    {
       
       

        RenderSettings.skybox = b;
        dirLight.intensity = 0.7f;
        RenderSettings.ambientIntensity = 0.7f;
        road.GetComponent<MeshRenderer>().material = roadMat4;
        
    }

    /// <summary>
    /// Writes 1 under "UnlockLevel" followed by the level just played; finishing level 7, for
    /// example, sets "UnlockLevel7". With no saved level the key becomes "UnlockLevel0".
    /// PlayerPrefs.SetInt holds the value in memory until Save or a normal quit writes it to
    /// storage.
    /// </summary>
    void UnlockLevels()
    {
        Debug.Log("Level : " + PlayerPrefs.GetInt("Level"));
        PlayerPrefs.SetInt("UnlockLevel" + PlayerPrefs.GetInt("Level").ToString(), 1);
    }
}
