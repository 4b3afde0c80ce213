/*
 * Checks how a match starts and plays: where two ready players' cars appear and which per-player
 * marks, HUDs and lights are shown, the countdown that holds cars still, the ground check,
 * self-righting, and weapon firing with ammunition counts. TwoReadyPlayers followed by the
 * Continue click starts from the countdown, while Match is used where a running match is needed.
 * Time advances only through Do wait steps, so each asserted value holds at that moment.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MatchTests
{
    [Fact]
    public void SetupGivesEachPlayerACarMarkHudAndLight()
    {
        TwoReadyPlayers();
        Do("click ClickOnContinue");
        Assert.Equal(new Vector3(-15, 0, 15), Car(1).transform.position);
        Assert.Equal(new Vector3(15, 0, 15), Car(2).transform.position);
        // Only two players joined, so there is no third car, and slot 3's mark, HUD and light stay
        // off.
        Assert.Null(Car(3));
        var parts = Car(2).GetComponentInChildren<CarBodyControl>().m_CarParts;
        Assert.Equal(new Color(0, 0, 1), parts[0].materials[0].color);
        Assert.True(Find("Mark2").activeSelf && Find("HUD2").activeSelf && Find("TrackingLight2").activeSelf);
        // The mark sits 4 units above the car.
        Assert.Equal(new Vector3(15, 4, 15), Find("Mark2").transform.position);
        Assert.False(Find("Mark3").activeSelf || Find("HUD3").activeSelf || Find("TrackingLight3").activeSelf);
        // The camera follows both cars, which both start at z 15, so after 2 seconds the rig
        // settles there.
        Assert.Equal(2, Get<CameraControl>("CameraRig").m_TargetTranform.Count);
        Do("wait 2");
        Assert.Equal(15, Find("CameraRig").transform.position.z, 1);
    }

    [Fact]
    public void CountdownTicksFourTimesThenCarsMove()
    {
        TwoReadyPlayers();
        // Throttle is held from the start: at 3.5 seconds four countdown ticks have played and the
        // car has not moved; by 4 seconds the start sound has played and the car has moved.
        Do("click ClickOnContinue", "axis Vertical1 1", "wait 3.5");
        Assert.False(StartAndEnd.isPlaying);
        Assert.Equal(4, Get<AudioSource>("CountdownSound").playCount);
        Assert.Equal(new Vector3(-15, 0, 15), Car(1).transform.position);
        Do("wait 0.5", "axis Vertical1 0");
        Assert.True(StartAndEnd.isPlaying);
        Assert.Equal(1, Get<AudioSource>("StartSound").playCount);
        Assert.NotEqual(new Vector3(-15, 0, 15), Car(1).transform.position);
    }

    [Fact]
    public void DrivingNeedsGroundAndAFlippedCarIsSetUpright()
    {
        Match();
        var car = Car(1).transform;
        var start = car.position;
        var wheel = Car(1).GetComponentInChildren<CarBodyControl>().m_CarWheelControls.First(w => w.m_IsFront);
        var tyre = wheel.m_Wheel.transform.localRotation;
        // Steering turns the front wheel more than 5 degrees off the car's heading while the car
        // moves over 3 units forward.
        Do("axis Vertical1 1", "axis HorizontalJoy1 1", "wait 0.5");
        Assert.True(Vector3.Dot(car.position - start, car.forward) > 3);
        Assert.NotEqual(tyre, wheel.m_Wheel.transform.localRotation);
        Assert.True(Vector3.Angle(wheel.transform.forward, car.forward) > 5);
        Do("axis Vertical1 0", "axis HorizontalJoy1 0");
        // Away from the ground, turn input stays 0.
        car.position = new Vector3(100, 0, 100);
        Do("wait 0.1", "axis Horizontal1 1");
        Do("wait 0.1", "axis Horizontal1 0");
        Assert.Equal(0, Car(1).GetComponent<PlayerMovement>().m_TurnInputValue);
        // A car rolled upside down above the ground is set upright at height 0, still heading
        // along x, with drag 2.
        car.position = new Vector3(0, 1.2f, 20);
        car.rotation = Quaternion.Euler(0, 90, 180);
        Do("wait 0.04");
        Assert.Equal(0, car.position.y);
        Assert.True(car.up.y > 0.99f);
        Assert.True(car.forward.x > 0.99f);
        Assert.Equal(2, Car(1).GetComponent<Rigidbody>().drag);
    }

    [Fact]
    public void WeaponsFireWithTheirOwnerCountAmmoAndFallBackWhenEmpty()
    {
        Match();
        Fire(1);
        // Each bullet carries its shooter's number.
        Assert.Equal(1, Get<BulletHitObject>("Bullet(Clone)").playerNumber);
        var weapons = Car(2).GetComponent<PlayerWeaponSystem>();
        weapons.ChangeWeapons(2);
        // Weapon 2 fires 5 pellets per shot, and the HUD then shows 7 of 8 left.
        Do("press ShootJoy2", "wait 0.02", "release ShootJoy2");
        Assert.Equal(5, Engine.Objects.Count(go => go.name == "Bullet(Clone)" && go.GetComponent<BulletHitObject>().playerNumber == 2));
        Do("wait 0.02");
        Assert.Equal("7/8", Get<Text>("HUD2Ammo").text);
        // After its last round the car drops back to weapon 0, and GameManager's entry for player
        // 2 shows the same.
        weapons.m_weaponForUse[2].GetComponent<ShootingShotgun>().Ammo = 1;
        Do("wait 1");
        Fire(2);
        Assert.False(weapons.m_weaponForUse[2].activeSelf);
        Assert.True(weapons.m_weaponForUse[0].activeSelf);
        Assert.Equal(0, GameManager.players[1].m_PlayerWeaponNumber);
        weapons.ChangeWeapons(1);
        // Holding fire for 0.3 seconds with weapon 1 spends 3 of 30 rounds.
        Do("press ShootJoy2", "wait 0.3", "release ShootJoy2");
        Assert.Equal("27/30", Get<Text>("HUD2Ammo").text);
        Car(1).GetComponent<PlayerWeaponSystem>().ChangeWeapons(4);
        Fire(1);
        Do("wait 0.02");
        // The missile locks onto car 2 and moves less than 1 unit in its first 0.1 seconds.
        Assert.Same(Car(2), Get<BulletTrackingMove>("Missile(Clone)").target);
        var missile = Find("Missile(Clone)").transform;
        var start = missile.position;
        Do("wait 0.1");
        Assert.True(Vector3.Distance(start, missile.position) < 1);
    }
}
