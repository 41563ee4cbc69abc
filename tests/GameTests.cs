/*
 * Drives the program's own scene through Scene.Play strings, in the same frame-count, keys and
 * Axis=value form the console loop reads, then checks the Text counters, transforms and
 * Engine.objects. Mine, Theirs and Keys let each theory run once per side by name. Put clones a
 * side's prefab into the running scene. Catch builds on Put to hand a side suns. Timings are
 * counted in frames of Time.deltaTime 0.02, so 50 frames make one second.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the start's own scene a line at a time, as the program does: each job on each side, then
/// the rules the jobs rest on. The engine's state is static, so the tests of this one class run one
/// at a time, each on a fresh scene.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so Build runs per test and Engine.Clear empties the
    /// objects, the overlap pairs and the clock.
    /// </summary>
    Scene scene = Scene.Build();

    Side Mine(string name) => name == "Blue" ? scene.blue : scene.red;

    Side Theirs(string name) => name == "Blue" ? scene.red : scene.blue;

    // The switch key, the build-or-fire key and the axis of each side.
    static string[] Keys(string name) => name == "Blue" ? new[] { "s", "space", "BlueController" } : new[] { "left", "right", "RedController" };

    /// <summary>
    /// Instantiate clones the prefab's components, velocity included, and the new GameObject joins
    /// Engine.objects, so the copy moves and starts on the next frame.
    /// </summary>
    static GameObject Put(GameObject prefab, float x, float y) => UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    static float X(GameObject thing) => thing.transform.position.x;

    static float Y(GameObject thing) => thing.transform.position.y;

    static float Height(Side side) => side.platform.transform.localScale.y;

    /// <summary>
    /// Each sun is put on the claw, so one frame, moving it only 1.5 × 0.02, still finds the
    /// overlap and sends the trigger enter.
    /// </summary>
    void Catch(Side side, int suns)
    {
        for (int i = 0; i < suns; i++)
        {
            Put(side.sun, X(side.claw), Y(side.claw));
        }
        scene.Play("");
    }

    [Fact]
    public void CountersStartAtNoSunsAndThreeLives()
    {
        // One frame runs the counters' Start and Update, so their text is set; before it, the text
        // is null.
        scene.Play("");
        Assert.Equal(new[] { "Blue Sun Count: 0", "Blue Lives Left: 3", "Red Sun Count: 0", "Red Lives Left: 3" }, new[] { scene.blue.suns.text, scene.blue.lives.text, scene.red.suns.text, scene.red.lives.text });
    }

    [Theory, InlineData("Blue"), InlineData("Red")]
    public void TwoSunsAppearEverySecondInTheSideBands(string name)
    {
        var side = Mine(name);
        scene.Play("");
        var suns = Engine.objects.Where(o => o.tag == side.sun.tag).ToList();
        Assert.Equal(2, suns.Count);
        // Abs lets the same bands hold for Blue's negative x and Red's mirrored positive x.
        Assert.InRange(Math.Abs(X(suns[0])), 15, 19);
        Assert.InRange(Math.Abs(X(suns[1])), 20, 24);
        Assert.All(suns, sun => Assert.InRange(Y(sun), -2, 2));
        // With the first frame this makes 50 frames, one second; the count is still 2 then and 4
        // by frame 52.
        scene.Play("49");
        Assert.Equal(2, Scene.InPlay(side.sun));
        scene.Play("2");
        Assert.Equal(4, Scene.InPlay(side.sun));
    }

    [Theory, InlineData("Blue"), InlineData("Red")]
    public void ASunPaysOnlyWhenItMeetsTheClaw(string name)
    {
        var side = Mine(name);
        scene.Play("");
        Put(side.sun, X(side.claw), 0);
        Put(side.sun, X(side.platform), 0);
        scene.Play("");
        Assert.Equal(name + " Sun Count: 1", side.suns.text);
        Assert.Equal(2, Scene.InPlay(side.sun));
    }

    [Theory, InlineData("Blue"), InlineData("Red")]
    public void TheAxisMovesTheClawOrTheLaserAndAHeldSwitchWaitsTwoSeconds(string name)
    {
        var (side, keys) = (Mine(name), Keys(name));
        scene.Play($"10 {keys[2]}=1");
        Assert.Equal(1, Y(side.claw), 3);
        Assert.Equal(0, Y(side.laser), 3);
        // With the switch key held, the axis moves the laser and leaves the claw at 1; 100 frames
        // are the two seconds.
        scene.Play($"100 {keys[0]} {keys[2]}=-1");
        Assert.Equal(1, Y(side.claw), 3);
        Assert.Equal(-10, Y(side.laser), 3);
        // Once those two seconds have passed, holding the switch again gives the axis back to the
        // claw.
        scene.Play($"5 {keys[0]} {keys[2]}=1");
        Assert.True(Y(side.claw) > 1);
    }

    [Theory, InlineData("Blue"), InlineData("Red")]
    public void BuildingGrowsThePlatformATenthForASunEveryHalfSecondUntilItPassesTwo(string name)
    {
        var side = Mine(name);
        Catch(side, 15);
        scene.Play($"2 {Keys(name)[1]}");
        Assert.Equal(1.1, Height(side), 3);
        Assert.Equal(name + " Sun Count: 14", side.suns.text);
        // The claw rises out of the suns' way while the key is held, so no sun is caught meanwhile.
        scene.Play($"600 {Keys(name)[1]} {Keys(name)[2]}=1");
        Assert.Equal(2, Height(side), 3);
        // From 1.1 to 2 is nine more tenths at a sun each, so 14 − 9 = 5 suns are left.
        Assert.Equal(name + " Sun Count: 5", side.suns.text);
    }

    [Theory, InlineData("Blue"), InlineData("Red")]
    public void FiringPutsAShotHalfAUnitTowardTheOtherSideForASun(string name)
    {
        var (side, keys) = (Mine(name), Keys(name));
        Catch(side, 2);
        // The switch comes first, so the build-or-fire key fires rather than builds.
        scene.Play(keys[0]);
        // Held for two frames: one shot, moved one frame's step from 8.5.
        scene.Play($"2 {keys[1]}");
        var shot = Engine.objects.Single(o => o.tag == side.shot.tag);
        // 8.5 − 10 × 0.02 = 8.3.
        Assert.Equal(8.3, Math.Abs(X(shot)), 3);
        Assert.Equal(name + " Sun Count: 1", side.suns.text);
    }

    [Theory, InlineData("Blue"), InlineData("Red")]
    public void AShotThatReachesTheOtherLaserTakesALife(string name)
    {
        var (side, other) = (Mine(name), Theirs(name));
        // At y 3 the shot's box, 2.5 to 3.5, passes over the platform, which is 4 tall and spans
        // −2 to 2.
        other.laser.transform.position = new Vector3(X(other.laser), 3, 0);
        Put(side.shot, X(other.laser) / 2, 3);
        // The shot starts 4.5 from the laser and closes 0.2 a frame, so the boxes meet well inside
        // 30 frames.
        scene.Play("30");
        Assert.EndsWith("Lives Left: 2", other.lives.text);
        Assert.Equal(0, Scene.InPlay(side.shot));
    }

    [Theory, InlineData("Blue"), InlineData("Red")]
    public void WithNoSunNothingIsBuiltOrFired(string name)
    {
        var (side, keys) = (Mine(name), Keys(name));
        scene.Play(keys[1]);
        scene.Play(keys[0]);
        scene.Play(keys[1]);
        Assert.Equal(1, Height(side));
        Assert.Equal(0, Scene.InPlay(side.shot));
    }

    [Theory, InlineData("Blue"), InlineData("Red")]
    public void AShotStoppedByThePlatformOrAShotCostsNoLife(string name)
    {
        var (side, other) = (Mine(name), Theirs(name));
        other.laser.transform.position = new Vector3(X(other.laser), 3, 0);
        // The shot at y 0 runs into the other side's platform; the one at y 3 meets the other
        // side's shot head on.
        Put(side.shot, 0, 0);
        Put(side.shot, 0, 3);
        Put(other.shot, X(other.laser) / 2, 3);
        scene.Play("60");
        Assert.All(new[] { side.lives.text, other.lives.text }, lives => Assert.EndsWith("Lives Left: 3", lives));
        Assert.Equal(0, Scene.InPlay(side.shot) + Scene.InPlay(other.shot));
    }

    [Theory, InlineData("Blue"), InlineData("Red")]
    public void OneSidesKeysLeaveTheOtherSideAlone(string name)
    {
        var (other, keys) = (Theirs(name), Keys(name));
        Catch(other, 2);
        // Only this side's keys are held, with the other side's suns in hand to build or fire.
        scene.Play($"10 {keys[1]} {keys[2]}=1");
        scene.Play($"{keys[0]} {keys[1]} {keys[2]}=1");
        scene.Play($"10 {keys[1]} {keys[2]}=1");
        // Claw and laser at 0 and the platform at height 1 show nothing on the other side moved or
        // grew.
        Assert.Equal((0f, 0f, 1f), (Y(other.claw), Y(other.laser), Height(other)));
        Assert.Equal(0, Scene.InPlay(other.shot));
        Assert.EndsWith("Sun Count: 2", other.suns.text);
    }
}
