/*
 * Drags the eight key images and decides on release whether a drop matches. All instances share
 * static state: i latches first-frame drag setup, IsDrag marks a live drag, IsBack is a short
 * match window opened on release, and IsImgNUp marks image N flying home. A drag stores its start
 * in Level2Manager.MainPos and follows the cursor. Release opens the window, and Update then flies
 * the image back. If a trigger overlap pairs two colliders with the same Part tag while the window
 * is open, the image is hidden and Level2Manager's matching NumNTrigger runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level2ObjMove : MonoBehaviour
{
    /// <summary>
    /// MoveImgN is the image moved for tag PartN. Each instance holds all eight images and picks
    /// one by its own tag.
    /// </summary>
    public GameObject MoveImg1;
    public GameObject MoveImg2;
    public GameObject MoveImg3;
    public GameObject MoveImg4;
    public GameObject MoveImg5;
    public GameObject MoveImg6;
    public GameObject MoveImg7;
    public GameObject MoveImg8;

    /// <summary>
    /// Level2Manager whose NumNTrigger is called when a drop matches.
    /// </summary>
    public Level2Manager Level2Call;

    /// <summary>
    /// World-space cursor point for the current drag frame.
    /// </summary>
    private Vector3 ObjPostion;
    /// <summary>
    /// 1 means the next drag frame runs setup. Setup raises it to 2, and a release or a match sets
    /// it back to 1; it is static, so every instance shares it.
    /// </summary>
    public static int i = 1;
    /// <summary>
    /// True from drag setup until a release or a match; a release only starts a return while it is
    /// set.
    /// </summary>
    public static bool IsDrag;
    /// <summary>
    /// Step per frame: 2 world units for position and 2 × 2 = 4 for scale, with no scaling by time,
    /// so the speed follows frame rate.
    /// </summary>
    private float _Speed=2;
    /// <summary>
    /// Open match window: set on release and cleared by TopBottomCall, by a new drag or by a match.
    /// OnTriggerStay2D ignores overlaps while it is false.
    /// </summary>
    public static bool IsBack;
    /// <summary>
    /// IsImgNUp stays true while image N returns home. While any of these is true, new drags and
    /// releases are ignored.
    /// </summary>
    public static bool IsImg1Up;
    public static bool IsImg2Up;
    public static bool IsImg3Up;
    public static bool IsImg4Up;
    public static bool IsImg5Up;
    public static bool IsImg6Up;
    public static bool IsImg7Up;
    public static bool IsImg8Up;
    /// <summary>
    /// ClickSound plays at drag setup; NoSound plays on each release and is stopped only when a
    /// match is found.
    /// </summary>
    public AudioSource ClickSound;
    public AudioSource NoSound;

    void Start()
    {
    }
    
    void Update()
    {
        // Example: from MoveScale (80,80,80) to PanelScale (76.8,76.8,76.8) the distance is 3.2 ×
        // √3 ≈ 5.54, so scale steps of 4 arrive on the second frame while position keeps stepping
        // 2 units per frame.
        if (IsImg1Up)
        {

            MoveImg1.transform.position=Vector3.MoveTowards(MoveImg1.transform.position, Level2Manager.MainPos, _Speed);
            MoveImg1.transform.localScale = Vector3.MoveTowards(MoveImg1.transform.localScale, Level2Manager.PanelScale, _Speed*_Speed);

        }
        if (IsImg2Up)
        {

            MoveImg2.transform.position = Vector3.MoveTowards(MoveImg2.transform.position, Level2Manager.MainPos, _Speed);
            MoveImg2.transform.localScale = Vector3.MoveTowards(MoveImg2.transform.localScale, Level2Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg3Up)
        {

            MoveImg3.transform.position = Vector3.MoveTowards(MoveImg3.transform.position, Level2Manager.MainPos, _Speed);
            MoveImg3.transform.localScale = Vector3.MoveTowards(MoveImg3.transform.localScale, Level2Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg4Up)
        {

            MoveImg4.transform.position = Vector3.MoveTowards(MoveImg4.transform.position, Level2Manager.MainPos, _Speed);
            MoveImg4.transform.localScale = Vector3.MoveTowards(MoveImg4.transform.localScale, Level2Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg5Up)
        {

            MoveImg5.transform.position = Vector3.MoveTowards(MoveImg5.transform.position, Level2Manager.MainPos, _Speed);
            MoveImg5.transform.localScale = Vector3.MoveTowards(MoveImg5.transform.localScale, Level2Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg6Up)
        {

            MoveImg6.transform.position = Vector3.MoveTowards(MoveImg6.transform.position, Level2Manager.MainPos, _Speed);
            MoveImg6.transform.localScale = Vector3.MoveTowards(MoveImg6.transform.localScale, Level2Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg7Up)
        {

            MoveImg7.transform.position = Vector3.MoveTowards(MoveImg7.transform.position, Level2Manager.MainPos, _Speed);
            MoveImg7.transform.localScale = Vector3.MoveTowards(MoveImg7.transform.localScale, Level2Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg8Up)
        {

            MoveImg8.transform.position = Vector3.MoveTowards(MoveImg8.transform.position, Level2Manager.MainPos, _Speed);
            MoveImg8.transform.localScale = Vector3.MoveTowards(MoveImg8.transform.localScale, Level2Manager.PanelScale, _Speed * _Speed);
        }

        // MoveTowards lands exactly on the target once it is within one step, so these comparisons
        // become true. The Animator switched off at drag start is then switched back on.
        if (IsImg1Up && MoveImg1.transform.position == Level2Manager.MainPos && MoveImg1.transform.localScale == Level2Manager.PanelScale)
        {
            MoveImg1.GetComponent<Animator>().enabled = true;
            // Clearing the flag ends the return and unblocks drags and releases.
            IsImg1Up = false;
        }
        if (IsImg2Up && MoveImg2.transform.position == Level2Manager.MainPos && MoveImg2.transform.localScale == Level2Manager.PanelScale)
        {
            MoveImg2.GetComponent<Animator>().enabled = true;
            IsImg2Up = false;
        }
        if (IsImg3Up && MoveImg3.transform.position == Level2Manager.MainPos && MoveImg3.transform.localScale == Level2Manager.PanelScale)
        {
            MoveImg3.GetComponent<Animator>().enabled = true;
            IsImg3Up = false;
        }
        if (IsImg4Up && MoveImg4.transform.position == Level2Manager.MainPos && MoveImg4.transform.localScale == Level2Manager.PanelScale)
        {
            MoveImg4.GetComponent<Animator>().enabled = true;
            IsImg4Up = false;
        }
        if (IsImg5Up && MoveImg5.transform.position == Level2Manager.MainPos && MoveImg5.transform.localScale == Level2Manager.PanelScale)
        {
            MoveImg5.GetComponent<Animator>().enabled = true;
            IsImg5Up = false;
        }
        if (IsImg6Up && MoveImg6.transform.position == Level2Manager.MainPos && MoveImg6.transform.localScale == Level2Manager.PanelScale)
        {
            MoveImg6.GetComponent<Animator>().enabled = true;
            IsImg6Up = false;
        }
        if (IsImg7Up && MoveImg7.transform.position == Level2Manager.MainPos && MoveImg7.transform.localScale == Level2Manager.PanelScale)
        {
            MoveImg7.GetComponent<Animator>().enabled = true;
            IsImg7Up = false;
        }
        if (IsImg8Up && MoveImg8.transform.position == Level2Manager.MainPos && MoveImg8.transform.localScale == Level2Manager.PanelScale)
        {
            MoveImg8.GetComponent<Animator>().enabled = true;
            IsImg8Up = false;
        }
    }

    /// <summary>
    /// Unity calls this every frame while the mouse button stays held after a press on this
    /// object's collider.
    /// </summary>
    public void OnMouseDrag()
    {
            // Blocks new drags while any image is returning, because every return uses the single
            // shared MainPos.
            if (!IsImg1Up && !IsImg2Up && !IsImg3Up && !IsImg4Up && !IsImg5Up && !IsImg6Up && !IsImg7Up && !IsImg8Up)
            {

            // A fresh drag closes any match window left open by the previous release.
            IsBack = false;

            // Mouse position in pixels with z set to 10, so the world point lies 10 units in front
            // of the main camera.
            var ScreenPos
                = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
            ObjPostion = Camera.main.ScreenToWorldPoint(ScreenPos);

            // The tag of this script's object selects which MoveImg moves, so only one tag branch
            // runs per object.
            if (this.CompareTag("Part1"))
            {
                // First-frame setup: stop the image's Animator, enlarge the image to MoveScale and
                // store its current position as the return target.
                if (i == 1)
                {
                    MoveImg1.GetComponent<Animator>().enabled = false;
                    MoveImg1.transform.localScale = Level2Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level2Manager.MainPos = MoveImg1.transform.position;
                    // Raising i keeps later frames of the same drag from re-recording MainPos,
                    // which by then would hold a cursor position.
                    i++;
                }
                if (IsDrag)
                {
                    MoveImg1.transform.position = ObjPostion;
                }
            }
            // Parts 2 to 8 repeat the Part1 branch with their own MoveImg.
            if (this.CompareTag("Part2"))
            {
                if (i == 1)
                {
                    MoveImg2.GetComponent<Animator>().enabled = false;
                    MoveImg2.transform.localScale = Level2Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level2Manager.MainPos = MoveImg2.transform.position;
                    i++;
                }
                if (IsDrag)
                {
                    MoveImg2.transform.position = ObjPostion;
                }
            }
            if (this.CompareTag("Part3"))
            {
                if (i == 1)
                {
                    MoveImg3.GetComponent<Animator>().enabled = false;
                    MoveImg3.transform.localScale = Level2Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level2Manager.MainPos = MoveImg3.transform.position;
                    i++;
                }
                if (IsDrag)
                {
                    MoveImg3.transform.position = ObjPostion;
                }
            }
            if (this.CompareTag("Part4"))
            {
                if (i == 1)
                {
                    MoveImg4.GetComponent<Animator>().enabled = false;
                    MoveImg4.transform.localScale = Level2Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level2Manager.MainPos = MoveImg4.transform.position;
                    i++;
                }
                if (IsDrag)
                {
                    MoveImg4.transform.position = ObjPostion;
                }
            }
            if (this.CompareTag("Part5"))
            {
                if (i == 1)
                {
                    MoveImg5.GetComponent<Animator>().enabled = false;
                    MoveImg5.transform.localScale = Level2Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level2Manager.MainPos = MoveImg5.transform.position;
                    i++;
                }
                if (IsDrag)
                {
                    MoveImg5.transform.position = ObjPostion;
                }
            }
            if (this.CompareTag("Part6"))
            {
                if (i == 1)
                {
                    MoveImg6.GetComponent<Animator>().enabled = false;
                    MoveImg6.transform.localScale = Level2Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level2Manager.MainPos = MoveImg6.transform.position;
                    i++;
                }
                if (IsDrag)
                {
                    MoveImg6.transform.position = ObjPostion;
                }
            }
            if (this.CompareTag("Part7"))
            {
                if (i == 1)
                {
                    MoveImg7.GetComponent<Animator>().enabled = false;
                    MoveImg7.transform.localScale = Level2Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level2Manager.MainPos = MoveImg7.transform.position;
                    i++;
                }
                if (IsDrag)
                {
                    MoveImg7.transform.position = ObjPostion;
                }
            }
            if (this.CompareTag("Part8"))
            {
                if (i == 1)
                {
                    MoveImg8.GetComponent<Animator>().enabled = false;
                    MoveImg8.transform.localScale = Level2Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level2Manager.MainPos = MoveImg8.transform.position;
                    i++;
                }
                if (IsDrag)
                {
                    MoveImg8.transform.position = ObjPostion;
                }
            }

        }
    }
    /// <summary>
    /// On release, if no return is already running, opens the match window and starts this piece
    /// flying back.
    /// </summary>
    public void OnMouseUp()
    {
        // i is reset before the gate, so the next press runs setup even when the rest of the
        // release is skipped.
        i = 1;
        if (!IsImg1Up && !IsImg2Up && !IsImg3Up && !IsImg4Up && !IsImg5Up && !IsImg6Up && !IsImg7Up && !IsImg8Up)
        {
            IsBack = true;
            // Only an image whose drag setup ran starts a return; IsDrag is cleared so a second
            // release cannot start another.
            if (this.CompareTag("Part1") && IsDrag)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg1Up = true;
                // Each qualifying release starts its own TopBottomCall to close the window.
                StartCoroutine("TopBottomCall");
            }
            if (this.CompareTag("Part2") && IsDrag)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg2Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (this.CompareTag("Part3") && IsDrag)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg3Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (this.CompareTag("Part4") && IsDrag)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg4Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (this.CompareTag("Part5") && IsDrag)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg5Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (this.CompareTag("Part6") && IsDrag)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg6Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (this.CompareTag("Part7") && IsDrag)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg7Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (this.CompareTag("Part8") && IsDrag)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg8Up = true;
                StartCoroutine("TopBottomCall");
            }
        }
    }
    /// <summary>
    /// Closes the match window after about three frames, but not before one physics step has run
    /// its trigger callbacks, so only an overlap present right at release counts.
    /// </summary>
    IEnumerator TopBottomCall()
    {
        // Example: at 60 fps, 3 × 0.0167 ≈ 0.05 s beats a fixedDeltaTime of 0.02 s, so the window
        // stays open about 0.05 s.
        yield return new WaitForSeconds(Mathf.Max(3 * Time.deltaTime, Time.fixedDeltaTime));
        IsBack = false;
    }
    /// <summary>
    /// Unity calls this each physics step for every trigger collider still overlapping this one.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        // The first match in a window closes it, so later overlap callbacks in that window do
        // nothing.
        if (IsBack)
        {
            // A match needs this object and the touched collider to share the same Part tag.
            if (this.CompareTag("Part1")&&  collision.CompareTag("Part1") )
            {
                // Stops the release sound and resets the latch and the flags for this image, so
                // Update stops flying it back. The image is then hidden, and Level2Manager opens
                // lock 1 and picks the next key.
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg1Up = false;
                MoveImg1.SetActive(false);
                Level2Call.Num1Trigger();
            }
            // Parts 2 to 8 repeat this match handling with their own image and NumNTrigger.
            if (this.CompareTag("Part2") && collision.CompareTag("Part2"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg2Up = false;
                MoveImg2.SetActive(false);
                Level2Call.Num2Trigger();
            }
            if (this.CompareTag("Part3") && collision.CompareTag("Part3"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg3Up = false;
                MoveImg3.SetActive(false);
                Level2Call.Num3Trigger();
            }
            if (this.CompareTag("Part4") && collision.CompareTag("Part4"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg4Up = false;
                MoveImg4.SetActive(false);
                Level2Call.Num4Trigger();
            }
            if (this.CompareTag("Part5") && collision.CompareTag("Part5"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg5Up = false;
                MoveImg5.SetActive(false);
                Level2Call.Num5Trigger();
            }
            if (this.CompareTag("Part6") && collision.CompareTag("Part6"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg6Up = false;
                MoveImg6.SetActive(false);
                Level2Call.Num6Trigger();
            }
            if (this.CompareTag("Part7") && collision.CompareTag("Part7"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg7Up = false;
                MoveImg7.SetActive(false);
                Level2Call.Num7Trigger();
            }
            if (this.CompareTag("Part8") && collision.CompareTag("Part8"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg8Up = false;
                MoveImg8.SetActive(false);
                Level2Call.Num8Trigger();
            }           

        }


    }
}
