/*
 * Lets the player drag one of eight items and either drop it on its match or watch it slide home.
 * Pressing and dragging swaps the item to its drag sprite and MoveScale, records its start in
 * Level3Manager.MainPos, and then follows the pointer. Release plays a miss sound, marks the item
 * as returning and opens a short IsBack window. If a contact with a same-tagged collider arrives
 * inside that window, the item is hidden and the matching Level3Manager.NumNTrigger runs;
 * otherwise Update moves it back to MainPos and restores its panel sprite. The flags are static
 * and shared by every instance, so one returning item blocks dragging for all of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level3ObjMove : MonoBehaviour
{
    /// <summary>
    /// Each instance drags and slides only the MoveImgN whose number matches its own tag, Part1 to
    /// Part8.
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
    /// Manager whose NumNTrigger is called when a drop matches.
    /// </summary>
    public Level3Manager Level3Call;
    /// <summary>
    /// World point under the pointer, recomputed on every drag frame.
    /// </summary>
    Vector3 ObjPostion;
    /// <summary>
    /// Set on the first frame of a drag and cleared on release or on a match. A release starts a
    /// return only while this is set.
    /// </summary>
    public static bool IsDrag;
    /// <summary>
    /// True from release until TopBottomCall ends or a match lands. OnTriggerStay2D counts a match
    /// only while it is set.
    /// </summary>
    public static bool IsBack;
    /// <summary>
    /// IsImgNUp means item N is sliding home. While any of them is set, OnMouseDrag and OnMouseUp
    /// ignore every item.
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
    /// Per-frame position step in world units; scale steps by its square, 0.0025. Example:
    /// shrinking from 1 to 0.9 takes 0.1 / 0.0025 = 40 frames, and a 2-unit return also takes 40
    /// frames.
    /// </summary>
    float _Speed = 0.05f;
    public AudioSource ClickSound;
    public AudioSource NoSound;
    /// <summary>
    /// Both arrays are indexed by item number minus one. MoveTowel is shown while dragging, and
    /// PanelTowel once the item is back.
    /// </summary>
    public Sprite[] MoveTowel = new Sprite[8];
    public Sprite[] PanelTowel = new Sprite[8];

    void Start()
    {

    }

    void Update()
    {
        // Slide the returning item and shrink or grow it toward PanelScale each frame until it
        // reaches the start spot. Only the item's own script moves it, so it takes one step a
        // frame however many items are shown.
        if (IsImg1Up == true && tag == "Part1")
        {
            MoveImg1.transform.position = Vector3.MoveTowards(MoveImg1.transform.position, Level3Manager.MainPos, _Speed);
            // Scale often finishes last. Example: a 0.5-unit return reaches MainPos in 10 frames,
            // but scaling from 1 to 0.9 still needs 40, so the item sits at MainPos shrinking
            // until then.
            MoveImg1.transform.localScale = Vector3.MoveTowards(MoveImg1.transform.localScale, Level3Manager.PanelScale, (_Speed * _Speed));
        }
        if (IsImg2Up == true && tag == "Part2")
        {
            MoveImg2.transform.position = Vector3.MoveTowards(MoveImg2.transform.position, Level3Manager.MainPos, _Speed);
            MoveImg2.transform.localScale = Vector3.MoveTowards(MoveImg2.transform.localScale, Level3Manager.PanelScale, (_Speed * _Speed));
        }
        if (IsImg3Up == true && tag == "Part3")
        {
            MoveImg3.transform.position = Vector3.MoveTowards(MoveImg3.transform.position, Level3Manager.MainPos, _Speed);
            MoveImg3.transform.localScale = Vector3.MoveTowards(MoveImg3.transform.localScale, Level3Manager.PanelScale, (_Speed * _Speed));
        }
        if (IsImg4Up == true && tag == "Part4")
        {
            MoveImg4.transform.position = Vector3.MoveTowards(MoveImg4.transform.position, Level3Manager.MainPos, _Speed);
            MoveImg4.transform.localScale = Vector3.MoveTowards(MoveImg4.transform.localScale, Level3Manager.PanelScale, (_Speed * _Speed));
        }
        if (IsImg5Up == true && tag == "Part5")
        {
            MoveImg5.transform.position = Vector3.MoveTowards(MoveImg5.transform.position, Level3Manager.MainPos, _Speed);
            MoveImg5.transform.localScale = Vector3.MoveTowards(MoveImg5.transform.localScale, Level3Manager.PanelScale, (_Speed * _Speed));
        }
        if (IsImg6Up == true && tag == "Part6")
        {
            MoveImg6.transform.position = Vector3.MoveTowards(MoveImg6.transform.position, Level3Manager.MainPos, _Speed);
            MoveImg6.transform.localScale = Vector3.MoveTowards(MoveImg6.transform.localScale, Level3Manager.PanelScale, (_Speed * _Speed));
        }
        if (IsImg7Up == true && tag == "Part7")
        {
            MoveImg7.transform.position = Vector3.MoveTowards(MoveImg7.transform.position, Level3Manager.MainPos, _Speed);
            MoveImg7.transform.localScale = Vector3.MoveTowards(MoveImg7.transform.localScale, Level3Manager.PanelScale, (_Speed * _Speed));
        }
        if (IsImg8Up == true && tag == "Part8")
        {
            MoveImg8.transform.position = Vector3.MoveTowards(MoveImg8.transform.position, Level3Manager.MainPos, _Speed);
            MoveImg8.transform.localScale = Vector3.MoveTowards(MoveImg8.transform.localScale, Level3Manager.PanelScale, (_Speed * _Speed));
        }

        // Exact Vector3 equality works here because MoveTowards returns the target itself once
        // within one step. Once position and the slower scale are both back, it restores the panel
        // sprite and ends the return.
        if (IsImg1Up == true && MoveImg1.transform.position == Level3Manager.MainPos && MoveImg1.transform.localScale == Level3Manager.PanelScale)
        {
            // The sprite is swapped only on arrival, so a returning item keeps its drag sprite
            // while it slides.
            MoveImg1.GetComponent<SpriteRenderer>().sprite = PanelTowel[0];
            IsImg1Up = false;
        }

        if (IsImg2Up == true && MoveImg2.transform.position == Level3Manager.MainPos && MoveImg2.transform.localScale == Level3Manager.PanelScale)
        {
            MoveImg2.GetComponent<SpriteRenderer>().sprite = PanelTowel[1];
            IsImg2Up = false;
        }

        if (IsImg3Up == true && MoveImg3.transform.position == Level3Manager.MainPos && MoveImg3.transform.localScale == Level3Manager.PanelScale)
        {
            MoveImg3.GetComponent<SpriteRenderer>().sprite = PanelTowel[2];
            IsImg3Up = false;
        }

        if (IsImg4Up == true && MoveImg4.transform.position == Level3Manager.MainPos && MoveImg4.transform.localScale == Level3Manager.PanelScale)
        {
            MoveImg4.GetComponent<SpriteRenderer>().sprite = PanelTowel[3];
            IsImg4Up = false;
        }

        if (IsImg5Up == true && MoveImg5.transform.position == Level3Manager.MainPos && MoveImg5.transform.localScale == Level3Manager.PanelScale)
        {
            MoveImg5.GetComponent<SpriteRenderer>().sprite = PanelTowel[4];
            IsImg5Up = false;
        }

        if (IsImg6Up == true && MoveImg6.transform.position == Level3Manager.MainPos && MoveImg6.transform.localScale == Level3Manager.PanelScale)
        {
            MoveImg6.GetComponent<SpriteRenderer>().sprite = PanelTowel[5];
            IsImg6Up = false;
        }

        if (IsImg7Up == true && MoveImg7.transform.position == Level3Manager.MainPos && MoveImg7.transform.localScale == Level3Manager.PanelScale)
        {
            MoveImg7.GetComponent<SpriteRenderer>().sprite = PanelTowel[6];
            IsImg7Up = false;
        }

        if (IsImg8Up == true && MoveImg8.transform.position == Level3Manager.MainPos && MoveImg8.transform.localScale == Level3Manager.PanelScale)
        {
            MoveImg8.GetComponent<SpriteRenderer>().sprite = PanelTowel[7];
            IsImg8Up = false;
        }
    }

    /// <summary>
    /// Static first-frame gate shared by all items. At 1, the next drag frame runs setup and raises
    /// it to 2; it stays there until OnMouseUp or a match resets it to 1.
    /// </summary>
    public static int i = 1;

    public void OnMouseDrag()
    {
        // No drag starts or continues while any item is returning.
        if (IsImg1Up == false && IsImg2Up == false && IsImg3Up == false && IsImg4Up == false && IsImg5Up == false && IsImg6Up == false && IsImg7Up == false && IsImg8Up == false)
        {
            // Clearing IsBack closes any match window left open by an earlier release, so contacts
            // made during a drag don't count.
            IsBack = false;
            // z = 5 places the point 5 units in front of the main camera before it is converted to
            // world space.
            Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5);
            ObjPostion = Camera.main.ScreenToWorldPoint(pos);

            if (tag == "Part1")
            {
                // Setup runs once per drag: swap the sprite and scale, play the click, and record
                // the start before the item moves, so MainPos marks where the return will end.
                if (i == 1)
                {
                    MoveImg1.GetComponent<SpriteRenderer>().sprite = MoveTowel[0];
                    MoveImg1.transform.localScale = Level3Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level3Manager.MainPos = MoveImg1.transform.position;
                    // With i at 2, later frames of this drag only follow the pointer.
                    i++;
                }
                if (IsDrag == true)
                {
                    MoveImg1.transform.position = ObjPostion;
                }
            }

            // Part2 to Part8 repeat the same steps with their own item and sprite index.
            if (tag == "Part2")
            {
                if (i == 1)
                {
                    MoveImg2.GetComponent<SpriteRenderer>().sprite = MoveTowel[1];
                    MoveImg2.transform.localScale = Level3Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level3Manager.MainPos = MoveImg2.transform.position;
                    i++;
                }
                if (IsDrag == true)
                {
                    MoveImg2.transform.position = ObjPostion;
                }
            }

            if (tag == "Part3")
            {
                if (i == 1)
                {
                    MoveImg3.GetComponent<SpriteRenderer>().sprite = MoveTowel[2];
                    MoveImg3.transform.localScale = Level3Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level3Manager.MainPos = MoveImg3.transform.position;
                    i++;
                }
                if (IsDrag == true)
                {
                    MoveImg3.transform.position = ObjPostion;
                }
            }

            if (tag == "Part4")
            {
                if (i == 1)
                {
                    MoveImg4.GetComponent<SpriteRenderer>().sprite = MoveTowel[3];
                    MoveImg4.transform.localScale = Level3Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level3Manager.MainPos = MoveImg4.transform.position;
                    i++;
                }
                if (IsDrag == true)
                {
                    MoveImg4.transform.position = ObjPostion;
                }
            }

            if (tag == "Part5")
            {
                if (i == 1)
                {
                    MoveImg5.GetComponent<SpriteRenderer>().sprite = MoveTowel[4];
                    MoveImg5.transform.localScale = Level3Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level3Manager.MainPos = MoveImg5.transform.position;
                    i++;
                }
                if (IsDrag == true)
                {
                    MoveImg5.transform.position = ObjPostion;
                }
            }

            if (tag == "Part6")
            {
                if (i == 1)
                {
                    MoveImg6.GetComponent<SpriteRenderer>().sprite = MoveTowel[5];
                    MoveImg6.transform.localScale = Level3Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level3Manager.MainPos = MoveImg6.transform.position;
                    i++;
                }
                if (IsDrag == true)
                {
                    MoveImg6.transform.position = ObjPostion;
                }
            }

            if (tag == "Part7")
            {
                if (i == 1)
                {
                    MoveImg7.GetComponent<SpriteRenderer>().sprite = MoveTowel[6];
                    MoveImg7.transform.localScale = Level3Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level3Manager.MainPos = MoveImg7.transform.position;
                    i++;
                }
                if (IsDrag == true)
                {
                    MoveImg7.transform.position = ObjPostion;
                }
            }

            if (tag == "Part8")
            {
                if (i == 1)
                {
                    MoveImg8.GetComponent<SpriteRenderer>().sprite = MoveTowel[7];
                    MoveImg8.transform.localScale = Level3Manager.MoveScale;
                    ClickSound.Play();
                    IsDrag = true;
                    Level3Manager.MainPos = MoveImg8.transform.position;
                    i++;
                }
                if (IsDrag == true)
                {
                    MoveImg8.transform.position = ObjPostion;
                }
            }
        }
    }

    public void OnMouseUp()
    {
        // Reset before the guard, so the next press runs setup again even if this release is
        // ignored.
        i = 1;
        if (IsImg1Up == false && IsImg2Up == false && IsImg3Up == false && IsImg4Up == false && IsImg5Up == false && IsImg6Up == false && IsImg7Up == false && IsImg8Up == false)
        {
            // Opens the match window for this release; TopBottomCall closes it shortly after.
            IsBack = true;
            if (tag == "Part1" && IsDrag == true)
            {
                // The miss sound starts now, and OnTriggerStay2D stops it if the drop turns out to
                // be a match.
                NoSound.Play();
                IsDrag = false;
                // Setting the Up flag starts the slide home in Update; a match inside the window
                // clears it before the item gets far.
                IsImg1Up = true;
                // Runs on this instance and is started by name, so the string must match the
                // method name.
                StartCoroutine("TopBottomCall");
            }
            // Part2 to Part8 follow the same steps with their own Up flag.
            if (tag == "Part2" && IsDrag == true)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg2Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (tag == "Part3" && IsDrag == true)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg3Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (tag == "Part4" && IsDrag == true)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg4Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (tag == "Part5" && IsDrag == true)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg5Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (tag == "Part6" && IsDrag == true)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg6Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (tag == "Part7" && IsDrag == true)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg7Up = true;
                StartCoroutine("TopBottomCall");
            }
            if (tag == "Part8" && IsDrag == true)
            {
                NoSound.Play();
                IsDrag = false;
                IsImg8Up = true;
                StartCoroutine("TopBottomCall");
            }
        }
    }

    IEnumerator TopBottomCall()
    {
        // About three frames, and at least one physics step, whose trigger callbacks must fall in
        // it: the window in which a resting trigger contact can still count as a match before
        // IsBack clears.
        yield return new WaitForSeconds(Mathf.Max(3 * Time.deltaTime, Time.fixedDeltaTime));
        IsBack = false;
    }

    /// <summary>
    /// Called by physics on each step while this collider overlaps another. A match needs IsBack to
    /// be set and the other collider to carry this object's own tag. Each tag is checked on its
    /// own, so only like-numbered pairs count.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collision)
    {
        if (IsBack == true)
        {
            if (tag == "Part1")
            {
                if (collision.CompareTag("Part1"))
                {
                    // On a match, stop the miss sound and reset the drag state. Clearing IsBack
                    // keeps further contacts in the same window from counting again, and clearing
                    // IsImg1Up stops the slide home.
                    NoSound.Stop();
                    i = 1;
                    IsDrag = false;
                    IsBack = false;
                    IsImg1Up = false;
                    // The item is hidden before the manager is told. The manager then records the
                    // match and, unless all are done, picks the next entry of its Animals.
                    MoveImg1.SetActive(false);
                    Level3Call.Num1Trigger();
                }
            }
            // Part2 to Part8 follow the same steps and call their own NumNTrigger.
            if (tag == "Part2")
            {
                if (collision.CompareTag("Part2"))
                {
                    NoSound.Stop();
                    i = 1;
                    IsDrag = false;
                    IsBack = false;
                    IsImg2Up = false;
                    MoveImg2.SetActive(false);
                    Level3Call.Num2Trigger();
                }
            }
            if (tag == "Part3")
            {
                if (collision.CompareTag("Part3"))
                {
                    NoSound.Stop();
                    i = 1;
                    IsDrag = false;
                    IsBack = false;
                    IsImg3Up = false;
                    MoveImg3.SetActive(false);
                    Level3Call.Num3Trigger();
                }
            }
            if (tag == "Part4")
            {
                if (collision.CompareTag("Part4"))
                {
                    NoSound.Stop();
                    i = 1;
                    IsDrag = false;
                    IsBack = false;
                    IsImg4Up = false;
                    MoveImg4.SetActive(false);
                    Level3Call.Num4Trigger();
                }
            }
            if (tag == "Part5")
            {
                if (collision.CompareTag("Part5"))
                {
                    NoSound.Stop();
                    i = 1;
                    IsDrag = false;
                    IsBack = false;
                    IsImg5Up = false;
                    MoveImg5.SetActive(false);
                    Level3Call.Num5Trigger();
                }
            }
            if (tag == "Part6")
            {
                if (collision.CompareTag("Part6"))
                {
                    NoSound.Stop();
                    i = 1;
                    IsDrag = false;
                    IsBack = false;
                    IsImg6Up = false;
                    MoveImg6.SetActive(false);
                    Level3Call.Num6Trigger();
                }
            }
            if (tag == "Part7")
            {
                if (collision.CompareTag("Part7"))
                {
                    NoSound.Stop();
                    i = 1;
                    IsDrag = false;
                    IsBack = false;
                    IsImg7Up = false;
                    MoveImg7.SetActive(false);
                    Level3Call.Num7Trigger();
                }
            }
            if (tag == "Part8")
            {
                if (collision.CompareTag("Part8"))
                {
                    NoSound.Stop();
                    i = 1;
                    IsDrag = false;
                    IsBack = false;
                    IsImg8Up = false;
                    MoveImg8.SetActive(false);
                    Level3Call.Num8Trigger();
                }
            }
        }
    }
}
