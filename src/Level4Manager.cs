/*
 * Runs the seven-item round the same way Level3Manager does, with three differences. Start lets
 * DownAnimalsObj's Animator play briefly and then disables it, each NumNTrigger plays
 * "AnimalGone", and the end of the round goes straight from one wait to clapping and WelDonePanel.
 * While items remain, KeyNumSelect draws a random open index from 0 to 6, and ChainGoneANim
 * activates that entry of Animals after a delay. Once all seven are done, the scene returns to
 * "LevelScene".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level4Manager : MonoBehaviour
{
    public GameObject WelDonePanel;
    public static Vector3 MainPos;
    public GameObject DownAnimalsObj;
    public AudioSource PutSound;
    public AudioSource ClappingSound;
    /// <summary>
    /// Indexed 0 to 6, matching Num1Trigger to Num7Trigger and the values KeyNumSelect draws.
    /// </summary>
    public GameObject[] Animals = new GameObject[7];
    /// <summary>
    /// Static like Level3's flags, so they also survive a scene reload; Start clears them for each
    /// visit, and AllTrigger once all seven are set.
    /// </summary>
    public static bool IsImg1Trigger;
    public static bool IsImg2Trigger;
    public static bool IsImg3Trigger;
    public static bool IsImg4Trigger;
    public static bool IsImg5Trigger;
    public static bool IsImg6Trigger;
    public static bool IsImg7Trigger;
    public static int AnimalNum;
    public static Vector3 MoveScale = new Vector3(1f, 1f, 1f);
    /// <summary>
    /// Both scales are unit size here.
    /// </summary>
    public static Vector3 PanelScale = new Vector3(1f, 1f, 1f);

    void Start()
    {
        IsImg1Trigger = false;
        IsImg2Trigger = false;
        IsImg3Trigger = false;
        IsImg4Trigger = false;
        IsImg5Trigger = false;
        IsImg6Trigger = false;
        IsImg7Trigger = false;
        // The Animator runs only until DownAnimalFalse disables it, so the object keeps whatever
        // pose it has reached by then.
        DownAnimalsObj.GetComponent<Animator>().enabled = true;
        StartCoroutine("DownAnimalFalse");
    }

    void Update()
    {

    }

    public void BackBtnClick()
    {
        SceneManager.LoadScene("LevelScene");
    }

    IEnumerator DownAnimalFalse()
    {
        // Waits 45 frames' worth at the current frame time, about 0.75 s at 60 fps.
        yield return new WaitForSeconds(45f * Time.deltaTime);
        DownAnimalsObj.GetComponent<Animator>().enabled = false;
    }

    public void Num1Trigger()
    {
        PutSound.Play();
        // Each NumNTrigger sets its flag before calling AllTrigger, so the check sees this item as
        // done.
        IsImg1Trigger = true;
        Animals[0].GetComponent<Animator>().Play("AnimalGone");
        AllTrigger();
    }

    public void Num2Trigger()
    {
        PutSound.Play();
        Animals[1].GetComponent<Animator>().Play("AnimalGone");
        IsImg2Trigger = true;
        AllTrigger();
    }

    public void Num3Trigger()
    {
        PutSound.Play();
        Animals[2].GetComponent<Animator>().Play("AnimalGone");
        IsImg3Trigger = true;
        AllTrigger();
    }

    public void Num4Trigger()
    {
        PutSound.Play();
        Animals[3].GetComponent<Animator>().Play("AnimalGone");
        IsImg4Trigger = true;
        AllTrigger();
    }

    public void Num5Trigger()
    {
        PutSound.Play();
        Animals[4].GetComponent<Animator>().Play("AnimalGone");
        IsImg5Trigger = true;
        AllTrigger();
    }

    public void Num6Trigger()
    {
        PutSound.Play();
        Animals[5].GetComponent<Animator>().Play("AnimalGone");
        IsImg6Trigger = true;
        AllTrigger();
    }

    public void Num7Trigger()
    {
        PutSound.Play();
        Animals[6].GetComponent<Animator>().Play("AnimalGone");
        IsImg7Trigger = true;
        AllTrigger();
    }

    public void AllTrigger()
    {
        if (IsImg1Trigger == true && IsImg2Trigger == true && IsImg3Trigger == true && IsImg4Trigger == true && IsImg5Trigger == true && IsImg6Trigger == true && IsImg7Trigger == true)
        {
            IsImg1Trigger = false;
            IsImg2Trigger = false;
            IsImg3Trigger = false;
            IsImg4Trigger = false;
            IsImg5Trigger = false;
            IsImg6Trigger = false;
            IsImg7Trigger = false;
            StartCoroutine("ReplayGame");
        }
        else
        {
            KeyNumSelect();
        }
    }

    public void KeyNumSelect()
    {
        // The upper bound is excluded, so this yields 0 to 6. A done index redraws by recursion,
        // which ends because AllTrigger calls this only while some flag is false.
        AnimalNum = Random.Range(0, 7);

        if (IsImg1Trigger == true && AnimalNum == 0)
        {
            KeyNumSelect();
        }

        if (IsImg2Trigger == true && AnimalNum == 1)
        {
            KeyNumSelect();
        }

        if (IsImg3Trigger == true && AnimalNum == 2)
        {
            KeyNumSelect();
        }

        if (IsImg4Trigger == true && AnimalNum == 3)
        {
            KeyNumSelect();
        }

        if (IsImg5Trigger == true && AnimalNum == 4)
        {
            KeyNumSelect();
        }

        if (IsImg6Trigger == true && AnimalNum == 5)
        {
            KeyNumSelect();
        }

        if (IsImg7Trigger == true && AnimalNum == 6)
        {
            KeyNumSelect();
        }
        StartCoroutine("ChainGoneANim");
    }

    IEnumerator ChainGoneANim()
    {
        // About 1 s at 60 fps before the drawn entry appears. AnimalNum is read when the wait
        // ends, not when it starts.
        yield return new WaitForSeconds(60f * Time.deltaTime);
        Animals[AnimalNum].SetActive(true);
    }

    IEnumerator ReplayGame()
    {
        // About 1 s at 60 fps after the seventh match; then the clapping, the exit timer and the
        // panel all start in the same frame.
        yield return new WaitForSeconds(60f * Time.deltaTime);
        ClappingSound.Play();
        StartCoroutine("WeldonePanelExitGame");
        WelDonePanel.SetActive(true);
    }

    IEnumerator WeldonePanelExitGame()
    {
        // Waits about 13 s at 60 fps, then does the same scene load as BackBtnClick.
        yield return new WaitForSeconds(780f * Time.deltaTime);
        BackBtnClick();
    }
}
