/*
 * Checks the rules the level jobs depend on: a level left mid-round starts fresh, a piece dropped
 * on a wrong slot slides back unchanged, no drag is taken while one slides back, level 3 hides its
 * back button until the first drop, and level 4's intro animator switches off on time. Each test
 * starts from the menu through Player and reads the manager, the pieces and the printed lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Theory]
    [InlineData("Level1Click", 7)]
    [InlineData("Level2Click", 8)]
    [InlineData("Level3Click", 8)]
    [InlineData("Level4Click", 7)]
    [InlineData("Level5Click", 6)]
    public void ALevelLeftMidRoundStartsAfreshOnTheNextVisit(string button, int slots)
    {
        Player.Start(button);
        // Two drops leave the round half done before the player goes back and reopens the same
        // level.
        Player.Drop(2);
        Player.Act("click BackBtnClick", "click " + button);
        // GetFields without binding flags returns public fields only, so every public static bool
        // on the manager's type must be false on the new visit.
        foreach (var flag in Game.Manager.GetType().GetFields().Where(f => f.IsStatic && f.FieldType == typeof(bool)))
            Assert.False((bool)flag.GetValue(null), flag.Name + " is still set from the last visit");
        // The full slot count shows no drop from the earlier visit is carried over.
        Assert.Equal(slots, Player.Drop().Count);
        Player.Printed("WelDonePanel shown", "scene LevelScene loaded");
    }

    /// <summary>
    /// Each value is the scale a piece has while resting on its level's panel.
    /// </summary>
    [Theory]
    [InlineData("Level1Click", 76.8f)]
    [InlineData("Level2Click", 76.8f)]
    [InlineData("Level3Click", 0.9f)]
    [InlineData("Level4Click", 1f)]
    [InlineData("Level5Click", 0.9f)]
    public void APieceDroppedOnAnotherSlotSlidesBack(string button, float panelScale)
    {
        Player.Start(button);
        // Takes the first shown piece and shown slot with different numbers; Drop pairs piece n
        // with slot n, so this drop is a mismatch.
        var (piece, slot) = (from p in Enumerable.Range(1, Game.Pieces.Length)
                             from s in Enumerable.Range(1, Game.Slots.Length)
                             where p != s && Game.Pieces[p - 1].activeSelf && Game.Slots[s - 1].activeSelf
                             select (p, s)).First();
        var dropped = Game.Pieces[piece - 1];
        Vector3 start = dropped.transform.position;
        // The wait gives the piece time to slide all the way back.
        Player.Act($"drag {piece} {slot}", "wait 400");

        Assert.Equal(1, Player.Count("NoSound sounds"));
        Assert.Equal(0, Player.Count("PutSound sounds"));
        Assert.True(dropped.activeSelf);
        Assert.Equal(start, dropped.transform.position);
        Assert.Equal(new Vector3(panelScale, panelScale, panelScale), dropped.transform.localScale);
        // Level 3 shows the return by the towel's panel sprite; the other levels by the piece's
        // Animator turning back on.
        if (button == "Level3Click")
            Assert.Equal("PanelTowel" + piece, dropped.GetComponent<SpriteRenderer>().sprite.name);
        else
            Assert.True(dropped.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void WhileAPieceSlidesBackNoOtherPieceCanBeDragged()
    {
        Player.Start("Level5Click");
        // A wrong drop starts piece 2 sliding back.
        Player.Act("drag 2 1");
        Vector3 start = Game.Pieces[0].transform.position;
        // The right drag for piece 1, made during the slide, must leave it in place and silent.
        Player.Act("drag 1 1");
        Assert.Equal(start, Game.Pieces[0].transform.position);
        Assert.True(Game.Pieces[0].GetComponent<Animator>().enabled);
        Assert.Equal(0, Player.Count("PutSound sounds"));
        // Lets the slide back finish.
        Player.Act("wait 400");
    }

    [Fact]
    public void Level3BackButtonShowsOnceTheFirstAnimalIsDried()
    {
        Player.Start("Level3Click");
        var backButton = ((Level3Manager)Game.Manager).BackBtn;
        // The button stays hidden until an animal is dried.
        Assert.False(backButton.activeSelf);
        Player.Drop(1);
        Assert.True(backButton.activeSelf);
    }

    [Fact]
    public void Level4IntroAnimatorStopsAfter45Frames()
    {
        Player.Start("Level4Click");
        var intro = ((Level4Manager)Game.Manager).DownAnimalsObj.GetComponent<Animator>();
        // After 44 steps the intro still runs; one more step turns it off.
        Player.Act("wait 44");
        Assert.True(intro.enabled);
        Player.Act("wait 1");
        Assert.False(intro.enabled);
    }
}
