/*
 * Checks the title start: loading the title zeroes the run's kill, death, time and BOOM statics,
 * and the start button loads New_Stage0 once. A second test drives Program.Run with a script of
 * commands and reads its captured console lines.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void TitleResetsTheRunAndStartLoadsTheFirstStageOnce()
    {
        (StageLooker.kill, StageLooker.death, TimeManager.minute, TimeManager.seconds, Breaker.BOOM) = (4, 2, 3, 9f, true);
        Load("title");
        Frames(1);
        Assert.Equal((0, 0, 0, 0f, false), (StageLooker.kill, StageLooker.death, TimeManager.minute, TimeManager.seconds, Breaker.BOOM));
        var audio = AudioController.instance;
        var loads = 0;
        Action<Scene> counted = _ => loads++;
        SceneManager.sceneLoaded += counted;
        try
        {
            // The press runs inside the frame; the scene is still the title straight after it, and
            // New_Stage0 is active only once the frame ends.
            EventSystem.Pending = () =>
            {
                Scenes.Controls["click start"].Press(0);
                Assert.Equal("title", SceneManager.GetActiveScene().name);
            };
            Frames(1);
            Assert.True(audio.button.isPlaying);
            Assert.Equal(("New_Stage0", 1), (SceneManager.GetActiveScene().name, loads));
            Scenes.Controls["click start"].Press(0);
            Assert.Equal(1, loads);
        }
        finally { SceneManager.sceneLoaded -= counted; }
    }

    [Fact]
    public void ProgramPlaysFromTheTitleIntoTheStageAndQuits()
    {
        // One shot takes hand ammo from 30 to 29, the bogus line is reported, and the w after
        // click end prints nothing beyond quit.
        var output = Output(() => Program.Run(new StringReader("click start\nfire\nbogus w\nesc\nclick title\nclick end\nw\n")));
        var lines = output.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        Assert.Equal(new[] { "scene: title", "scene: New_Stage0" }, lines[..2]);
        Assert.Contains("health: 100%", lines);
        Assert.Contains("hand ammo: 29", lines);
        Assert.Contains("unknown word: bogus", lines);
        Assert.Equal(new[] { "pause: shown", "scene: title", "settings: hidden", "quit" }, lines[^4..]);
    }
}
