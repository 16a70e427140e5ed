/*
 * Each test plays one level from the menu through Player, pressing buttons and dropping pieces on
 * their matching slots, then checks the manager's objects and the printed lines. Player.Start
 * begins a fresh capture of the printed output, so Count and Printed only see lines since the
 * latest start. Statics such as LevelScene.IsClear outlive a start, so a test that depends on
 * stars clears them first.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job: each plays it from the menu as a player would and checks what must come out.
/// </summary>
public class JobTests
{
    [Fact]
    public void MenuLoadsEachLevelAndShowsAStarForEachLevelOpened()
    {
        // Without clearing, levels finished in earlier tests would still light their stars.
        Array.Clear(LevelScene.IsClear);
        // Opening Level2 and Level4 and going back each time should light the stars at indexes 1
        // and 3 only.
        Player.Start("Level2Click", "BackBtnClick", "Level4Click", "BackBtnClick");
        var stars = ((LevelScene)Game.Manager).Stars;
        Assert.Equal(new[] { false, true, false, true, false }, stars.Select(s => s.activeSelf));

        string[] scenes = { "Colors", "Level2", "Level3", "Level4", "Level5" };
        // Level 1 loads the scene named Colors; every other level loads the scene with its own
        // name.
        for (int level = 1; level <= 5; level++)
        {
            Player.Start("Level" + level + "Click");
            Player.Printed("scene " + scenes[level - 1] + " loaded");
        }
        // On a fresh menu after all five levels were opened, every star is lit.
        Player.Start();
        Assert.All(((LevelScene)Game.Manager).Stars, star => Assert.True(star.activeSelf));
    }

    [Fact]
    public void ColorsFillsEveryDoorWithItsFishAsTheFishComeIn()
    {
        Player.Start("Level1Click");
        var colors = (ColorLevelManager)Game.Manager;
        // Each value counts the fish offered so far, dropped ones included, since every drop hides
        // one fish and raises the score by one. Before score 3, for example, 6 means three fish
        // still shown plus three dropped; the steps 1, 3, 6, 7 mean fish arrive in groups of 1, 2,
        // 3 and 1.
        int[] shownInAll = { 1, 3, 3, 6, 6, 7, 7 };
        for (int score = 0; score < 7; score++)
        {
            Player.Act("wait 200");
            Assert.Equal(shownInAll[score], colors.Fish.Count(fish => fish.activeSelf) + score);
            // Drop returns one-based piece numbers, so the fish and door arrays are indexed with
            // fish - 1.
            int fish = Player.Drop(1).Single();
            Assert.Equal(score + 1, ColorLevelManager.ScoreValue);
            Assert.Equal(1, colors.HouseDoor[fish - 1].GetComponent<Image>().fillAmount);
            Assert.False(colors.Fish[fish - 1].activeSelf);
        }
        // The wait lets the closing sequence play through to the menu.
        Player.Act("wait 1000");
        // One PutSound for each of the seven drops.
        Assert.Equal(7, Player.Count("PutSound sounds"));
        Player.Printed("ClappingSound sounds", "WelDonePanel shown", "scene LevelScene loaded", "Star1 shown");

        // A quick player reaches score 5 before the last fish of the score-3 group is shown; every
        // fish must still come once. The fifth score's pick is random, so the level is played often.
        for (int play = 0; play < 10; play++)
        {
            Player.Start("Level1Click");
            // Drop fails on a piece offered twice, so seven distinct drops show that each fish
            // came exactly once.
            Assert.Equal(7, Player.Drop().Count);
        }
    }

    [Fact]
    public void Level2OpensEveryLockWithItsKeyThenCompletesTheBox()
    {
        Player.Start("Level2Click");
        // Drop runs until the menu is back, so the level ends after eight distinct keys.
        Assert.Equal(8, Player.Drop().Count);
        // Locks 2, 3 and 7 play their own open clips; each lock must open exactly once.
        foreach (var (lockNumber, clip) in new[] { (1, "LockOpen"), (2, "Lock2Open"), (3, "Lock2Open"), (4, "LockOpen"),
            (5, "LockOpen"), (6, "LockOpen"), (7, "Lock7Open"), (8, "LockOpen") })
            Assert.Equal(1, Player.Count("Lock" + lockNumber + " plays " + clip));
        Assert.Equal(7, Player.Count("Chain plays KeyGone"));
        // Printed checks order only within one call, so this pins the first lock opening before a
        // key leaves and another comes.
        Player.Printed("Lock1 plays LockOpen", "Chain plays KeyGone", "Chain plays KeyCome");
        Player.Printed("CompleteBoxAnim animator on", "ClappingSound sounds", "WelDonePanel shown", "scene LevelScene loaded", "Star2 shown");
    }

    [Fact]
    public void Level3DriesEveryAnimalWithItsTowelThenReturnsToTheMenu()
    {
        Player.Start("Level3Click");
        int first = Player.Drop(1).Single();
        // The dropped towel keeps the manager's MoveScale rather than its panel scale.
        Assert.Equal(Level3Manager.MoveScale, Game.Pieces[first - 1].transform.localScale);
        Assert.Equal(7, Player.Drop().Count);
        for (int towel = 1; towel <= 8; towel++)
            Player.Printed("Towel" + towel + " sprite MoveTowel" + towel, "Animal" + towel + " plays AnimalTrigger");
        Player.Printed("ClappingSound sounds", "WelDonePanel shown", "scene LevelScene loaded", "Star3 shown");
    }

    [Fact]
    public void Level4MatchesEveryAnimalThenReturnsToTheMenu()
    {
        Player.Start("Level4Click");
        Assert.Equal(7, Player.Drop().Count);
        for (int animal = 1; animal <= 7; animal++)
            Assert.Equal(1, Player.Count("Animal" + animal + " plays AnimalGone"));
        Player.Printed("ClappingSound sounds", "WelDonePanel shown", "scene LevelScene loaded", "Star4 shown");
    }

    [Fact]
    public void Level5RaisesEveryFlagThenFliesTheRocket()
    {
        Player.Start("Level5Click");
        Assert.Equal(6, Player.Drop().Count);
        for (int flag = 1; flag <= 6; flag++)
            Assert.Equal(1, Player.Count("Flag" + flag + " plays Falg1In"));
        // The rocket flies before the clapping and the return to the menu.
        Player.Printed("RocketAnimObj plays RocketFly", "ClappingSound sounds", "WelDonePanel shown", "scene LevelScene loaded", "Star5 shown");
    }
}
