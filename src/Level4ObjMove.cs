/*
 * Drag-and-drop for seven pieces that share one script; each instance acts on the MoveImg field
 * matching its own tag, Part1 to Part7. The first drag frame stores the piece's start point in
 * Level4Manager.MainPos, and later frames make the piece follow the pointer. Release sets the
 * piece's flag so Update glides it back to that point, and opens a short IsBack window. If the
 * piece overlaps a collider with the same tag during that window, it is hidden and the manager's
 * matching numbered method is called. All drag state is static and shared, and a new drag or drop
 * is ignored while any piece is still returning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level4ObjMove : MonoBehaviour
{
    /// <summary>
    /// Each instance drives only the MoveImg field for its own tag, but the arrival checks in
    /// Update read every field whose flag is set, on every instance.
    /// </summary>
    public GameObject MoveImg1;
    public GameObject MoveImg2;
    public GameObject MoveImg3;
    public GameObject MoveImg4;
    public GameObject MoveImg5;
    public GameObject MoveImg6;
    public GameObject MoveImg7;

    /// <summary>
    /// Receives the numbered call when a piece overlaps a collider with its own tag.
    /// </summary>
    public Level4Manager Level4Call;

    /// <summary>
    /// World point under the pointer, recomputed on each drag frame.
    /// </summary>
    private Vector3 ObjPostion;

    /// <summary>
    /// Static, so it is shared by all pieces: true from the first frame of a drag until release or
    /// a match.
    /// </summary>
    public static bool IsDrag;

    /// <summary>
    /// Opens at release and closes after TopBottomCall's wait, on a new drag, or on a match;
    /// OnTriggerStay2D accepts a match only while it is true.
    /// </summary>
    public static bool IsBack;

    /// <summary>
    /// Shared setup counter: 1 means the next OnMouseDrag frame runs the one-time drag setup, which
    /// raises it to 2; release and a match set it back to 1.
    /// </summary>
    public static int i = 1;

    /// <summary>
    /// One flag per piece, true while that piece glides back to MainPos; while any of them is true,
    /// OnMouseDrag and OnMouseUp do nothing.
    /// </summary>
    public static bool IsImg1Up, IsImg2Up, IsImg3Up, IsImg4Up, IsImg5Up, IsImg6Up, IsImg7Up;

    public AudioSource ClickSound, NoSound;

    /// <summary>
    /// World distance moved per frame; its square, 0.0025, is the scale change per frame. Neither
    /// is multiplied by Time.deltaTime, so the speed in units per second follows the frame rate: a
    /// piece dropped 2 units away needs 2 / 0.05 = 40 frames to get back.
    /// </summary>
    private float _Speed = 0.05f;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Only the piece's own script moves it, so it takes one step a frame however many pieces
        // are shown.
        if (IsImg1Up && this.CompareTag("Part1"))
        {
            // MoveTowards moves at most _Speed toward MainPos and returns MainPos itself once the
            // piece is within that distance, which is what lets the equality test further down
            // succeed.
            MoveImg1.transform.position = Vector3.MoveTowards(MoveImg1.transform.position, Level4Manager.MainPos, _Speed);
            // Scale eases toward PanelScale on its own schedule; the arrival test looks only at
            // position, so the scale can still differ from PanelScale when the glide stops.
            MoveImg1.transform.localScale = Vector3.MoveTowards(MoveImg1.transform.localScale, Level4Manager.PanelScale, _Speed * _Speed);
        }
        // Pieces 2 to 7 repeat the same two steps, each gated by its own flag and its own tag.
        if (IsImg2Up && this.CompareTag("Part2"))
        {
            MoveImg2.transform.position = Vector3.MoveTowards(MoveImg2.transform.position, Level4Manager.MainPos, _Speed);
            MoveImg2.transform.localScale = Vector3.MoveTowards(MoveImg2.transform.localScale, Level4Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg3Up && this.CompareTag("Part3"))
        {
            MoveImg3.transform.position = Vector3.MoveTowards(MoveImg3.transform.position, Level4Manager.MainPos, _Speed);
            MoveImg3.transform.localScale = Vector3.MoveTowards(MoveImg3.transform.localScale, Level4Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg4Up && this.CompareTag("Part4"))
        {
            MoveImg4.transform.position = Vector3.MoveTowards(MoveImg4.transform.position, Level4Manager.MainPos, _Speed);
            MoveImg4.transform.localScale = Vector3.MoveTowards(MoveImg4.transform.localScale, Level4Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg5Up && this.CompareTag("Part5"))
        {
            MoveImg5.transform.position = Vector3.MoveTowards(MoveImg5.transform.position, Level4Manager.MainPos, _Speed);
            MoveImg5.transform.localScale = Vector3.MoveTowards(MoveImg5.transform.localScale, Level4Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg6Up && this.CompareTag("Part6"))
        {
            MoveImg6.transform.position = Vector3.MoveTowards(MoveImg6.transform.position, Level4Manager.MainPos, _Speed);
            MoveImg6.transform.localScale = Vector3.MoveTowards(MoveImg6.transform.localScale, Level4Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg7Up && this.CompareTag("Part7"))
        {
            MoveImg7.transform.position = Vector3.MoveTowards(MoveImg7.transform.position, Level4Manager.MainPos, _Speed);
            MoveImg7.transform.localScale = Vector3.MoveTowards(MoveImg7.transform.localScale, Level4Manager.PanelScale, _Speed * _Speed);
        }
        //---------------------Img1
        if (IsImg1Up && MoveImg1.transform.position == Level4Manager.MainPos)
        {
            // The arrival checks have no tag test, so the first instance whose Update sees the
            // piece at MainPos does this step. It turns back on the Animator that was switched off
            // when the drag began, then clears the flag. That stops the glide and allows the next
            // drag.
            MoveImg1.GetComponent<Animator>().enabled = true;
            IsImg1Up = false;
        }

        //---------------------Img2
        if (IsImg2Up && MoveImg2.transform.position == Level4Manager.MainPos)
        {
            // Unity's Vector3 == compares within a tiny tolerance, and MoveTowards lands exactly
            // on the target, so each return ends here.
            MoveImg2.GetComponent<Animator>().enabled = true;
            IsImg2Up = false;
        }

        //---------------------Img3
        if (IsImg3Up && MoveImg3.transform.position == Level4Manager.MainPos)
        {
            MoveImg3.GetComponent<Animator>().enabled = true;
            IsImg3Up = false;
        }




        //---------------------Img4
        if (IsImg4Up && MoveImg4.transform.position == Level4Manager.MainPos)
        {
            MoveImg4.GetComponent<Animator>().enabled = true;
            IsImg4Up = false;
        }




        //---------------------Img5
        if (IsImg5Up && MoveImg5.transform.position == Level4Manager.MainPos)
        {
            MoveImg5.GetComponent<Animator>().enabled = true;
            IsImg5Up = false;
        }




        //---------------------Img6
        if (IsImg6Up && MoveImg6.transform.position == Level4Manager.MainPos)
        {
            MoveImg6.GetComponent<Animator>().enabled = true;
            IsImg6Up = false;
        }


        //---------------------Img7
        if (IsImg7Up && MoveImg7.transform.position == Level4Manager.MainPos)
        {
            MoveImg7.GetComponent<Animator>().enabled = true;
            IsImg7Up = false;
        }

    }

    /// <summary>
    /// Unity calls this every frame while the pointer stays held after a press on this object.
    /// </summary>
    public void OnMouseDrag()
    {
        if (!IsImg1Up && !IsImg2Up && !IsImg3Up && !IsImg4Up && !IsImg5Up && !IsImg6Up && !IsImg7Up)
        {
            // A new drag closes any match window left open by an earlier release.
            IsBack = false;
            // The depth of 10 sets how far from the camera the pointer point is placed; the
            // point's z becomes the piece's z as well.
            Vector3 p = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f);
            ObjPostion = Camera.main.ScreenToWorldPoint(p);
            // Only the block whose tag equals this instance's tag runs.
            if (this.CompareTag("Part1"))
            {
                // Runs on the first drag frame only. i is 1 there, and raising it keeps the setup
                // from repeating on later frames of the same drag.
                if (i == 1)
                {
                    // The Animator stays off for the whole drag and the glide back; it is switched
                    // on again only when the piece reaches MainPos.
                    MoveImg1.GetComponent<Animator>().enabled = false;
                    MoveImg1.transform.localScale = Level4Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    // The start point is taken before any move, so on release the piece glides
                    // back to where it was picked up.
                    Level4Manager.MainPos = MoveImg1.transform.position;
                    i++;
                }

                if (IsDrag)
                {
                    // No grab offset is kept, so on the first drag frame the piece jumps to the
                    // pointer.
                    MoveImg1.transform.position = ObjPostion;
                }
            }
            // Pieces 2 to 7 repeat the same setup and follow, each writing its own start point
            // into the shared MainPos.
            if (this.CompareTag("Part2"))
            {
                if (i == 1)
                {
                    MoveImg2.GetComponent<Animator>().enabled = false;
                    MoveImg2.transform.localScale = Level4Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level4Manager.MainPos = MoveImg2.transform.position;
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
                    MoveImg3.transform.localScale = Level4Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level4Manager.MainPos = MoveImg3.transform.position;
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
                    MoveImg4.transform.localScale = Level4Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level4Manager.MainPos = MoveImg4.transform.position;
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
                    MoveImg5.transform.localScale = Level4Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level4Manager.MainPos = MoveImg5.transform.position;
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
                    MoveImg6.transform.localScale = Level4Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level4Manager.MainPos = MoveImg6.transform.position;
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
                    MoveImg7.transform.localScale = Level4Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level4Manager.MainPos = MoveImg7.transform.position;
                    i++;
                }

                if (IsDrag)
                {
                    MoveImg7.transform.position = ObjPostion;
                }
            }
        }

    }

    /// <summary>
    /// Unity calls this on release of a press that began on this object. i is reset before the
    /// guard, so the next drag runs its setup even when this drop is ignored.
    /// </summary>
    public void OnMouseUp()
    {
        i = 1;
        if (!IsImg1Up && !IsImg2Up && !IsImg3Up && !IsImg4Up && !IsImg5Up && !IsImg6Up && !IsImg7Up)
        {
            // Opens the window in which OnTriggerStay2D may accept a match for the piece just
            // dropped.
            IsBack = true;
            // IsDrag shows that a piece was really dragged. The flag set below starts the glide
            // back in Update, and TopBottomCall closes the match window shortly afterwards.
            if (this.CompareTag("Part1") && IsDrag)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg1Up = true;
                // Started by name, so renaming TopBottomCall means changing these strings too. At
                // 60 fps with the default 0.02 s physics step the wait is max(0.05, 0.02) = 0.05
                // s, about three frames, and in that time the piece moves only about 0.15 units
                // back.
                StartCoroutine("TopBottomCall");
            }

            // Pieces 2 to 7 are handled the same way on release.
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
        }
    }

    /// <summary>
    /// Closes the match window after a short delay; the piece keeps gliding back afterwards, but it
    /// can no longer be matched.
    /// </summary>
    IEnumerator TopBottomCall()
    {
        // Time is derived from the current frame time, so the wait is roughly three frames
        // whatever the frame rate, but never shorter than the physics step in which the trigger
        // callbacks run.
        yield return new WaitForSeconds(Mathf.Max(3 * Time.deltaTime, Time.fixedDeltaTime));
        IsBack = false;
    }

    /// <summary>
    /// Unity calls this on each physics step while this object's trigger overlaps another 2D
    /// collider. A match needs the window open and the same PartN tag on both objects, so a piece
    /// dropped on a collider with a different tag just glides back.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (IsBack)
        {
            //------------1
            if (this.CompareTag("Part1") && collision.CompareTag("Part1"))
            {
                // Stops the sound started at release, then resets the shared drag state so the
                // next drag runs its setup.
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                // Clearing the flag stops the glide in Update, and the piece is deactivated where
                // it was dropped.
                IsImg1Up = false;
                MoveImg1.SetActive(false);
                // The manager's matching numbered method is called last, after all shared state
                // has been reset.
                Level4Call.Num1Trigger();
            }

            //------------2
            if (this.CompareTag("Part2") && collision.CompareTag("Part2"))
            {
                // Pieces 2 to 7 follow the same match sequence, each calling its own numbered
                // method.
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg2Up = false;
                MoveImg2.SetActive(false);
                Level4Call.Num2Trigger();
            }

            //------------3
            if (this.CompareTag("Part3") && collision.CompareTag("Part3"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg3Up = false;
                MoveImg3.SetActive(false);
                Level4Call.Num3Trigger();
            }

            //------------4
            if (this.CompareTag("Part4") && collision.CompareTag("Part4"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg4Up = false;
                MoveImg4.SetActive(false);
                Level4Call.Num4Trigger();
            }

            //------------5
            if (this.CompareTag("Part5") && collision.CompareTag("Part5"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg5Up = false;
                MoveImg5.SetActive(false);
                Level4Call.Num5Trigger();
            }

            //------------6
            if (this.CompareTag("Part6") && collision.CompareTag("Part6"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg6Up = false;
                MoveImg6.SetActive(false);
                Level4Call.Num6Trigger();
            }

            //------------7
            if (this.CompareTag("Part7") && collision.CompareTag("Part7"))
            {
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg7Up = false;
                MoveImg7.SetActive(false);
                Level4Call.Num7Trigger();
            }
        }
    }
}
