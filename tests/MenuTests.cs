/*
 * Drives the main menu and car-selection screen with clicks and pointer enter and exit events. It
 * checks page switching, sound toggles, player-count panels, joining, colour choice, readiness
 * messages and the move to the match level. GameManager keeps the player list, sound flags and car
 * materials across level loads, so state set here can be read back after Application.LoadLevel. A
 * player is added the first time a panel's head or join button is clicked, and Continue proceeds
 * only when at least two players have all chosen colours.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void PagesSwitchAndQuitEnds()
    {
        Start();
        Do("click ClickOnPlay");
        Assert.True(Find("ChoseCars").activeSelf);
        Assert.False(Find("MainPage").activeSelf);
        Do("click ClickOnBack", "click ClickOnOptions");
        Assert.True(Find("Options").activeSelf);
        Do("click ClickOnBack", "click ClickOnCredits");
        Assert.True(Find("Credits").activeSelf);
        Do("click ClickOnBack");
        Assert.True(Find("MainPage").activeSelf);
        Do("click ClickOnQuit");
        // Quit shows up as a quit request on Engine.
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void SoundOptionsFlipFlagsIconsAndMusic()
    {
        Start();
        // Turning both sounds off dims their icons to alpha 0.2 and mutes the background music.
        Do("click ClickOnOptions", "click ClickOnMusic", "click ClickOnSoundFX");
        Assert.False(GameManager.isOpenMX);
        Assert.False(GameManager.isOpenFX);
        Assert.Equal(0.2f, Get<Image>("ClickOnMusic").color.a);
        Assert.Equal(0.2f, Get<Image>("ClickOnSoundFX").color.a);
        Assert.Equal(0f, Get<AudioSource>("BackSound").volume);
        // The flags outlive the reload, so the icons still show off; turning music back on
        // restores alpha 1 and volume 0.3.
        Application.LoadLevel(0);
        Do("wait 0.02", "click ClickOnOptions");
        Assert.Equal(0.2f, Get<Image>("ClickOnMusic").color.a);
        Assert.Equal(0.2f, Get<Image>("ClickOnSoundFX").color.a);
        Do("click ClickOnMusic");
        Assert.True(GameManager.isOpenMX);
        Assert.Equal(1f, Get<Image>("ClickOnMusic").color.a);
        Assert.Equal(0.3f, Get<AudioSource>("BackSound").volume);
    }

    [Fact]
    public void PlayerCountOpensOnHoverAndSetsPanels()
    {
        Start();
        // The count options appear while hovering over PlayerCount; choosing 4 shows all four
        // panels but adds no players.
        Do("click ClickOnPlay", "click ClickOnSecondHead", "enter PlayerCount");
        Assert.True(Find("ColickOn4Players").activeSelf);
        Do("click ColickOn4Players");
        Assert.All(new[] { 1, 2, 3, 4 }, i => Assert.True(Find("Panel" + i).activeSelf));
        Assert.Equal("Number2", Get<Image>("Number2").sprite.name);
        // Panel 2's control icon uses the ControlWay3 sprite.
        Assert.Equal("ControlWay3", Get<Image>("ControlWay2").sprite.name);
        Assert.Empty(GameManager.players);
        // The options hide 0.5 seconds after the pointer leaves.
        Do("exit PlayerCount", "wait 0.5");
        Assert.False(Find("ColickOn2Players").activeSelf);
        Do("enter PlayerCount", "click ColickOn2Players");
        // With 2 players, panel 1 is hidden and panel 3 moves to x 40 and shows the Number2
        // sprite.
        Assert.False(Find("Panel1").activeSelf);
        Assert.Equal(new Vector2(40, 0), ((RectTransform)Find("Panel3").transform).anchoredPosition);
        Assert.Equal("Number2", Get<Image>("Number3").sprite.name);
    }

    [Fact]
    public void HeadsAndJoinsAddOnePlayerPerPanelInJoinOrder()
    {
        Start();
        // Clicking the third head twice still adds only one player; UI numbers follow join order
        // 3, 2, while player numbers are 1, 2.
        Do("click ClickOnPlay", "click ClickOnThirdHead", "click ClickOnThirdHead", "click ClickOnSecondJoin");
        Assert.Equal(new[] { 3, 2 }, GameManager.players.Select(p => p.m_PlayerUINumber));
        Assert.Equal(new[] { 1, 2 }, GameManager.players.Select(p => p.m_PlayerNumber));
        Assert.True(Find("Colors2").activeSelf);
        Assert.True(Find("Colors3").activeSelf);
    }

    [Fact]
    public void ColoursAreGivenOnceAndTheBoardTellsReadiness()
    {
        Start();
        // With one player, hovering over Continue shows Need more players.
        Do("click ClickOnPlay", "click ClickOnSecondHead", "enter ClickOnContinue", "wait 0.5");
        Assert.Equal("Need more players", Get<Text>("MessageBoard").text);
        Assert.True(Find("MessageBoard").activeSelf);
        // Red goes to the first player who picks it: player 2 stays at colour 0, and every red
        // button turns grey.
        Do("click ClickOnSecondRed", "click ClickOnThirdHead", "click ClickOnThirdRed");
        Assert.Equal(1, GameManager.players[0].m_PlayerColorNumber);
        Assert.Equal(0, GameManager.players[1].m_PlayerColorNumber);
        Assert.False(Find("Colors3").activeSelf);
        Assert.All(new[] { "First", "Second", "Third", "Fouth" }, p => Assert.Equal("GreyColor", Get<Image>("ClickOn" + p + "Red").sprite.name));
        Assert.Equal("some one does not choose color", Get<Text>("MessageBoard").text);
        // Until every player has a colour, the board says so and Continue is disabled.
        Assert.False(Get<Button>("ClickOnContinue").enabled);
        // Once the third panel picks blue, the board reads Ready to play, Continue is enabled, and
        // the head shows the blue sprite, nudged to (0.01, -0.01).
        Do("click ClickOnThirdHead", "click ClickOnThirdBlue", "wait 1");
        Assert.Equal("Ready to play", Get<Text>("MessageBoard").text);
        Assert.True(Find("MessageBoard").activeSelf);
        Assert.True(Get<Button>("ClickOnContinue").enabled);
        Assert.Equal("ReadyContinue", Get<Image>("ClickOnContinue").sprite.name);
        Assert.Equal("BlueHead", Get<Image>("ClickOnThirdHead").sprite.name);
        Assert.Equal(new Vector2(0.01f, -0.01f), ((RectTransform)Find("ClickOnThirdHead").transform).anchoredPosition);
        // ContinueBack blinks, so its state differs half a second later.
        Do("wait 0.5");
        bool shown = Find("ContinueBack").activeSelf;
        Do("wait 0.5");
        Assert.NotEqual(shown, Find("ContinueBack").activeSelf);
    }

    [Fact]
    public void ContinueSortsAssignsMaterialsAndLoadsTheMatch()
    {
        Start();
        Do("click ClickOnPlay", "click ClickOnThirdHead", "click ClickOnThirdBlue", "click ClickOnSecondHead", "click ClickOnSecondRed");
        // Continue loads level 1, sorts players by UI number to 2, 3, renumbers them 1, 2 and
        // lists materials in that order, Red then Blue.
        Do("click ClickOnContinue");
        Assert.Equal(1, Engine.Level);
        Assert.Equal(new[] { 2, 3 }, GameManager.players.Select(p => p.m_PlayerUINumber));
        Assert.Equal(new[] { 1, 2 }, GameManager.players.Select(p => p.m_PlayerNumber));
        Assert.Equal(new[] { "Red", "Blue" }, GameManager.m_CarMaterial.Select(m => m.name));
    }

    [Fact]
    public void ContinueRefusesTooFewPlayersOrMissingColours()
    {
        Start();
        // Clicking the disabled button is logged; calling ClickOnContinue directly logs the
        // reason, first too few players, then missing colours, and the level and materials stay
        // unchanged.
        Do("click ClickOnPlay", "click ClickOnSecondHead", "click ClickOnSecondRed", "click ClickOnContinue");
        Assert.Contains("ClickOnContinue is not clickable", Log);
        Get<StartGameUI>("Menu").ClickOnContinue();
        Assert.Contains("at lest two player", Log);
        Do("click ClickOnThirdHead");
        Get<StartGameUI>("Menu").ClickOnContinue();
        Assert.Contains("not finish chossen colors.", Log);
        Do("wait 0.1");
        Assert.Equal(0, Engine.Level);
        Assert.Empty(GameManager.m_CarMaterial);
    }

    [Fact]
    public void HoverGrowsAndLightsThePads()
    {
        Start();
        // Hovering over a pad scales it from (0.75, 7, 1) to (0.78, 7.5, 1), lights its backlight
        // and plays the hover sound once; leaving undoes the scale and light.
        Do("click ClickOnPlay", "enter Pad2");
        Assert.Equal(new Vector3(0.78f, 7.5f, 1), Find("Pad2").transform.localScale);
        Assert.True(Find("BackLight2").activeSelf);
        Assert.Equal(1, Get<AudioSource>("MouseOver").playCount);
        Do("exit Pad2");
        Assert.Equal(new Vector3(0.75f, 7, 1), Find("Pad2").transform.localScale);
        Assert.False(Find("BackLight2").activeSelf);
    }
}
