/*
 * xUnit tests that play a fresh Scene for a set time and check its results. Play clears Engine's
 * scene list, timers and clock before building, because GameObjects register in that static
 * engine. Statics such as Constant, AlertComponent.deactive and PlayerPrefs survive the reset, so
 * tests set the ones they depend on, and the Scene constructor rewrites both saved preferences.
 */
using UnityEngine;
using Xunit;

public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each fact starts from episode 1, level 1
    /// played for 0.1 s. Tests that call Play again reset the engine, and this scene's objects stop
    /// running there.
    /// </summary>
    readonly Scene s = Play(1, 1);

    static Scene Play(int episode, int level, int tutorial = 0, float seconds = 0.1f)
    {
        Engine.Reset();
        var s = new Scene(episode, level, tutorial);
        Engine.Run(seconds);
        return s;
    }

    // Episode 4 takes episode 1's levels; a hide tutorial stops a ghost.
    [Theory]
    [InlineData(1, 1, 0, 1, 0, false, 3.5f, true)]
    [InlineData(2, 2, 3, 3, 1, true, 0, false)]
    [InlineData(4, 2, 0, 2, 0, true, 3, false)]
    public void LevelIsBuilt(int episode, int saved, int replay, int level, int levels, bool ghost, float speed, bool alert)
    {
        AlertComponent.deactive = false;
        Constant.ReplayLevel = replay;
        var s = Play(episode, saved);
        // The second row shows a nonzero ReplayLevel (3) winning over the saved level (2) and
        // being cleared to 0.
        Assert.Equal((level, 0), (Constant.CurrLevel, Constant.ReplayLevel));
        var data = new[] { s.spawner.levelEp1, s.spawner.levelEp2, s.spawner.levelEp3 }[levels][level - 1];
        var neighbour = s.neighbor.GetComponent<NeighbourController>();
        Assert.Equal((data.NeighbourStartPosition.position, data.PlayerStartPosition.position, data.timer, ghost, speed, 1f, data.AnimController),
            (s.neighbor.transform.position, s.player.transform.position, neighbour.levelTimer, neighbour.isGhost, s.agent.speed, s.camera.farClipPlane, s.neighbor.GetComponent<Animator>().runtimeAnimatorController));
        // Play already ran 0.1 s, so the flag is checked at 2.0 s and again at 2.1 s.
        Engine.Run(1.9f);
        Assert.False(AlertComponent.deactive);
        Engine.Run(0.1f);
        Assert.Equal(alert, AlertComponent.deactive);
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(2, 3)]
    public void PatrolLoopsOrStops(int episode, float z)
    {
        // Episode 1 patrols (3, 0, 1) then (3, 0, 3) and loops back toward z 1. Episode 2 patrols
        // (4, 0, 1) then (4, 0, 3) without looping and stays at z 3 by 2.7 s.
        Assert.InRange(Play(episode, 1, 0, 2.7f).neighbor.transform.position.z, z - 0.3f, z + 0.3f);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void PlayerCameraGetsTheTutorialsButtonUntilItLeavesAndOneClickCollectsOnce(int tutorial)
    {
        var s = Play(1, 1, tutorial);
        var pin = s.pin;
        (pin.collectBtn, pin.interactionBtn) = (s.pictures.collectBtn, s.pictures.interactionBtn);
        pin.OnTriggerEnter(s.playerCam);
        Assert.Equal((tutorial == 0, tutorial != 0), (pin.collectCanvas.activeSelf && pin.collectBtn.activeSelf, pin.interactionBtn.activeSelf));
        pin.OnTriggerExit(s.playerCam);
        Assert.False(pin.collectCanvas.activeSelf || pin.interactionBtn.activeSelf);
        pin.OnTriggerEnter(s.playerCam);
        s.Use(s.pictures);
        s.Use(s.pictures);
        Assert.Single(s.manager.inventory);
    }

    [Fact]
    public void ClickCollectsAndWinsOnceHidden()
    {
        s.Use(s.pin);
        Assert.Equal((true, true, 1, 7), (PreferenceManager.pinPlacement, s.pin.targetBtn.activeSelf, Interactable.collectableValue, s.manager.inventory[0]));
        // The pin must still be active 1.45 s after the click, and hidden with the win shown 0.1 s
        // later.
        Engine.Run(1.45f);
        Assert.Equal((0, true, false), (Interactable.collectableValue, s.pin.gameObject.activeSelf, s.hud.levelWinPanel.activeSelf));
        Engine.Run(0.1f);
        Assert.Equal((false, true, new Vector3(0, 0.5f, 2)), (s.pin.gameObject.activeSelf, s.hud.levelWinPanel.activeSelf, s.pin.transform.position));
    }

    [Fact]
    public void SecondUseOfPicturesWinsTwoSecondsLaterAndCounterStartsOver()
    {
        var p = s.pictures;
        s.Use(p);
        Assert.Equal((false, false, true, 1), (p.pictureFour.activeSelf, p.interactionBtn.transform.parent.gameObject.activeSelf, p.swapPicSound.isPlaying, s.hud.getLevel9Counter()));
        s.Use(p);
        Engine.Run(1.9f);
        Assert.Equal((true, 0, false), (p.missTReact.isPlaying, s.hud.getLevel9Counter(), s.hud.levelWinPanel.activeSelf));
        // At 2.1 s after the second use, a third use finds the win shown and counts 1 again.
        Engine.Run(0.2f);
        s.Use(p);
        Assert.Equal((true, 1), (s.hud.levelWinPanel.activeSelf, s.hud.getLevel9Counter()));
    }

    [Fact]
    public void TestHudShowsAndHidesItsButtonAndDrainsTheFillToZero()
    {
        var hud = s.testHud;
        hud.ShowInteractionBtn();
        Assert.True(hud.interactionBtn.activeSelf);
        hud.HideInteractionBtn();
        hud.ImageFilling();
        Engine.Run(2.1f);
        Assert.True(!hud.interactionBtn.activeSelf && hud.filledImage.fillAmount < 0.001f);
    }
}
