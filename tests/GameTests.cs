/*
 * xUnit tests that drive the game through Host as the console does. Play loads a scene and feeds
 * lines as frames, and the assertions match parts of the last frame's text. Scene, input and quit
 * state are static and are not reset between tests, so each test starts with Host.Load, and
 * Application.quitRequested stays set once a test has quit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Aggregate keeps only the last frame's text; with no lines it returns "".
    /// </summary>
    static string Play(string scene, params string[] lines)
    {
        Host.Load(scene);
        return lines.Aggregate("", (shown, line) => Host.Frame(line));
    }

    [Fact]
    public void MainMenuSwitchesPanels()
    {
        Assert.Equal("Scenes/MainMenu: shown Menu, screen 1113x606", Play("Scenes/MainMenu", ""));
        Assert.Contains("shown Choice,", Host.Frame("ToChoice"));
        Assert.Contains("shown Choice Controls,", Host.Frame("ToControls"));
        Assert.Contains("shown Menu,", Host.Frame("ToMennu"));
    }

    [Fact]
    public void MenuChoicesLoadALevelOrQuit()
    {
        Assert.StartsWith("Scenes/Level:", Play("Scenes/MainMenu", "ToGame"));
        Assert.StartsWith("Scenes/Horror:", Play("Scenes/MainMenu", "ToHorror"));
        Play("Scenes/MainMenu", "ExitGame");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PlayerRunsAndTurns()
    {
        // 6 equals speed 300 from Host.Level times Time.fixedDeltaTime 0.02, and the jump velocity
        // of 10 below equals 500 times 0.02.
        Assert.Contains("velocity (6.00, 0.00), facing 1, speed 1", Play("Scenes/Level", "right"));
        // The first frame with "left" is expected to turn the player while the velocity still
        // holds the earlier 6.
        Assert.Contains("velocity (6.00, 0.00), facing -1", Host.Frame("left"));
        Assert.Contains("velocity (-6.00, 0.00), facing -1, speed 1", Host.Frame("left"));
        Assert.Contains("velocity (0.00, 0.00), facing -1, speed 0", Host.Frame(""));
    }

    [Fact]
    public void PlayerJumpsAgainOnlyFromTheGround()
    {
        Assert.Contains("velocity (0.00, 10.00)", Play("Scenes/Level", "Fire2"));
        // The stub runs no physics, so the velocity is reset by hand. The second Fire2, without
        // touching the ground, is expected to leave it at 0 while jump stays True.
        GameObject.Find("Player").GetComponent<Rigidbody2D>().velocity = default;
        Assert.Contains("velocity (0.00, 0.00), facing 1, speed 0, jump True", Host.Frame("Fire2"));
        Assert.Contains("velocity (0.00, 10.00)", Play("Scenes/Level", "touch Player Ground", "Fire2"));
    }

    [Fact]
    public void PresentsRespawnAndChangeTheMusicUntilTheEnding()
    {
        Play("Scenes/Level", "");
        var present = GameObject.FindGameObjectsWithTag("Present").Single().transform.position;
        Assert.Contains(GameObject.scene, point => point.name.StartsWith("SpawnPoint") && point.transform.position.Equals(present));
        // The clone is expected to show up one frame after the touch, not in the same frame.
        Assert.DoesNotContain("(Clone)", Host.Frame("touch Player Present"));
        Assert.Contains("(Clone)", Host.Frame(""));
        // Counting from the second touch, touches up to 10 expect Music1, up to 20 Music2 and up
        // to 31 Music3; the 32nd expects Scenes/Ending.
        for (var touched = 2; touched < 32; touched++)
            Assert.Contains(touched < 11 ? "Music1" : touched < 21 ? "Music2" : "Music3", Host.Frame("touch Player Present"));
        Assert.Equal("Scenes/Ending", Host.Frame("touch Player Present"));
    }

    [Fact]
    public void CamerasFollowThePlayersFacing()
    {
        Assert.Contains(", Camera2,", Play("Scenes/Level", "leave Player Cameras"));
        Assert.Contains(", Camera1,", Play("Scenes/Level", "leave Player Cameras", "left", "leave Player Cameras"));
    }

    [Fact]
    public void EnemyTurnsToThePlayerAndMoves()
    {
        // The enemy starts at x 10 and ends at 9.95, which is 0.05 less and matches patrol.speed.
        // The y value of -0.00 is a tiny negative float rounded by the F2 format.
        Assert.Contains("enemy (9.95, -0.00, 0.00) 180°", Play("Scenes/Level", ""));
    }

    [Fact]
    public void TheEnemyAndCancelGoBackToTheMenu()
    {
        Assert.StartsWith("Scenes/MainMenu:", Play("Scenes/Level", "touch Player Enemy"));
        Assert.StartsWith("Scenes/MainMenu:", Play("Scenes/Ending", "Cancel"));
    }
}
