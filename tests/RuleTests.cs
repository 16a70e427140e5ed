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
        Player.Drop(2);
        Player.Act("click BackBtnClick", "click " + button);
        Assert.Equal(slots, Player.Drop().Count);
        Player.Printed("WelDonePanel shown", "scene LevelScene loaded");
    }
}
