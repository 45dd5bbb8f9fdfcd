/*
 * xUnit tests drive the example as its start does, feeding lines to Program.Run, then read the
 * static engine state directly: objects through GameObject.Find, the scene through SceneManager,
 * and Time and Application. Play resets the quit flag, captures console output, rebuilds the build
 * list, queues a scene by name and runs one frame so that the scene is built and its scripts are
 * started before the test's own lines. Because Find sees only active objects, helpers such as Of
 * fail on a hidden object. Every frame is 0.02 s, so 50 frames make one second.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Opens a scene of the example's build, runs its first frame, then plays the lines as the start does.
    static string Play(string scene, params string[] lines)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Application.quitRequested = false;
        Program.Build();
        SceneManager.LoadScene(scene);
        // Without this frame the scene would only be pending, and Find would still see the
        // previous scene's objects.
        Run("frames 1");
        Run(lines);
        return output.ToString();
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    static Transform Of(string name) => GameObject.Find(name).transform;
    static float Z(string name) => Of(name).rotation.eulerAngles.z;
    static Vector2 Velocity => (GameObject.Find("magnet").GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).velocity;
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void BootOpensMenuWhoseStartOpensLvl1()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The test expects boot's starter to ask for Menu in the first frame, which the second
        // frame then builds, so Menu is listed before the click.
        Console.SetIn(new StringReader("frames 2\nclick Start\nframes 1\n"));
        Application.quitRequested = false;
        Program.Main();
        Assert.StartsWith("load boot\nload Menu\nscene Menu\n", output.ToString());
        Assert.Contains("load lvl1\nscene lvl1\n  magnet (0, 0, 0)", output.ToString());
    }

    [Fact]
    public void MagnetFacesTheMouse()
    {
        Play("lvl1");
        // Mouse 400 300 maps onto the magnet itself, since the camera sits on it at 60 pixels a
        // unit: 400 400 aims up (0), 300 300 left (90), 400 200 down (180), 500 300 right (270).
        foreach ((string mouse, float z) in new[] { ("400 400", 0f), ("300 300", 90f), ("400 200", 180f), ("500 300", 270f) })
        {
            Run("mouse " + mouse, "frames 1");
            Assert.Equal(z, Z("magnet"), 3);
        }
    }

    [Fact]
    public void AttractorPullsByTheAngleBetweenItAndTheMagnet()
    {
        // Alone, the attractor 4 above pulls with 100 / (4 + 1)² = 4 for one 0.02 s frame.
        foreach ((string mouse, float vy) in new[] { ("400 400", 0.08f), ("300 300", 0f), ("400 200", -0.08f) })
        {
            Play("lvl1");
            // Pulser and turner are switched off so only the attractor acts; Play rebuilds lvl1 on
            // each pass, undoing this.
            GameObject.Find("pulser").SetActive(false);
            GameObject.Find("turner").SetActive(false);
            // press lasts one frame, so after 4 frames the velocity holds a single frame's push of
            // 4 × 0.02 = 0.08, with no drag to wear it down.
            Run("mouse " + mouse, "press", "frames 4");
            Assert.Equal(vy, Velocity.y, 4);
            Assert.Equal(0, Velocity.x, 4);
        }
        // Held, it pushes again once 0.1 s has passed; released, nothing pulls.
        Run("frames 4");
        Assert.True(Velocity.y < -0.15f);
        float held = Velocity.y;
        Run("release", "frames 20");
        // Equality is exact because the stub body has no drag and no force acts once released.
        Assert.Equal(held, Velocity.y);
    }

    [Fact]
    public void PulserIsOnForIntervalTimesDutyOfEachCycle()
    {
        // Interval 2, duty 0.25, offset 1: off until its cycle starts again 1 s on, then on for 0.5 s.
        Play("lvl1");
        // After Play's frame the pulser is off; 59 more make 60 frames, 1.2 s, inside the
        // on-window from 1 to 1.5 s; 30 more reach 1.8 s, past it.
        foreach ((int frames, bool on) in new[] { (0, false), (59, true), (30, false) })
        {
            Run("frames " + frames);
            // Find still returns the pulser while it is off, so disabler keeps the object active
            // and only changes its strength, colour and z.
            GameObject pulser = GameObject.Find("pulser");
            Assert.Equal(on ? 50 : 0, (pulser.GetComponent(typeof(attract)) as attract).strength);
            Assert.Equal(on ? 1 : 0, (pulser.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.r);
            Assert.Equal(on ? 0 : 0.1f, pulser.transform.position.z);
        }
    }

    [Fact]
    public void MoverGoesAlongItsPointsAtOneSpeedThenStartsAgain()
    {
        // Points (-3, -6), (0, -6), (0, -7): 4 units each 4 s, from 1 s in.
        Play("lvl1", "frames 1");
        Assert.Equal(-2, Of("mover").position.x, 3);
        // 125 frames, 2.5 s, bring it to 3.5 units along, (0, -6.5); 35 more, 0.7 s, reach 4.2,
        // which wraps to 0.2 from the start, (-2.8, -6).
        Run("frames 125");
        Assert.Equal(0, Of("mover").position.x, 3);
        Assert.Equal(-6.5, Of("mover").position.y, 3);
        Run("frames 35");
        Assert.Equal(-2.8, Of("mover").position.x, 1);
        Assert.Equal(-6, Of("mover").position.y, 3);
    }

    [Fact]
    public void TurnerTurnsOnceEachInterval()
    {
        Play("lvl1");
        // Made outside a scene build, this object is started by the next frame; its clockwise
        // stays at the default.
        new GameObject("anticlockwise").AddComponent<rotationaaa>().interval = 4;
        Run("frames 50");
        // The clockwise turn of 90 from 0 reads 270, because eulerAngles wraps -90 into 0 to 360.
        Assert.Equal(270, Z("turner"), 3);
        Assert.Equal(88.2, Z("anticlockwise"), 3);
    }

    [Fact]
    public void CameraFollowsTheMagnet()
    {
        Play("lvl1");
        // Moved directly rather than through the body; one frame later camfollow has put the
        // camera on it, keeping z at -10.
        Of("magnet").position = new Vector3(2, 3, 0);
        Run("frames 1");
        Vector3 p = Of("Main Camera").position;
        Assert.Equal((2f, 3f, -10f), (p.x, p.y, p.z));
    }

    [Fact]
    public void TriggersOpenTheNextLevelRestartTheLevelOrQuit()
    {
        Play("lvl1");
        Of("magnet").position = Of("hazard").position;
        // The first frame sends OnTriggerEnter2D and requests the load, the second builds the
        // scene; a fresh lvl1 has the magnet back at 0.
        Run("frames 2");
        Assert.Equal("lvl1", Scene);
        Assert.Equal(0, Of("magnet").position.y);
        Of("magnet").position = Of("exit").position;
        Run("frames 2");
        Assert.Equal("lvl2", Scene);
        Of("magnet").position = Of("door").position;
        // Quitting sets the flag at once, so one frame is enough.
        Run("frames 1");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EscapePausesAndPlaysOn()
    {
        // Escape is read in the first of these two frames; from then timeScale 0 makes deltaTime
        // 0, so bodies and timed scripts stand still while the magnet still turns to the mouse.
        Play("lvl1", "key escape", "frames 2");
        float turner = Z("turner");
        Run("mouse 300 300", "press", "frames 10");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("darkC"));
        Assert.Equal(turner, Z("turner"));
        Assert.Equal(0, Of("magnet").position.x);
        Assert.Equal(90, Z("magnet"), 3);
        Run("key escape", "frames 3");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("darkC"));
        Assert.NotEqual(turner, Z("turner"));
    }

    [Fact]
    public void PauseMenuResumesRestartsAndQuits()
    {
        Play("lvl1", "key escape", "frames 1", "click resume", "frames 2");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("darkC"));
        // Holding the aim down moves the magnet off y 0, so the check after restart shows the
        // level was rebuilt with time running again.
        Run("mouse 400 200", "press", "frames 20", "key escape", "frames 1", "click restart", "frames 2");
        Assert.Equal(0, Of("magnet").position.y);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("darkC"));
        // The click runs the handler at once, so the flag is set without another frame.
        Run("key escape", "frames 1", "click quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void BracketKeysStepThroughTheBuild()
    {
        Play("lvl1", "key ]", "frames 2");
        Assert.Equal("lvl2", Scene);
        // lvl2 is build index 3, so ] asks for 4; the out-of-range index prints an error naming
        // the number and the scene stays lvl2.
        Assert.Contains("error: scene 4 is not in the build", Play("lvl2", "key ]", "frames 2"));
        Assert.Equal("lvl2", Scene);
        Run("key [", "frames 2");
        Assert.Equal("lvl1", Scene);
        // From lvl1, index 2, [ goes to index 1, Menu.
        Run("key [", "frames 2");
        Assert.Equal("Menu", Scene);
    }
}
