/*
 * Tests drive the example's Level the way the program's host does: the field gives each test a
 * newly built level, which the test then plays with frames of held keys, trigger enters and exits,
 * and time passing. Small helpers read back velocities, animator states, sprite and clip names,
 * the active scene and the ignored collider pairs. A new level clears held keys and coroutines,
 * and ignored pairs left over from earlier tests name colliders of earlier levels, so they never
 * match the new ones.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in keeps its state in static members: one class, so that the tests run one after another,
// each on a fresh level built by the example's own code.
public class LevelTests
{
    readonly Level level = new Level();

    /// <summary>
    /// Each helper looks its object up by name on every call, so after a scene load it reads the
    /// rebuilt object and not the old one.
    /// </summary>
    Vector2 Velocity(string player) => level[player].GetComponent<Rigidbody2D>().velocity;
    string Animation(string player) => level[player].GetComponent<Animator>().state;
    string Sprite(string name) => level[name].GetComponent<SpriteRenderer>().sprite.name;
    string Played(string name) => level[name].GetComponent<AudioSource>().played?.name;
    string Scene => SceneManager.GetActiveScene().name;

    bool Through(string door, string player) =>
        Physics2D.GetIgnoreCollision(level[door].GetComponent<Collider2D>(), level[player].GetComponent<Collider2D>());

    /// <summary>
    /// The soul moves at 10 with the arrows and the scientist at 13 with Z, Q, S and D; the frame
    /// with no key stops the player and leaves the idle animation facing the last direction walked.
    /// </summary>
    [Theory]
    [InlineData(KeyCode.LeftArrow, -10, 0, "AmeLeft", "AmeIdleLeft")]
    [InlineData(KeyCode.RightArrow, 10, 0, "AmeRight", "AmeIdleRight")]
    [InlineData(KeyCode.UpArrow, 0, 10, "AmeBack", "AmeIdleBack")]
    [InlineData(KeyCode.DownArrow, 0, -10, "AmeFace", "AmeIdleFace")]
    [InlineData(KeyCode.Q, -13, 0, "SciLeft", "SciIdleLeft")]
    [InlineData(KeyCode.D, 13, 0, "SciRight", "SciIdleRight")]
    [InlineData(KeyCode.Z, 0, 13, "SciBack", "SciIdleBack")]
    [InlineData(KeyCode.S, 0, -13, "SciFace", "SciIdleFace")]
    public void PlayersWalkWithTheirKeysAndIdleFacingTheLastDirection(KeyCode key, float x, float y, string walk, string idle)
    {
        // The walk animation's prefix picks the player: "AmeLeft" gives J1Ame, "SciLeft" gives
        // J2Scientifique.
        string player = walk.StartsWith("Ame") ? "J1Ame" : "J2Scientifique";
        level.Frame(key);
        Assert.Equal(new Vector2(x, y), Velocity(player));
        Assert.Equal(walk, Animation(player));
        level.Frame();
        Assert.Equal(new Vector2(0, 0), Velocity(player));
        Assert.Equal(idle, Animation(player));
    }

    [Fact]
    public void SoulDashesWithSpaceWhileAnArrowIsHeldThenWaitsEightSeconds()
    {
        // Space must go down in a frame where an arrow is already held, so the arrow is held alone
        // for one frame first.
        level.Frame(KeyCode.RightArrow);
        level.Frame(KeyCode.RightArrow, KeyCode.Space);
        Assert.Equal(new Vector2(50, 0), Velocity("J1Ame"));
        // After 0.3 seconds the dash at 50 ends and the soul goes back to the arrow's 10.
        MonoBehaviour.PassTime(0.3f);
        Assert.Equal(new Vector2(10, 0), Velocity("J1Ame"));

        // Within the eight seconds after a dash, Space leaves the speed at 10.
        level.Frame(KeyCode.RightArrow);
        level.Frame(KeyCode.RightArrow, KeyCode.Space);
        Assert.Equal(new Vector2(10, 0), Velocity("J1Ame"));

        // A total of 8.3 seconds has now passed since the first dash, so a dash works again.
        MonoBehaviour.PassTime(8f);
        level.Frame(KeyCode.RightArrow);
        level.Frame(KeyCode.RightArrow, KeyCode.Space);
        Assert.Equal(new Vector2(50, 0), Velocity("J1Ame"));
        // The dash ends with the velocity of the arrow held last, here up (0, 10), not of the
        // dash's direction.
        level.Frame(KeyCode.UpArrow);
        MonoBehaviour.PassTime(0.3f);
        Assert.Equal(new Vector2(0, 10), Velocity("J1Ame"));
    }

    [Fact]
    public void BeingCaughtShowsVictSciFreezesBothPlayersAndRRestarts()
    {
        // Both players are moving when the scientist enters GameOver; the next frame with the same
        // keys finds both stopped.
        level.Frame(KeyCode.RightArrow, KeyCode.D);
        level.Enter("GameOver", "J2Scientifique");
        Assert.True(level["VictSci"].activeSelf);
        level.Frame(KeyCode.RightArrow, KeyCode.D);
        Assert.Equal(new Vector2(0, 0), Velocity("J1Ame"));
        Assert.Equal(new Vector2(0, 0), Velocity("J2Scientifique"));

        var soul = level["J1Ame"];
        // R after the loss loads Scene1 again: new objects replace the old ones and VictSci is
        // hidden again.
        level.Frame(KeyCode.R);
        Assert.NotSame(soul, level["J1Ame"]);
        Assert.Equal("Scene1", Scene);
        Assert.False(level["VictSci"].activeSelf);
    }

    [Fact]
    public void SwitchFlipsItsSmallDoorsAndASecondPressFlipsThemBack()
    {
        // The scientist on the switch flips both small doors to their V sprites, turns the switch
        // on and plays one of its two clicks.
        level.Enter("Interrupteur", "J2Scientifique");
        Assert.Equal("PorteSciV", Sprite("PorteSci"));
        Assert.Equal("PorteAmeV", Sprite("PorteAme"));
        Assert.Equal("InterrupteurOn", Sprite("Interrupteur"));
        Assert.Contains(Played("Interrupteur"), new[] { "Switch1", "Switch2" });

        // While the switch is still held down, another player or a non-player collider such as
        // Escaliers flips nothing.
        level.Enter("Interrupteur", "J1Ame");
        Assert.Equal("PorteSciV", Sprite("PorteSci"));
        level.Enter("Interrupteur", "Escaliers");
        Assert.Equal("PorteSciV", Sprite("PorteSci"));

        // Once both players have left, the next press flips the doors and the switch back.
        level.Exit("Interrupteur", "J2Scientifique");
        level.Exit("Interrupteur", "J1Ame");
        level.Enter("Interrupteur", "J1Ame");
        Assert.Equal("PorteSci", Sprite("PorteSci"));
        Assert.Equal("PorteAme", Sprite("PorteAme"));
        Assert.Equal("InterrupteurOff", Sprite("Interrupteur"));
    }

    [Fact]
    public void BigDoorSwitchOpensTheBigDoorForTheSoulUntilSheLeavesAndClosesIt()
    {
        // The door stays open after the soul leaves the switch.
        level.Enter("InterrupteurGrossePorte", "J1Ame");
        level.Exit("InterrupteurGrossePorte", "J1Ame");
        Assert.Equal("GrossePorteO", Sprite("GrossePorte"));
        Assert.Equal("DoorOpen", Played("InterrupteurGrossePorte"));
        // Through the open big door only the soul passes, and only until she leaves it.
        level.Enter("GrossePorte", "J2Scientifique");
        level.Enter("GrossePorte", "J1Ame");
        Assert.True(Through("GrossePorte", "J1Ame"));
        Assert.False(Through("GrossePorte", "J2Scientifique"));
        level.Exit("GrossePorte", "J1Ame");
        Assert.False(Through("GrossePorte", "J1Ame"));

        // With the soul inside, the scientist on the switch closes the door; her leaving then ends
        // her passage.
        level.Enter("GrossePorte", "J1Ame");
        level.Enter("InterrupteurGrossePorte", "J2Scientifique");
        Assert.Equal("GrossePorte", Sprite("GrossePorte"));
        Assert.Equal("DoorClose", Played("InterrupteurGrossePorte"));
        level.Exit("GrossePorte", "J1Ame");
        Assert.False(Through("GrossePorte", "J1Ame"));
    }

    [Fact]
    public void SmallDoorsLetTheirPlayerThroughUntilItLeaves()
    {
        level.Enter("PorteSci", "J2Scientifique");
        level.Enter("PorteAme", "J1Ame");
        Assert.True(Through("PorteSci", "J2Scientifique"));
        Assert.True(Through("PorteAme", "J1Ame"));

        level.Exit("PorteSci", "J2Scientifique");
        level.Exit("PorteAme", "J1Ame");
        Assert.False(Through("PorteSci", "J2Scientifique"));
        Assert.False(Through("PorteAme", "J1Ame"));
    }

    [Fact]
    public void PorteAmeLetsTheSoulThrough()
    {
        level.Enter("PorteJ1Ame", "J1Ame");
        Assert.True(Through("PorteJ1Ame", "J1Ame"));
    }

    [Fact]
    public void PorteSciLetsTheScientistThrough()
    {
        level.Enter("PorteJ2Sci", "J2Scientifique");
        Assert.True(Through("PorteJ2Sci", "J2Scientifique"));
    }

    /// <summary>
    /// Each stair entry by the soul loads the next scene, and the level is rebuilt each time; in
    /// Scene3 the entry shows VictAme instead of loading a scene.
    /// </summary>
    [Fact]
    public void StairsLeadThroughTheThreeScenesToTheSoulsVictoryThenRRestarts()
    {
        level.Enter("Escaliers", "J1Ame");
        Assert.Equal("Scene2", Scene);
        level.Enter("Escaliers", "J1Ame");
        Assert.Equal("Scene3", Scene);
        Assert.False(level["VictAme"].activeSelf);
        level.Enter("Escaliers", "J1Ame");
        Assert.Equal("Scene3", Scene);
        Assert.True(level["VictAme"].activeSelf);

        level.Frame(KeyCode.R);
        Assert.Equal("Scene1", Scene);
        Assert.False(level["VictAme"].activeSelf);
    }

    /// <summary>
    /// Each door ignores the other player, the big door stays shut without its switch, and the
    /// scientist cannot use the stairs.
    /// </summary>
    [Fact]
    public void WrongPlayerOrClosedBigDoorChangesNothing()
    {
        level.Enter("PorteSci", "J1Ame");
        level.Enter("PorteAme", "J2Scientifique");
        level.Enter("PorteJ1Ame", "J2Scientifique");
        level.Enter("GrossePorte", "J1Ame");
        level.Enter("Escaliers", "J2Scientifique");
        Assert.False(Through("PorteSci", "J1Ame"));
        Assert.False(Through("PorteAme", "J2Scientifique"));
        Assert.False(Through("PorteJ1Ame", "J2Scientifique"));
        Assert.False(Through("GrossePorte", "J1Ame"));
        Assert.Equal("Scene1", Scene);
    }

    [Fact]
    public void RBeforeTheEndDoesNothing()
    {
        // Without a victory or a loss shown, R loads nothing, so the soul is still the same
        // object.
        var soul = level["J1Ame"];
        level.Frame(KeyCode.R);
        Assert.Same(soul, level["J1Ame"]);
    }
}
