/*
 * Checks the three screens against a fresh Level. The constructor clears each screen's static
 * isShow flag and runs half a second so every script has started. Each test then opens screens
 * through their static ScreenOpen calls and, after stepped frames, checks panel angles, sounds,
 * the player, the music, fuel and the loaded scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests
{
    readonly Level level;

    public ScreenTests()
    {
        ScreenComplete.isShow = false;
        ScreenFail.isShow = false;
        ScreenInfo.isShow = false;
        level = new Level();
        level.Run(0.5f);
    }

    [Fact]
    public void WinSwingsInSoundsOnceAndClosesToLevelOneWithFuelRefilled()
    {
        ScreenComplete.ScreenOpen();
        level.Run(1);
        // Accepts 360 degrees give or take 22.5, measured one second after opening.
        Assert.InRange(level.complete.rectTransformText_.eulerAngles.z, 337.5f, 382.5f);
        AssertShownSoundingOnceThenClosed(level.complete, level.complete.ScreenClose, 1);
    }

    [Fact]
    public void FirstLossStopsThePlayerAddsItsReasonAndClosesToTheSameLevel()
    {
        ScreenFail.ScreenOpen("Crashed");
        // The second call comes while the first is shown, and the text check below expects only
        // the first reason kept.
        ScreenFail.ScreenOpen("Out of fuel");
        level.Run(1);
        Assert.False(level.player.GetComponent<SphereCollider>().enabled);
        Assert.False(level.player.audioSource.isPlaying);
        Assert.Equal("Level failed\nCrashed", ScreenFail.text.text);
        // Build index 2 is the scene the Level constructor loaded, so a loss expects the same
        // level reloaded, while a win expects scene 1.
        AssertShownSoundingOnceThenClosed(level.fail, level.fail.ScreenClose, 2);
    }

    // The result panel is in, its sound plays once, and its close button swings it out, loads the
    // scene and refills the fuel.
    void AssertShownSoundingOnceThenClosed(MonoBehaviour panel, System.Action close, int buildIndex)
    {
        AudioSource sound = panel.GetComponent<AudioSource>();
        // A z angle from 0 to 1 means the panel has swung in, and 89 to 90 below means it has
        // swung out.
        Assert.InRange(panel.transform.eulerAngles.z, 0, 1);
        Assert.True(sound.isPlaying);
        // Stopping the sound by hand and running a tenth of a second checks that no script starts
        // it again.
        sound.Stop();
        level.Run(0.1f);
        Assert.False(sound.isPlaying);

        // Fuel is emptied first, so the equality at the end shows that closing refilled it.
        Fuel.fuel = 0;
        close();
        level.Run(1);
        Assert.InRange(panel.transform.eulerAngles.z, 89, 90);
        Assert.Equal(buildIndex, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(Fuel.maxFuel, Fuel.fuel);
    }

    [Fact]
    public void NoticeStopsThePlayerAndClosesTwoSecondsAfterItsLastOpen()
    {
        ScreenInfo.ScreenOpen();
        level.Run(1.5f);
        // Reopening at 1.5 s restarts the count: at 3 s the notice is still in, and only 0.6 s
        // later, 2.1 s after the last open, is it gone.
        ScreenInfo.ScreenOpen();
        level.Run(1.5f);
        Assert.InRange(level.info.transform.eulerAngles.z, 0, 1);
        Assert.False(level.player.audioSource.isPlaying);
        level.Run(0.6f);
        Assert.False(ScreenInfo.isShow);
    }

    [Fact]
    public void MusicStaysSilentWhileAResultIsUp()
    {
        Assert.True(level.music.isPlaying);
        ScreenComplete.ScreenOpen();
        level.Run(0.1f);
        Assert.False(level.music.isPlaying);
        // Music restarted by hand while a result is up is expected to be silenced again within a
        // tenth of a second.
        level.music.Play();
        level.Run(0.1f);
        Assert.False(level.music.isPlaying);
    }

    [Fact]
    public void ResultScreensBlockEachOtherAndTheNotice()
    {
        ScreenFail.ScreenOpen("Crashed");
        ScreenComplete.ScreenOpen();
        Assert.False(ScreenComplete.isShow);

        // Clearing the flag directly, without ScreenClose, lets the win screen open; then fail and
        // info must stay shut and the fail text keeps the earlier reason.
        ScreenFail.isShow = false;
        ScreenComplete.ScreenOpen();
        ScreenFail.ScreenOpen("Out of fuel");
        ScreenInfo.ScreenOpen();
        Assert.False(ScreenFail.isShow);
        Assert.False(ScreenInfo.isShow);
        Assert.Equal("Level failed\nCrashed", ScreenFail.text.text);
    }
}
