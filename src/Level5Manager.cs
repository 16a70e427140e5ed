/*
 * Tracks which of six pieces have been placed, plays an animation on the matching Flags entry for
 * each, and runs an ending sequence once all six are in. Each numbered trigger method marks its
 * piece and calls AllTrigger. AllTrigger either clears the marks and starts a timed chain of
 * coroutines that ends by loading LevelScene, or picks a random unplaced index whose flag is shown
 * after a delay. The static vectors are read and written by the drag script, which uses them for
 * drag scale, return scale and return position.
 */
using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level5Manager : MonoBehaviour
{
    /// <summary>
    /// Scale a piece takes when its drag starts; PanelScale, 0.1 smaller on each axis, is the scale
    /// it eases toward on the way back.
    /// </summary>
    public static Vector3 MoveScale = new Vector3(1, 1, 1);

    public static Vector3 PanelScale = new Vector3(0.9f,0.9f,0.9f);

    /// <summary>
    /// Written by the drag script at each drag start and used as the return target.
    /// </summary>
    public static Vector3 MainPos;

    /// <summary>
    /// Static, so the filled state outlives this instance; Start clears all six for each visit, and
    /// AllTrigger when the set is complete.
    /// </summary>
    public static bool IsImg1Trigger, IsImg2Trigger, IsImg3Trigger, IsImg4Trigger, IsImg5Trigger,IsImg6Trigger;

    /// <summary>
    /// Indexed 0 to 5 for pieces 1 to 6; each entry needs an Animator with the state played below.
    /// </summary>
    public GameObject[] Flags = new GameObject[6];

    public GameObject WelDonePanel;

    public GameObject RocketAnimObj;

    /// <summary>
    /// Index chosen by KeyNumSelect and read by ChainGoneANim only when its wait ends.
    /// </summary>
    public static int FlagNum;

    public AudioSource PutSound, ClappingSound;

    void Start()
    {
        IsImg1Trigger = false;
        IsImg2Trigger = false;
        IsImg3Trigger = false;
        IsImg4Trigger = false;
        IsImg5Trigger = false;
        IsImg6Trigger = false;
    }

    void Update()
    {

    }

    public void BackBtnClick()
    {
        SceneManager.LoadScene("LevelScene");
    }


    public void Num1Trigger()
    {
        PutSound.Play();
        Flags[0].GetComponent<Animator>().Play("Falg1In");
        IsImg1Trigger = true;
        AllTrigger();
    }

    public void Num2Trigger()
    {
        PutSound.Play();
        Flags[1].GetComponent<Animator>().Play("Falg1In");
        IsImg2Trigger = true;
        AllTrigger();
    }

    public void Num3Trigger()
    {
        PutSound.Play();
        Flags[2].GetComponent<Animator>().Play("Falg1In");
        IsImg3Trigger = true;
        AllTrigger();
    }

    public void Num4Trigger()
    {
        PutSound.Play();
        Flags[3].GetComponent<Animator>().Play("Falg1In");
        IsImg4Trigger = true;
        AllTrigger();
    }

    public void Num5Trigger()
    {
        PutSound.Play();
        Flags[4].GetComponent<Animator>().Play("Falg1In");
        IsImg5Trigger = true;
        AllTrigger();
    }

    public void Num6Trigger()
    {
        PutSound.Play();
        Flags[5].GetComponent<Animator>().Play("Falg1In");
        IsImg6Trigger = true;
        AllTrigger();
    }

    public void AllTrigger()
    {
        if(IsImg1Trigger && IsImg2Trigger && IsImg3Trigger && IsImg4Trigger && IsImg5Trigger && IsImg6Trigger)
        {
            // Cleared before the ending chain starts.
            IsImg1Trigger = false;
            IsImg2Trigger = false;
            IsImg3Trigger = false;
            IsImg4Trigger = false;
            IsImg5Trigger = false;
            IsImg6Trigger = false;
            StartCoroutine("ReplayGame");
        }
        else
        {
            KeyNumSelect();
        }
    }

    public void KeyNumSelect()
    {
        // The int overload of Random.Range excludes its maximum, so this gives 0 to 5. A marked
        // index causes a fresh pick; AllTrigger calls this only while at least one index is
        // unmarked, so it ends. Each nested call also starts ChainGoneANim, but every copy reads
        // FlagNum only when it resumes, so all of them use the final pick, which is unmarked.
        FlagNum = Random.Range(0, 6);
        if (IsImg1Trigger && FlagNum == 0)
            KeyNumSelect();
        if (IsImg2Trigger && FlagNum == 1)
            KeyNumSelect();
        if (IsImg3Trigger && FlagNum == 2)
            KeyNumSelect();
        if (IsImg4Trigger && FlagNum == 3)
            KeyNumSelect();
        if (IsImg5Trigger && FlagNum == 4)
            KeyNumSelect();
        if (IsImg6Trigger && FlagNum == 5)
            KeyNumSelect();
        StartCoroutine("ChainGoneANim");
    }

    IEnumerator ChainGoneANim()
    {
        // The wait is tied to the current frame time: about 120 frames, for example 120 × 1/60 s =
        // 2 s at 60 fps.
        yield return new WaitForSeconds(120 * Time.deltaTime);
        Flags[FlagNum].SetActive(true);
    }

    IEnumerator ReplayGame()
    {
        yield return new WaitForSeconds(120 * Time.deltaTime);
        RocketAnimObj.GetComponent<Animator>().Play("RocketFly");
        StartCoroutine("WeldonePanelGame");
    }

    IEnumerator WeldonePanelGame()
    {
        // About 240 frames, or 4 s at 60 fps, after the rocket animation starts.
        yield return new WaitForSeconds(240 * Time.deltaTime);
        ClappingSound.Play();
        StartCoroutine("WeldonePanelExitGame");
        WelDonePanel.SetActive(true);
    }
    IEnumerator WeldonePanelExitGame()
    {
        // About 780 frames, or 13 s at 60 fps, before the return to the level menu.
        yield return new WaitForSeconds(780 * Time.deltaTime);
        BackBtnClick();
    }
    
}
