/*
 * Runs a seven-door level in which fish appear in waves while the doors are filled. Start hides
 * every fish and shows one at random. Each NumNTrigger call fills one door image and adds a point.
 * At scores 1, 3 and 5 it reveals two, three and one more fish, so 1+2+3+1 brings all seven into
 * play. Fish picks are redrawn recursively until they are distinct and not yet shown, and the
 * later fish of a wave come from delayed coroutines. Once all seven door flags are set, applause
 * and the well-done panel follow, then the LevelScene scene is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ColorLevelManager : MonoBehaviour
{
    /// <summary>
    /// HouseDoor[k] is the door whose Image is filled by Num(k+1)Trigger. Fish[k] pairs with
    /// IsFishTrue[k]. Both arrays need seven entries, because indices 0 to 6 are used directly.
    /// </summary>
    public GameObject[] HouseDoor = new GameObject[7];
    public GameObject[] Fish = new GameObject[7];
    public GameObject WelDonePanel;


    public static Vector3 MoveScale= new Vector3(80, 80,80);
    public static Vector3 PanelScale = new Vector3(76.8f, 76.8f, 76.8f);
    public static Vector3 MainPos;


    /// <summary>
    /// One flag per door, set by its NumNTrigger and cleared all together once AllTrigger sees all
    /// seven.
    /// </summary>
    public static bool IsImg1Trigger; public static bool IsImg2Trigger;public static bool IsImg3Trigger;
    public static bool IsImg4Trigger; public static bool IsImg5Trigger; public static bool IsImg6Trigger;
    public static bool IsImg7Trigger;

    /// <summary>
    /// Counts trigger calls since Start, and a repeated call for the same door counts again. Only
    /// the values 1, 3 and 5 launch fish waves.
    /// </summary>
    public static int ScoreValue;
    /// <summary>
    /// Fish indices drawn for the current wave. SecondNum and ThirdNum are read later by FishCall
    /// and SecondFishCall, so their values at that moment decide which fish appear.
    /// </summary>
    public static int FirstNum; public static int SecondNum; public static int ThirdNum;
    public AudioSource PutSound;
    public AudioSource ClappingSound;
    /// <summary>
    /// True for each fish already revealed; a pick that lands on a true entry is rejected and drawn
    /// again.
    /// </summary>
    public static bool[] IsFishTrue = new bool[7];

    void Start()
    {
        ScoreValue = 0;
        IsImg1Trigger = false;            IsImg2Trigger = false;            IsImg3Trigger = false;
        IsImg4Trigger = false;            IsImg5Trigger = false;            IsImg6Trigger = false;
        IsImg7Trigger = false;

        // Statics outlive a scene load, so the door and fish flags are cleared here on every Start.
        for (int i = 0; i < 7; i++)
        {
            IsFishTrue[i] = false;
            Fish[i].SetActive(false);
        }

        // Integer Random.Range excludes its upper bound, so the pick is 0 to 6.
        FirstNum = Random.Range(0,7);
        Fish[FirstNum].SetActive(true);
        IsFishTrue[FirstNum] = true;


        WelDonePanel.SetActive(false);
    }


    void Update()
    {
        

    }
    public void BackBtnClick()
    {
        // Loads the scene by name, which must be listed in the build's scenes.
        SceneManager.LoadScene("LevelScene");
    }
    public void SecondTimeFishTrue()
    {
        FirstNum = Random.Range(0, 7);
        SecondNum = Random.Range(0, 7);

        // Any clash redraws both indices through a fresh call. At score 1 only the fish from Start
        // is marked, so six free indices remain for the pair.
        if (FirstNum == SecondNum|| IsFishTrue[FirstNum]|| IsFishTrue[SecondNum])
        {
            SecondTimeFishTrue();
        }
        else
        {                
            Fish[FirstNum].SetActive(true);
            IsFishTrue[FirstNum] = true;
                // Only the first fish shows now. The second fish, and its IsFishTrue mark, follow
                // when FishCall fires.
                StartCoroutine("FishCall");    
        }
    }
    IEnumerator FishCall()
    {
        // The wait is 70 times the current frame's duration, so it depends on frame rate: at 60
        // fps, 70 × 0.0167 ≈ 1.17 s.
        yield return new WaitForSeconds(70 * Time.deltaTime);
        Fish[SecondNum].SetActive(true);
        IsFishTrue[SecondNum] = true;
    }
    IEnumerator SecondFishCall()
    {
        // 150 frame lengths is about 2.5 s at 60 fps, so a three-fish wave appears at roughly 0,
        // 1.17 and 2.5 s.
        yield return new WaitForSeconds(150 * Time.deltaTime);
        Fish[ThirdNum].SetActive(true);
        IsFishTrue[ThirdNum] = true;

    }
    public void ThirdTimeFishTrue()
    {
        FirstNum = Random.Range(0, 7);
        SecondNum = Random.Range(0, 7);
        ThirdNum = Random.Range(0, 7);

        // Needs three distinct indices, none already shown; with the three fish of earlier waves
        // marked, four free indices are left to choose from.
        if (FirstNum == SecondNum|| SecondNum==ThirdNum|| ThirdNum==FirstNum
            || IsFishTrue[FirstNum] || IsFishTrue[SecondNum] || IsFishTrue[ThirdNum])
        {
            ThirdTimeFishTrue();
        }
        else
        {

            Fish[FirstNum].SetActive(true);
            IsFishTrue[FirstNum] = true;
            StartCoroutine("FishCall");
            StartCoroutine("SecondFishCall");
        }
    }
    /// <summary>
    /// Shows one more fish; by score 5 six fish have been shown or, ThirdNum, are still to come, so
    /// exactly one index remains and the loop ends on it.
    /// </summary>
    public void FourthTimeFishTrue()
    {
        int Num4 = Random.Range(0,7);
         if (IsFishTrue[Num4] || Num4 == ThirdNum)
        {
            FourthTimeFishTrue();
        }
        else
        {
            Fish[Num4].SetActive(true);
            IsFishTrue[Num4] = true;
        }
    }
    public void Num1Trigger()
    {
        PutSound.Play();
        // A fillAmount of 1 draws the door Image in full.
        HouseDoor[0].GetComponent<Image>().fillAmount = 1;
        ScoreValue++;
        IsImg1Trigger = true;      
        // AllTrigger runs before the wave checks, so the seventh door can finish the level; score
        // 7 matches none of 1, 3 and 5.
        AllTrigger();

        // Example: the first door filled gives score 1 and two more fish, and the third door
        // filled gives score 3 and three more.
        if (ScoreValue == 1)
        {
            SecondTimeFishTrue();
        }
        if (ScoreValue == 3)
        {
            ThirdTimeFishTrue();
        }
        if (ScoreValue == 5)
        {
            FourthTimeFishTrue();
        }
    }
    /// <summary>
    /// Same sequence as Num1Trigger, using HouseDoor[1] and IsImg2Trigger. The later NumNTrigger
    /// methods repeat it for their own index.
    /// </summary>
    public void Num2Trigger()
    {
        PutSound.Play();
        HouseDoor[1].GetComponent<Image>().fillAmount = 1;
        ScoreValue++;
        IsImg2Trigger = true;
        AllTrigger();

        if (ScoreValue == 1)
        {
            SecondTimeFishTrue();
        }
        if (ScoreValue == 3)
        {
            ThirdTimeFishTrue();
        }
        if (ScoreValue == 5)
        {
            FourthTimeFishTrue();
        }
    }
    public void Num3Trigger()
    {
        PutSound.Play();
        HouseDoor[2].GetComponent<Image>().fillAmount = 1;
        ScoreValue++;
        IsImg3Trigger = true;
        AllTrigger();

        if (ScoreValue == 1)
        {
            SecondTimeFishTrue();
        }
        if (ScoreValue == 3)
        {
            ThirdTimeFishTrue();
        }
        if (ScoreValue == 5)
        {
            FourthTimeFishTrue();
        }
    }
    public void Num4Trigger()
    {
        PutSound.Play();
        HouseDoor[3].GetComponent<Image>().fillAmount = 1;
        ScoreValue++;
        IsImg4Trigger = true;
        AllTrigger();

        if (ScoreValue == 1)
        {
            SecondTimeFishTrue();
        }
        if (ScoreValue == 3)
        {
            ThirdTimeFishTrue();
        }
        if (ScoreValue == 5)
        {
            FourthTimeFishTrue();
        }
    }
    public void Num5Trigger()
    {
        PutSound.Play();
        HouseDoor[4].GetComponent<Image>().fillAmount = 1;
        ScoreValue++;
        IsImg5Trigger = true;
        AllTrigger();

        if (ScoreValue == 1)
        {
            SecondTimeFishTrue();
        }
        if (ScoreValue == 3)
        {
            ThirdTimeFishTrue();
        }
        if (ScoreValue == 5)
        {
            FourthTimeFishTrue();
        }
    }
    public void Num6Trigger()
    {
        PutSound.Play();
        HouseDoor[5].GetComponent<Image>().fillAmount = 1;
        ScoreValue++;
        IsImg6Trigger = true;
        AllTrigger();

        if (ScoreValue == 1)
        {
            SecondTimeFishTrue();
        }
        if (ScoreValue == 3)
        {
            ThirdTimeFishTrue();
        }
        if (ScoreValue == 5)
        {
            FourthTimeFishTrue();
        }
    }
    public void Num7Trigger()
    {
        PutSound.Play();
        HouseDoor[6].GetComponent<Image>().fillAmount = 1;
        ScoreValue++;
        IsImg7Trigger = true;
        AllTrigger();

        if (ScoreValue == 1)
        {
            SecondTimeFishTrue();
        }
        if (ScoreValue == 3)
        {
            ThirdTimeFishTrue();
        }
        if (ScoreValue == 5)
        {
            FourthTimeFishTrue();
        }
    }


    public void AllTrigger()
    {
        if (IsImg1Trigger && IsImg2Trigger && IsImg3Trigger && IsImg4Trigger
            && IsImg5Trigger && IsImg6Trigger && IsImg7Trigger)
        {
            // Clearing the flags means a new ReplayGame can only start after all seven are set
            // again.
            IsImg1Trigger = false;            IsImg2Trigger = false;            IsImg3Trigger = false;
            IsImg4Trigger = false;            IsImg5Trigger = false;            IsImg6Trigger = false;
            IsImg7Trigger = false;

            StartCoroutine("ReplayGame");

        }
    }
    IEnumerator ReplayGame()
    {
        // At 60 fps, 30 frame lengths is about 0.5 s before the applause and panel.
        yield return new WaitForSeconds(30 * Time.deltaTime);
        ClappingSound.Play();
        WelDonePanel.SetActive(true);
        StartCoroutine("GotoLevelScene");
    }
    IEnumerator GotoLevelScene()
    {
        // 770 frame lengths, about 12.8 s at 60 fps, keep the panel up before the level-select
        // scene loads.
        yield return new WaitForSeconds(770 * Time.deltaTime);
        BackBtnClick();
    }
}
