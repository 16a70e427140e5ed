/*
 * Runs an eight-lock box level that advances one key at a time. Each NumNTrigger plays a lock-open
 * animation state, sets that lock's flag and calls AllTrigger. If all eight are open, AllTrigger
 * starts the completion sequence; otherwise it plays the chain's "KeyGone" state and picks a
 * random lock that is still closed. After a short delay the key for that lock is activated from
 * MoveKey and the chain plays "KeyCome". Completion runs as chained coroutines that enable the box
 * animator, then play applause with the well-done panel, then return to LevelScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Level2Manager : MonoBehaviour
{
    /// <summary>
    /// MoveKey[k] is the key for lock k+1: a LockNum of 0 activates MoveKey[0], which matches
    /// BoxLock1 and IsImg1Trigger.
    /// </summary>
    public GameObject[] MoveKey = new GameObject[8];
    public GameObject WelDonePanel;
    public GameObject BoxLock1; public GameObject BoxLock2; public GameObject BoxLock3;
    public GameObject BoxLock4; public GameObject BoxLock5; public GameObject BoxLock6;
    public GameObject BoxLock7; public GameObject BoxLock8;
    public GameObject Chain;
    public GameObject CompleteBoxAnim;

    public static Vector3 MoveScale= new Vector3(80, 80,80);
    public static Vector3 PanelScale = new Vector3(76.8f, 76.8f, 76.8f);
    public static Vector3 MainPos;

    /// <summary>
    /// One flag per lock, set by its NumNTrigger; KeyNumSelect reads them to skip locks that are
    /// already open.
    /// </summary>
    public static bool IsImg1Trigger; public static bool IsImg2Trigger;public static bool IsImg3Trigger;
    public static bool IsImg4Trigger; public static bool IsImg5Trigger; public static bool IsImg6Trigger;
    public static bool IsImg7Trigger; public static bool IsImg8Trigger;
    /// <summary>
    /// Index, 0 to 7, of the lock whose key is shown next; ChainGoneANim reads it only after its
    /// delay.
    /// </summary>
    public static int LockNum;
    public AudioSource PutSound;
    public AudioSource ClappingSound;

    void Start()
    {       
        IsImg1Trigger = false;            IsImg2Trigger = false;            IsImg3Trigger = false;
        IsImg4Trigger = false;            IsImg5Trigger = false;            IsImg6Trigger = false;
        IsImg7Trigger = false;            IsImg8Trigger = false;
        WelDonePanel.SetActive(false);
        // The box Animator stays off, so the box animation waits until ReplayGame enables it.
        CompleteBoxAnim.GetComponent<Animator>().enabled = false;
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
        // Animator state names differ by lock ("LockOpen", "Lock2Open", "Lock7Open"), and each
        // name must exist in that lock's controller.
        BoxLock1.GetComponent<Animator>().Play("LockOpen");
        IsImg1Trigger = true;
        AllTrigger();
    }
    public void Num2Trigger()
    {
        PutSound.Play();
        BoxLock2.GetComponent<Animator>().Play("Lock2Open");
        IsImg2Trigger = true;
        AllTrigger();
    }
    public void Num3Trigger()
    {
        PutSound.Play();
        BoxLock3.GetComponent<Animator>().Play("Lock2Open");
        IsImg3Trigger = true;
        AllTrigger();
    }
    public void Num4Trigger()
    {
        PutSound.Play();
        BoxLock4.GetComponent<Animator>().Play("LockOpen");
        IsImg4Trigger = true;
        AllTrigger();
    }
    public void Num5Trigger()
    {
        PutSound.Play();
        BoxLock5.GetComponent<Animator>().Play("LockOpen");
        IsImg5Trigger = true;
        AllTrigger();
    }
    public void Num6Trigger()
    {
        PutSound.Play();
        BoxLock6.GetComponent<Animator>().Play("LockOpen");
        IsImg6Trigger = true;
        AllTrigger();
    }
    public void Num7Trigger()
    {
        PutSound.Play();
        BoxLock7.GetComponent<Animator>().Play("Lock7Open");
        IsImg7Trigger = true;
        AllTrigger();
    }
    public void Num8Trigger()
    {
        PutSound.Play();
        BoxLock8.GetComponent<Animator>().Play("LockOpen");
        IsImg8Trigger = true;
        AllTrigger();
    }
    public void AllTrigger()
    {
        if (IsImg1Trigger && IsImg2Trigger && IsImg3Trigger && IsImg4Trigger && IsImg5Trigger && IsImg6Trigger && IsImg7Trigger && IsImg8Trigger)
        {
            IsImg1Trigger = false;            IsImg2Trigger = false;            IsImg3Trigger = false;
            IsImg4Trigger = false;            IsImg5Trigger = false;            IsImg6Trigger = false;
            IsImg7Trigger = false;            IsImg8Trigger = false;

            StartCoroutine("ReplayGame");

        }
        else
        {
            // The chain plays "KeyGone" before the next lock is drawn; "KeyCome" follows in
            // ChainGoneANim.
            Chain.GetComponent<Animator>().Play("KeyGone");
            KeyNumSelect();
        }
    }

    public void KeyNumSelect()
    {
        // Draws 0 to 7. A draw that hits a lock whose flag is set triggers a fresh draw through a
        // recursive call.
        LockNum = Random.Range(0, 8);
        if (IsImg1Trigger &&LockNum==0)
        {
            KeyNumSelect();
        }
        if (IsImg2Trigger && LockNum == 1)
        {
            KeyNumSelect();
        }
        if (IsImg3Trigger && LockNum == 2)
        {
            KeyNumSelect();
        }
        if (IsImg4Trigger && LockNum == 3)
        {
            KeyNumSelect();
        }
        if (IsImg5Trigger && LockNum == 4)
        {
            KeyNumSelect();
        }
        if (IsImg6Trigger && LockNum == 5)
        {
            KeyNumSelect();
        }
        if (IsImg7Trigger && LockNum == 6)
        {
            KeyNumSelect();
        }
        if (IsImg8Trigger && LockNum == 7)
        {
            KeyNumSelect();
        }
        
        StartCoroutine("ChainGoneANim");

    }
    IEnumerator ChainGoneANim()
    {
        // 60 frame lengths, about 1 s at 60 fps, pass after "KeyGone" starts before the next key
        // appears.
        yield return new WaitForSeconds(60 * Time.deltaTime);
        MoveKey[LockNum].SetActive(true);
        Chain.GetComponent<Animator>().Play("KeyCome");
    }
    IEnumerator ReplayGame()
    {
        yield return new WaitForSeconds(30 * Time.deltaTime);
        // Enabling the Animator starts the box from its default animation state.
        CompleteBoxAnim.GetComponent<Animator>().enabled = true;
        StartCoroutine("WeldonePanelGame");
    }
    IEnumerator WeldonePanelGame()
    {
        // 150 frame lengths, about 2.5 s at 60 fps, pass after the box animation starts.
        yield return new WaitForSeconds(150 * Time.deltaTime);
        ClappingSound.Play();
        // The exit timer starts in the same frame the panel is shown; the 770 frame lengths below
        // are about 12.8 s at 60 fps.
        StartCoroutine("WeldonePanelExitGame");
        WelDonePanel.SetActive(true);
    }
    IEnumerator WeldonePanelExitGame()
    {
        yield return new WaitForSeconds(770 * Time.deltaTime);
        BackBtnClick();
    }
}
