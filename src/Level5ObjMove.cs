/*
 * Drag-and-drop for six pieces that share one script; each instance acts on the MoveImg field
 * matching its own tag, Part1 to Part6. The first drag frame stores the piece's start point in
 * Level5Manager.MainPos, and later frames make the piece follow the pointer. Release sets the
 * piece's flag so Update glides it back in both position and scale, and opens a short IsBack
 * window. If the piece overlaps a collider with the same tag during that window, it is hidden and
 * the manager's matching numbered method is called. All drag state is static and shared, and a new
 * drag or drop is ignored while any piece is still returning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level5ObjMove : MonoBehaviour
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
  
    /// <summary>
    /// Receives the numbered call when a piece overlaps a collider with its own tag.
    /// </summary>
    public Level5Manager Level5Call;

    private Vector3 ObjPostion;

    /// <summary>
    /// Static and shared by all pieces: true from the first drag frame until release or a match.
    /// </summary>
    public static bool IsDrag;

    /// <summary>
    /// Open from release until TopBottomCall's wait ends, a new drag starts, or a match occurs;
    /// matches are accepted only while it is true.
    /// </summary>
    public static bool IsBack;

    /// <summary>
    /// Shared setup counter: 1 lets the next drag frame run the one-time setup and raise it to 2;
    /// release and a match set it back to 1.
    /// </summary>
    public static int i = 1;

    /// <summary>
    /// True while that piece glides back; while any of them is true, drags and drops are ignored.
    /// </summary>
    public static bool IsImg1Up, IsImg2Up, IsImg3Up, IsImg4Up, IsImg5Up, IsImg6Up;

    public AudioSource ClickSound, NoSound;

    /// <summary>
    /// Distance per frame, not scaled by Time.deltaTime; its square, 0.0025, is the scale change
    /// per frame.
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
            // MoveTowards returns MainPos itself once the piece is within one step of it, so the
            // equality test below can succeed.
            MoveImg1.transform.position = Vector3.MoveTowards(MoveImg1.transform.position, Level5Manager.MainPos, _Speed);
            // The scale goes from MoveScale (1,1,1) toward PanelScale (0.9,0.9,0.9), a distance of
            // 0.1 × √3 ≈ 0.173, so it needs 70 frames at 0.0025 per frame.
            MoveImg1.transform.localScale = Vector3.MoveTowards(MoveImg1.transform.localScale, Level5Manager.PanelScale, _Speed * _Speed);
        }
        // Pieces 2 to 6 repeat the same two steps, each gated by its own flag and tag.
        if (IsImg2Up && this.CompareTag("Part2"))
        {
            MoveImg2.transform.position = Vector3.MoveTowards(MoveImg2.transform.position, Level5Manager.MainPos, _Speed);
            MoveImg2.transform.localScale = Vector3.MoveTowards(MoveImg2.transform.localScale, Level5Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg3Up && this.CompareTag("Part3"))
        {
            MoveImg3.transform.position = Vector3.MoveTowards(MoveImg3.transform.position, Level5Manager.MainPos, _Speed);
            MoveImg3.transform.localScale = Vector3.MoveTowards(MoveImg3.transform.localScale, Level5Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg4Up && this.CompareTag("Part4"))
        {
            MoveImg4.transform.position = Vector3.MoveTowards(MoveImg4.transform.position, Level5Manager.MainPos, _Speed);
            MoveImg4.transform.localScale = Vector3.MoveTowards(MoveImg4.transform.localScale, Level5Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg5Up && this.CompareTag("Part5"))
        {
            MoveImg5.transform.position = Vector3.MoveTowards(MoveImg5.transform.position, Level5Manager.MainPos, _Speed);
            MoveImg5.transform.localScale = Vector3.MoveTowards(MoveImg5.transform.localScale, Level5Manager.PanelScale, _Speed * _Speed);
        }
        if (IsImg6Up && this.CompareTag("Part6"))
        {
            MoveImg6.transform.position = Vector3.MoveTowards(MoveImg6.transform.position, Level5Manager.MainPos, _Speed);
            MoveImg6.transform.localScale = Vector3.MoveTowards(MoveImg6.transform.localScale, Level5Manager.PanelScale, _Speed * _Speed);
        }
     
        //---------------------Img1
        if (IsImg1Up && MoveImg1.transform.position == Level5Manager.MainPos && MoveImg1.transform.localScale == Level5Manager.PanelScale)
        {
            // The piece must reach both position and scale, so a return takes at least 70 frames.
            // A drop 2 units away is back in place after 40 frames but finishes only at frame 70.
            // There is no tag test, so the first instance to see this re-enables the Animator and
            // clears the flag.
            MoveImg1.GetComponent<Animator>().enabled = true;
            IsImg1Up = false;
        }

        //---------------------Img2
        if (IsImg2Up && MoveImg2.transform.position == Level5Manager.MainPos && MoveImg2.transform.localScale == Level5Manager.PanelScale)
        {
            // Unity's Vector3 == compares within a tiny tolerance, and both MoveTowards calls land
            // exactly on their targets.
            MoveImg2.GetComponent<Animator>().enabled = true;
            IsImg2Up = false;
        }

        //---------------------Img3
        if (IsImg3Up && MoveImg3.transform.position == Level5Manager.MainPos && MoveImg3.transform.localScale == Level5Manager.PanelScale)
        {
            MoveImg3.GetComponent<Animator>().enabled = true;
            IsImg3Up = false;
        }




        //---------------------Img4
        if (IsImg4Up && MoveImg4.transform.position == Level5Manager.MainPos && MoveImg4.transform.localScale == Level5Manager.PanelScale)
        {
            MoveImg4.GetComponent<Animator>().enabled = true;
            IsImg4Up = false;
        }




        //---------------------Img5
        if (IsImg5Up && MoveImg5.transform.position == Level5Manager.MainPos && MoveImg5.transform.localScale == Level5Manager.PanelScale)
        {
            MoveImg5.GetComponent<Animator>().enabled = true;
            IsImg5Up = false;
        }




        //---------------------Img6
        if (IsImg6Up && MoveImg6.transform.position == Level5Manager.MainPos && MoveImg6.transform.localScale == Level5Manager.PanelScale)
        {
            MoveImg6.GetComponent<Animator>().enabled = true;
            IsImg6Up = false;
        }

    }

    /// <summary>
    /// Unity calls this every frame while the pointer stays held after a press on this object; it
    /// does nothing while any piece is returning.
    /// </summary>
    public void OnMouseDrag()
    {
        if (!IsImg1Up && !IsImg2Up && !IsImg3Up && !IsImg4Up && !IsImg5Up && !IsImg6Up)
        {
            // A new drag closes any match window left open by an earlier release.
            IsBack = false;
            // The depth of 10 sets how far from the camera the pointer point is placed, and the
            // point's z becomes the piece's z.
            Vector3 p = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f);
            ObjPostion = Camera.main.ScreenToWorldPoint(p);
            if (this.CompareTag("Part1"))
            {
                // Runs on the first drag frame only; raising i keeps the setup from repeating
                // later in the same drag.
                if (i == 1)
                {
                    // The Animator stays off through the drag and the glide back, and is switched
                    // on again at arrival.
                    MoveImg1.GetComponent<Animator>().enabled = false;
                    MoveImg1.transform.localScale = Level5Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    // Stored before any move, so the piece glides back to where it was picked up.
                    Level5Manager.MainPos = MoveImg1.transform.position;
                    i++;
                }

                if (IsDrag)
                {
                    // No grab offset is kept, so on the first drag frame the piece jumps to the
                    // pointer.
                    MoveImg1.transform.position = ObjPostion;
                }
            }
            // Pieces 2 to 6 repeat the setup and follow, each writing its own start point into the
            // shared MainPos.
            if (this.CompareTag("Part2"))
            {
                if (i == 1)
                {
                    MoveImg2.GetComponent<Animator>().enabled = false;
                    MoveImg2.transform.localScale = Level5Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level5Manager.MainPos = MoveImg2.transform.position;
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
                    MoveImg3.transform.localScale = Level5Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level5Manager.MainPos = MoveImg3.transform.position;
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
                    MoveImg4.transform.localScale = Level5Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level5Manager.MainPos = MoveImg4.transform.position;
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
                    MoveImg5.transform.localScale = Level5Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level5Manager.MainPos = MoveImg5.transform.position;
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
                    MoveImg6.transform.localScale = Level5Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level5Manager.MainPos = MoveImg6.transform.position;
                    i++;
                }

                if (IsDrag)
                {
                    MoveImg6.transform.position = ObjPostion;
                }
            }
           

        }

    }

    /// <summary>
    /// Unity calls this on release of a press that began on this object; i is reset first, so the
    /// next drag runs its setup even if this drop is ignored.
    /// </summary>
    public void OnMouseUp()
    {
        i = 1;
        if (!IsImg1Up && !IsImg2Up && !IsImg3Up && !IsImg4Up && !IsImg5Up && !IsImg6Up)
        {
            // Opens the window in which OnTriggerStay2D may accept a match for the piece just
            // dropped.
            IsBack = true;
            // IsDrag shows that a piece was really dragged; its flag starts the glide back, and
            // TopBottomCall closes the match window shortly after.
            if (this.CompareTag("Part1") && IsDrag)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg1Up = true;
                // Started by name, so renaming TopBottomCall means changing these strings as well.
                StartCoroutine("TopBottomCall");
            }

            // Pieces 2 to 6 are handled the same way on release.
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
            
        }
    }

    /// <summary>
    /// Closes the match window; the piece keeps gliding back afterwards, but can no longer be
    /// matched.
    /// </summary>
    IEnumerator TopBottomCall()
    {
        // About three frames' time, scaled by the current frame time, and at least one physics
        // step, so a trigger callback falls inside it.
        yield return new WaitForSeconds(Mathf.Max(3 * Time.deltaTime, Time.fixedDeltaTime));
        IsBack = false;
    }

    /// <summary>
    /// Unity calls this on each physics step while this object's trigger overlaps another 2D
    /// collider; a match needs the window open and the same PartN tag on both objects.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (IsBack)
        {
            //------------1
            if (this.CompareTag("Part1") && collision.CompareTag("Part1"))
            {
                // Stops the sound started at release and resets the shared drag state so the next
                // drag runs its setup.
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                // Clearing the flag stops the glide, and the piece is deactivated where it was
                // dropped.
                IsImg1Up = false;
                MoveImg1.SetActive(false);
                // Called last, after all shared state has been reset.
                Level5Call.Num1Trigger();
            }

            //------------2
            if (this.CompareTag("Part2") && collision.CompareTag("Part2"))
            {
                // Pieces 2 to 6 follow the same match sequence, each calling its own numbered
                // method.
                NoSound.Stop();
                i = 1;
                IsDrag = false;
                IsBack = false;
                IsImg2Up = false;
                MoveImg2.SetActive(false);
                Level5Call.Num2Trigger();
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
                Level5Call.Num3Trigger();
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
                Level5Call.Num4Trigger();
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
                Level5Call.Num5Trigger();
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
                Level5Call.Num6Trigger();
            }            
        }
    }
}
