// One class, so the tests share the stand-in's static state one at a time.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives Wind and WindowModeToggle through the stub Engine frame by frame and checks the resulting
/// yaw, Screen values and saved fullscreen preference. Launch adds a toggle and runs 32 frames,
/// past the point where the toggle applies its mode. Tests reset PlayerPrefs, Screen or
/// Application.platform themselves because the stubs keep them in static fields.
/// </summary>
public class Tests
{
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    static WindowModeToggle Launch()
    {
        var toggle = new GameObject().AddComponent<WindowModeToggle>();
        Frames(32);
        return toggle;
    }

    static void AssertScreen(int width, int height, bool fullScreen)
    {
        Assert.Equal((width, height, fullScreen), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Fact]
    public void WindWalksWithinBoundsAndBouncesBack()
    {
        var go = new GameObject();
        go.transform.localEulerAngles = new Vector3(1, 0, 3);
        go.AddComponent<Wind>().setParams(114, 113, 112);
        float previous = 113;
        int bounces = 0;
        for (int i = 0; i < 600; i++)
        {
            Frames(1);
            var angles = go.transform.localEulerAngles;
            // Each frame may move the yaw by at most half a degree; the extra 0.0001 absorbs float
            // rounding.
            Assert.InRange(Math.Abs(angles.y - previous), 0, 0.5001f);
            Assert.InRange(angles.y, 112, 114);
            Assert.Equal((1f, 3f), (angles.x, angles.z));
            // A yaw sitting exactly on 112 or 114 must be followed by one strictly inside the
            // range, counted as a bounce; 600 frames must produce at least one.
            if (previous == 112 || previous == 114)
            {
                Assert.InRange(angles.y, 112.01f, 113.99f);
                bounces++;
            }
            previous = angles.y;
        }
        Assert.True(bounces > 0);
    }

    [Fact]
    public void StartWaitsThenAppliesDefaultOrSavedMode()
    {
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(800, 600, false);
        new GameObject().AddComponent<WindowModeToggle>();
        // After 30 frames the screen is still as set and nothing is saved; the next 2 frames apply
        // fullscreen at the stub's fixed 1920x1080 and save 1.
        Frames(30);
        AssertScreen(800, 600, false);
        Assert.False(PlayerPrefs.HasKey("fullscreen"));
        Frames(2);
        AssertScreen(1920, 1080, true);
        Assert.Equal(1, PlayerPrefs.GetInt("fullscreen"));

        // A saved preference overrides the default: 0 gives a 1280x720 window.
        PlayerPrefs.SetInt("fullscreen", 0);
        Launch();
        AssertScreen(1280, 720, false);
        PlayerPrefs.SetInt("fullscreen", 1);
        Launch();
        AssertScreen(1920, 1080, true);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android)]
    [InlineData(RuntimePlatform.IPhonePlayer)]
    public void MobileDeactivatesAndLeavesScreen(RuntimePlatform platform)
    {
        Application.platform = platform;
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(800, 600, false);
        var toggle = Launch();
        // Restores the platform before asserting, so a failed assert does not leave Android or
        // iPhone set for later tests.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Assert.False(toggle.gameObject.activeSelf);
        AssertScreen(800, 600, false);
    }

    [Fact]
    public void ToggleFlipsCurrentModeAndSavesIt()
    {
        PlayerPrefs.DeleteAll();
        var toggle = Launch();
        toggle.ToggleFullscreen();
        AssertScreen(1280, 720, false);
        Assert.Equal(0, PlayerPrefs.GetInt("fullscreen"));
        toggle.ToggleFullscreen();
        AssertScreen(1920, 1080, true);
        Assert.Equal(1, PlayerPrefs.GetInt("fullscreen"));
    }
}
