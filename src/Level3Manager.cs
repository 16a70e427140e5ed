/*
 * Runs the eight-item round of a matching game. Each NumNTrigger call marks its item as done,
 * plays the put sound and that item's "AnimalTrigger" animation, then hands over to AllTrigger.
 * While some item is still open, KeyNumSelect draws a random open index and, after a delay scaled
 * to the frame time, activates that entry of Animals. Once all eight are done, a chain of
 * coroutines shows WelDonePanel with clapping and then loads "LevelScene". MainPos, MoveScale and
 * PanelScale are static, so Level3ObjMove reads and writes them without a reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level3Manager : MonoBehaviour
{
    public GameObject WelDonePanel;
    /// <summary>
    /// Start spot of the item being dragged. Level3ObjMove writes it on the first drag frame and
    /// slides released items back to it.
    /// </summary>
    public static Vector3 MainPos;
    /// <summary>
    /// Indexed 0 to 7, matching Num1Trigger to Num8Trigger and the values KeyNumSelect draws.
    /// </summary>
    public GameObject[] Animals = new GameObject[8];
    /// <summary>
    /// Static, so these flags outlive a scene reload; Start clears them for each visit, and
    /// AllTrigger once all eight are set.
    /// </summary>
    public static bool IsImg1Trigger; 
    public static bool IsImg2Trigger;
    public static bool IsImg3Trigger;
    public static bool IsImg4Trigger;
    public static bool IsImg5Trigger;
    public static bool IsImg6Trigger;
    public static bool IsImg7Trigger;
    public static bool IsImg8Trigger;
    /// <summary>
    /// Index last drawn by KeyNumSelect. ChainGoneANim reads it only when its wait ends, so a newer
    /// draw made before then decides which entry appears.
    /// </summary>
    public static int AnimalNum;
    public GameObject BackBtn;
    public AudioSource PutSound;
    public AudioSource ClappingSound;
    /// <summary>
    /// MoveScale is applied when a drag starts. PanelScale, 0.9 here, is the size a returning item
    /// shrinks back to.
    /// </summary>
    public static Vector3 MoveScale = new Vector3(1f, 1f, 1f);
    public static Vector3 PanelScale = new Vector3(0.9f, 0.9f, 0.9f);

    void Start()
    {
        IsImg1Trigger = false;
        IsImg2Trigger = false;
        IsImg3Trigger = false;
        IsImg4Trigger = false;
        IsImg5Trigger = false;
        IsImg6Trigger = false;
        IsImg7Trigger = false;
        IsImg8Trigger = false;
        // The back button stays hidden until Num1Trigger shows it.
        BackBtn.SetActive(false);
    }

    void Update()
    {

    }

    public void BackBtnClick()
    {
        // Loaded by name, so the scene must be in the build settings under exactly this name.
        SceneManager.LoadScene("LevelScene");
    }

    public void Num1Trigger()
    {
        PutSound.Play();
        BackBtn.SetActive(true);
        // The flag must be set before AllTrigger runs; otherwise the last match would not end the
        // round and KeyNumSelect could draw this index again.
        IsImg1Trigger = true;
        Animals[0].GetComponent<Animator>().Play("AnimalTrigger");
        AllTrigger();
    }

    /// <summary>
    /// Num2Trigger to Num8Trigger repeat Num1Trigger for indexes 1 to 7, without touching the back
    /// button.
    /// </summary>
    public void Num2Trigger()
    {
        PutSound.Play();
        IsImg2Trigger = true;
        Animals[1].GetComponent<Animator>().Play("AnimalTrigger");
        AllTrigger();
    }

    public void Num3Trigger()
    {
        PutSound.Play();
        Animals[2].GetComponent<Animator>().Play("AnimalTrigger");
        IsImg3Trigger = true;
        AllTrigger();
    }

    public void Num4Trigger()
    {
        PutSound.Play();
        Animals[3].GetComponent<Animator>().Play("AnimalTrigger");
        IsImg4Trigger = true;
        AllTrigger();
    }

    public void Num5Trigger()
    {
        PutSound.Play();
        Animals[4].GetComponent<Animator>().Play("AnimalTrigger");
        IsImg5Trigger = true;
        AllTrigger();
    }

    public void Num6Trigger()
    {
        PutSound.Play();
        Animals[5].GetComponent<Animator>().Play("AnimalTrigger");
        IsImg6Trigger = true;
        AllTrigger();
    }

    public void Num7Trigger()
    {
        PutSound.Play();
        Animals[6].GetComponent<Animator>().Play("AnimalTrigger");
        IsImg7Trigger = true;
        AllTrigger();
    }

    public void Num8Trigger()
    {
        PutSound.Play();
        Animals[7].GetComponent<Animator>().Play("AnimalTrigger");
        IsImg8Trigger = true;
        AllTrigger();
    }

    public void AllTrigger()
    {
        // Ends the round only when all eight flags are set; a single false flag sends control to
        // KeyNumSelect instead.
        if (IsImg1Trigger == true && IsImg2Trigger == true && IsImg3Trigger == true && IsImg4Trigger == true && IsImg5Trigger == true && IsImg6Trigger == true && IsImg7Trigger == true && IsImg8Trigger == true)
        {
            IsImg1Trigger = false;
            IsImg2Trigger = false;
            IsImg3Trigger = false;
            IsImg4Trigger = false;
            IsImg5Trigger = false;
            IsImg6Trigger = false;
            IsImg7Trigger = false;
            IsImg8Trigger = false;
            // Coroutines here and below are started by method name, so renaming ReplayGame or its
            // followers breaks the chain without a compile error.
            StartCoroutine("ReplayGame");
        }
        else
        {
            KeyNumSelect();
        }
    }

    public void KeyNumSelect()
    {
        // Random.Range on ints excludes the upper bound, so this yields 0 to 7. A draw that lands
        // on a done index redraws by recursion. AllTrigger calls this only while some flag is
        // false, so an open index exists. Example: with indexes 0 to 6 done, each draw has a 1 in
        // 8 chance of hitting 7.
        AnimalNum = Random.Range(0, 8);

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

        if (IsImg8Trigger == true && AnimalNum == 7)
        {
            KeyNumSelect();
        }
        StartCoroutine("ChainGoneANim");
    }

    IEnumerator ChainGoneANim()
    {
        // Waits 150 frames' worth at the frame time sampled now: about 2.5 s at 60 fps, or 5 s at
        // 30 fps.
        yield return new WaitForSeconds(150f * Time.deltaTime);
        Animals[AnimalNum].SetActive(true);
    }

    IEnumerator ReplayGame()
    {
        // After the last match: 30 frames here, then 150 in WeldonePanelGame, before the clapping
        // and the panel. That is about 3 s at 60 fps.
        yield return new WaitForSeconds(30f * Time.deltaTime);
        StartCoroutine("WeldonePanelGame");
    }

    IEnumerator WeldonePanelGame()
    {
        yield return new WaitForSeconds(150f * Time.deltaTime);
        ClappingSound.Play();
        StartCoroutine("WeldonePanelExitGame");
        WelDonePanel.SetActive(true);
    }

    IEnumerator WeldonePanelExitGame()
    {
        // Waits 780 frames' worth, about 13 s at 60 fps, while the panel shows, then does the same
        // scene load as the back button.
        yield return new WaitForSeconds(780f * Time.deltaTime);
        BackBtnClick();
    }
}
