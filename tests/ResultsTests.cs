/*
 * Checks the results level and its buttons: Results gives two players kill and death tallies,
 * calls GetScore for each and loads level 2, where the board ranks players by score and the
 * buttons replay, return to the menu or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ResultsTests
{
    /// <summary>Players as the menu fills them, with the round's tallies, then the results level.</summary>
    static void Results()
    {
        // The first listed player gets 1 kill; the second gets 3 kills and 2 deaths.
        TwoReadyPlayers();
        var p = GameManager.players;
        p[0].m_PlayerKill = 1;
        p[0].GetScore();
        p[1].m_PlayerKill = 3;
        p[1].m_PlayerBeenKill = 2;
        p[1].GetScore();
        Application.LoadLevel(2);
        Do("wait 0.02");
    }

    [Fact]
    public void RankingSortsByScoreWithKillsDeathsAndHeads()
    {
        Results();
        // With music off, the results music is muted.
        GameManager.isOpenMX = false;
        Do("wait 0.02");
        Assert.Equal(2, Engine.Level);
        // The blue player with 3 kills ranks first, and place 3 stays hidden with two players.
        Assert.Equal("BlueHead", Get<Image>("Head1").sprite.name);
        Assert.Equal("3", Get<Text>("Kills1").text);
        Assert.Equal("2", Get<Text>("Deaths1").text);
        Assert.Equal("RedHead", Get<Image>("Head2").sprite.name);
        Assert.False(Find("Place3").activeSelf);
        Assert.Equal(0f, Get<AudioSource>("BackSound").volume);
    }

    [Fact]
    public void ButtonsQuitReturnToTheMenuOrPlayAgain()
    {
        Results();
        var winner = GameManager.players[0];
        // Play again loads level 1 with the list reordered by score, kill tallies reset and
        // colours kept.
        Do("click ClickOnPlayAgain");
        Assert.Equal(1, Engine.Level);
        Assert.Same(winner, GameManager.players[1]);
        Assert.Equal(0, winner.m_PlayerKill);
        Assert.Equal(3, winner.m_PlayerColorNumber);
        Results();
        // Returning to the menu empties the player list, and quit sets Engine's quit request.
        Do("click ClickOnTurnToMAinPage");
        Assert.Equal(0, Engine.Level);
        Assert.Empty(GameManager.players);
        Results();
        Do("click ClickOnQuit");
        Assert.True(Engine.QuitRequested);
    }
}
