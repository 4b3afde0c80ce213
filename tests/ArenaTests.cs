/*
 * Runs whole matches through the static Play helpers and checks what the game visibly does:
 * hazards hurting the cars, stage changes to music and platforms, the countdown and its final
 * scoring, the HUD, and pausing with its overlay. Each test starts from Match(), then moves cars
 * or sets fields such as playerHP or the timer's timeing directly, and asserts on named objects
 * and their components. Several checks compare Vector3 and float values exactly, so the game must
 * produce those values precisely, not approximately.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ArenaTests
{
    [Fact]
    public void HazardsActOnTheCars()
    {
        Match();
        Car(1).transform.position = new Vector3(0, 0, -20);
        Do("wait 2.5");
        Assert.True(Health(1).playerHP < 100);
        var tower = Get<Tower>("Tower");
        Car(2).transform.position = new Vector3(44, 0, 0);
        Do("wait 1.6");
        // Assert.Same checks reference identity, so the tower must hold the very object returned
        // for car 2 in slot 1.
        Assert.Same(Car(2), tower.player[1]);
        Assert.True(Health(2).playerHP < 100);
        Car(2).transform.rotation = Quaternion.identity;
        Car(2).transform.position = new Vector3(0, 0, 30);
        Do("wait 0.04");
        // Assert.Null needs a real null reference here; a destroyed object would still fail it,
        // since only Object's == treats a destroyed object as null.
        Assert.Null(tower.player[1]);
        Assert.Equal("Open", Get<Animator>("DoorA").state);
        Assert.True(Get<DoorSwitch>("DoorB").isOpen);
        Car(2).transform.position = new Vector3(0, 0, 24);
        Do("wait 0.04");
        Car(2).transform.position = new Vector3(0, 0, 30);
        Do("wait 0.04");
        Assert.False(Get<DoorSwitch>("DoorB").isOpen);
        // HP is put back to 100 before each new hazard so the following < 100 check sees only that
        // hazard's damage.
        Health(1).playerHP = 100;
        Car(1).transform.position = new Vector3(-20, 0, -20);
        Do("wait 0.04");
        Assert.True(Health(1).playerHP < 100);
        Assert.Null(GameObject.Find("Mine"));
        Health(1).playerHP = 100;
        Car(1).transform.position = new Vector3(-20, 0, 20);
        Do("wait 1");
        Assert.True(Health(1).playerHP < 100);
        Car(2).transform.position = new Vector3(-36, 0, 3);
        Health(2).playerHP = 100;
        Do("wait 0.04");
        Assert.Equal("Open", Get<Animator>("MissileHole").state);
        Assert.NotNull(GameObject.Find("GreatMissile(Clone)"));
        var dynamite = Find("Dynamite");
        // Backs car 1 off six units along its own facing and half a unit down, so the dynamite
        // lies straight ahead of it when it fires.
        Car(1).transform.position = dynamite.transform.position - Car(1).transform.forward * 6 - new Vector3(0, 0.5f, 0);
        Fire(1);
        Do("wait 0.3");
        // Uses == rather than Assert.Null: the GameObject reference stays non-null after Destroy,
        // and only Object's == operator reports a destroyed object as null.
        Assert.True(dynamite == null);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        // Vector3 is a struct, so this keeps a copy of the earlier position; the later comparison
        // is exact field equality, so any movement at all passes.
        var blade = Find("Blade").transform.position;
        Do("wait 0.1");
        Assert.NotEqual(blade, Find("Blade").transform.position);
        Do("wait 10");
        Assert.True(Health(2).playerHP < 100);
        Car(2).transform.position = new Vector3(20, 0, 20);
        Do("wait 0.1");
        Assert.True(Car(2).transform.position.y > 0.5f);
    }

    [Fact]
    public void StagesMoveSpawnsFlashTheWarningSpeedMusicAndMovePlatforms()
    {
        Match();
        var timer = Get<GamePlayTimeing>("Game Manager");
        var platform = Find("Platform1").transform.position;
        // timeing counts down (it shrinks while unpaused in the pause test), so setting it skips
        // the match ahead to that much time left, as 149 and 59 do below.
        timer.timeing = 224;
        Do("wait 0.1");
        Assert.True(Get<Text>("Warning").color.a > 0);
        Assert.Equal(1.15f, Get<AudioSource>("BGM").pitch);
        Assert.Equal(1, Get<AudioSource>("MachineSound").playCount);
        Do("wait 2");
        Assert.NotEqual(platform, Find("Platform1").transform.position);
        Car(1).transform.position = Find("DestroyBoard").transform.position;
        Do("wait 0.04");
        // Exact Vector3 equality: car 1 must be put precisely on Stage1Spawn1's position, not just
        // near it.
        Assert.Equal(Find("Stage1Spawn1").transform.position, Car(1).transform.position);
        Do("wait 4");
        Assert.Equal(100, Health(1).playerHP);
        timer.timeing = 149;
        Do("wait 0.1");
        Assert.Equal(1.3f, Get<AudioSource>("BGM").pitch);
        timer.timeing = 59;
        Do("wait 2.1");
        Assert.Equal(1.5f, Get<AudioSource>("BGM").pitch);
        Assert.NotEqual(new Vector3(30, 0, -30), Find("Platform4").transform.position);
        Do("wait 5");
        Assert.Equal(0, Get<Text>("Warning").color.a);
    }

    [Fact]
    public void TheTimerCountsDownThenScoresEndsAndLoadsTheResults()
    {
        Match();
        Assert.Equal("04:59", Get<Text>("Timer").text);
        var score = Score();
        score.addKill(1, 3);
        score.addBeenKill(1, 3);
        score.addKill(2, 1);
        Get<GamePlayTimeing>("Game Manager").timeing = 0.5f;
        Do("wait 1");
        Assert.Equal("00:00", Get<Text>("Timer").text);
        // Player 1 in Score's calls shows up at GameManager.players[0], so player numbers there
        // are one higher than the list index.
        Assert.Equal(3, GameManager.players[0].m_PlayerKill);
        Assert.Equal(3, GameManager.players[0].m_PlayerBeenKill);
        Assert.Equal(2, GameManager.players[0].m_PlayerScore);
        Assert.Equal(1, GameManager.players[1].m_PlayerScore);
        Do("wait 3");
        Assert.Equal("End", Get<Animator>("Doors").state);
        Assert.Equal(1, Engine.Level);
        Do("wait 1.5");
        Assert.Equal(2, Engine.Level);
        Assert.Equal("RedHead", Get<Image>("Head1").sprite.name);
    }

    [Fact]
    public void TheHudShowsEachPlayersStateAndMarksFlashOverTheCars()
    {
        Match();
        Assert.Equal(0, Get<Text>("Mark1Text").color.a);
        Health(1).playerHP = 50;
        Car(1).GetComponent<PlayerMoneySystem>().AddMoney(70);
        Car(1).GetComponent<PlayerWeaponSystem>().ChangeWeapons(3);
        Car(1).GetComponent<CarGetBody>().GenerateNewCar(2);
        Score().addKill(1, 2);
        Do("wait 0.04");
        Assert.Equal(0.75f, Get<Image>("HUD1Health").fillAmount);
        Assert.Equal(0.5f, Get<Image>("Health1").fillAmount);
        Assert.Equal(0.5f, Get<Image>("HeadL").fillAmount);
        Assert.Equal("70", Get<Text>("HUD1Money").text);
        Assert.Equal("70", Get<Text>("Money1").text);
        Assert.Equal("2", Get<Text>("HUD1Kills").text);
        Assert.Equal("100/100", Get<Text>("HUD1Ammo").text);
        Assert.Equal("MiniGun", Get<Image>("HUD1Weapon").sprite.name);
        Assert.Equal("RedCar2", Get<Image>("HUD1Head").sprite.name);
        Health(1).dead();
        // Checked before any more time passes, so dead() must show the mark text at once.
        Assert.Equal(1, Get<Text>("Mark1Text").color.a);
        Do("wait 0.04");
        var mark = Find("Mark1").transform.position;
        Assert.Equal(new Vector3(Car(1).transform.position.x, 4, Car(1).transform.position.z), mark);
        var light = Find("TrackingLight1").transform;
        // The tracking light must point at car 1 to within one degree; Angle is unsigned, so the
        // side of any error does not matter.
        Assert.True(Vector3.Angle(light.forward, Car(1).transform.position - light.position) < 1);
    }

    [Fact]
    public void EscapePausesAndTheOverlayLeavesOrPlaysAgain()
    {
        Match();
        var timer = Get<GamePlayTimeing>("Game Manager");
        Do("press Escape", "wait 0.02", "release Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("PauseMenu").activeSelf);
        float left = timer.timeing;
        Do("wait 1");
        // Compared exactly: with timeScale at 0, not even a fraction of a second may be taken off
        // the countdown while paused.
        Assert.Equal(left, timer.timeing);
        Do("press Escape", "wait 0.02", "release Escape", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(timer.timeing < left);
        Score().addKill(1, 2);
        Do("press Escape", "wait 0.02", "release Escape", "wait 3");
        Assert.Equal(1, Engine.Level);
        Do("wait 1");
        GameManager.players[0].m_PlayerKill = 2;
        Do("click ClickOnPlayAgain");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, GameManager.players[0].m_PlayerKill);
        Assert.Equal(0, Score().playerKills[0]);
        Assert.False(StartAndEnd.isPlaying);
        Do("wait 4", "press Escape", "wait 0.02", "release Escape", "click ClickOnTurnToMAinPage");
        Assert.Equal(0, Engine.Level);
        // Going back to the main page must both empty the player list and put timeScale back to 1,
        // even though it was reached from the paused overlay.
        Assert.Empty(GameManager.players);
        Assert.Equal(1, Time.timeScale);
        // Fails if any line in Log mentions an exception during the whole run, catching errors
        // that were only logged and did not stop the test.
        Assert.DoesNotContain(Log, line => line.Contains("Exception"));
    }
}
