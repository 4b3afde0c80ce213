/*
 * Drives whole matches through the statically imported Play helpers and checks combat rules: kill
 * credit, respawn and invincibility, how damage falls with car body and blast distance, and shop
 * pickups that cost money. Each test starts a fresh match with Match, places or arms cars,
 * advances time with Do wait steps, then reads health, score tallies and components. Blast spawns
 * the Dynamite hit effect directly, so explosion damage is checked without aiming a shot.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class CombatTests
{
    /// <summary>The blast that explosive rounds leave, set off at a point with an owner, as BulletHitObject does.</summary>
    static void Blast(Vector3 at, int owner)
    {
        // The effect prefab comes from the Dynamite bullet, so the blast matches what that round
        // spawns; SetPlayer tags it with the owner that damage and kills are charged to.
        var blast = Get<BulletHitObject>("Dynamite").hitEffect;
        Object.Instantiate(blast, at, Quaternion.identity).GetComponent<ExplosionBullet>().SetPlayer(owner);
        // One short wait lets the explosion apply its damage before callers assert.
        Do("wait 0.04");
    }

    [Fact]
    public void AKillCreditsTheAttackerAndRespawnsTheCarInvincible()
    {
        Match();
        Ahead(1, 2, 8);
        Fire(1);
        Do("wait 0.3");
        // One hit from the starting weapon takes 10, from 100 to 90, and the bullet is gone after
        // hitting.
        Assert.Equal(90, Health(2).playerHP);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        // Car 2 is put on 30 HP with body 2, weapon 2 and defence 1, so the respawn checks below
        // can see each of these reset.
        Health(2).playerHP = 30;
        Car(2).GetComponent<CarGetBody>().GenerateNewCar(2);
        Car(2).GetComponent<PlayerWeaponSystem>().ChangeWeapons(2);
        Car(2).GetComponent<PlayerHealth>().ExchangeDefense(1);
        Fire(1);
        Do("wait 0.3");
        // Smoke starts once health is low.
        Assert.True(Health(2).smoke.isPlaying);
        Fire(1);
        Do("wait 0.3");
        Fire(1);
        Do("wait 0.3");
        // Two more hits kill car 2; index 0 is player 1's kill tally and index 1 is player 2's
        // death tally.
        Assert.Equal(1, Score().playerKills[0]);
        Assert.Equal(1, Score().playerBeenKills[1]);
        // Respawn is at one of Spawn1 to Spawn7, with full health, no smoke, body 1, weapon 0 and
        // a wreck left behind.
        Assert.Contains(Car(2).transform.position, Enumerable.Range(1, 7).Select(i => Find("Spawn" + i).transform.position));
        Assert.Equal(100, Health(2).playerHP);
        Assert.False(Health(2).smoke.isPlaying);
        Assert.Equal(1, Car(2).GetComponent<CarGetBody>().m_CarMumber);
        Assert.True(Car(2).GetComponent<PlayerWeaponSystem>().m_weaponForUse[0].activeSelf);
        Assert.NotNull(GameObject.Find("CarWreck(Clone)"));
        Assert.True(Health(2).isInvincible);
        // While invincible a hit does nothing; after 3 seconds the invincibility wears off.
        Ahead(1, 2, 8);
        Fire(1);
        Do("wait 0.3");
        Assert.Equal(100, Health(2).playerHP);
        Do("wait 3");
        Assert.False(Health(2).isInvincible);
    }

    [Fact]
    public void NoKillForOnesOwnHandOrAfterTheMarkExpires()
    {
        Match();
        Ahead(1, 2, 8);
        Fire(1);
        // The hit mark lapses within 5.5 seconds, so car 2's later death earns player 1 no kill.
        Do("wait 5.5");
        // Moving car 2 to this point counts one death for player 2.
        Car(2).transform.position = new Vector3(-62, 0, 0);
        Do("wait 0.04");
        Assert.Equal(1, Score().playerBeenKills[1]);
        // Player 1 dies to its own blast: a death is counted but no kill tally rises.
        Health(1).playerHP = 1;
        Blast(Car(1).transform.position, 1);
        Assert.Equal(1, Score().playerBeenKills[0]);
        Assert.Equal(new[] { 0, 0, 0, 0 }, Score().playerKills);
    }

    [Fact]
    public void DamageScalesWithBodyDefenceAndBlastDistance()
    {
        Match();
        // With body 2 the same 10-point shot costs only 6, from 100 to 94.
        Car(2).GetComponent<CarGetBody>().GenerateNewCar(2);
        Ahead(1, 2, 8);
        Fire(1);
        Do("wait 0.3");
        Assert.Equal(94, Health(2).playerHP, 3);
        // Back on body 1, a blast 4 units away removes 30 (94 to 64) and one 6 units away only 10
        // (64 to 54), so damage falls with distance.
        Car(2).GetComponent<CarGetBody>().GenerateNewCar(1);
        Blast(Car(2).transform.position + new Vector3(0, 0, 4), 1);
        Assert.Equal(64, Health(2).playerHP, 3);
        Blast(Car(2).transform.position + new Vector3(0, 0, 6), 1);
        Assert.Equal(54, Health(2).playerHP, 3);
    }

    [Fact]
    public void ItemsPayHealAndSellWeaponsAndBodiesOnlyForEnoughMoney()
    {
        Match();
        var car = Car(1);
        var money = car.GetComponent<PlayerMoneySystem>();
        var weapons = car.GetComponent<PlayerWeaponSystem>();
        // Standing on the TwinBrownies shop with no money logs NoMoney and changes nothing.
        var shop = Find("TwinBrowniesItem(Clone)");
        car.transform.position = shop.transform.position;
        Do("wait 0.1");
        Assert.Contains("NoMoney", Log);
        Assert.Equal(0, money.money);
        Assert.True(weapons.m_weaponForUse[0].activeSelf);
        // Unity's overloaded == reports a destroyed object as null, which is how the later shop ==
        // null check sees the sale.
        Assert.True(shop != null);
        // A Money pickup gives 50.
        car.transform.position = Find("Money(Clone)").transform.position;
        Do("wait 0.3");
        Assert.Equal(50, money.money);
        // With 300 the purchase spends everything, turns on weapon slot 5 and removes the shop.
        money.AddMoney(250);
        car.transform.position = shop.transform.position;
        Do("wait 0.5");
        Assert.Equal(0, money.money);
        Assert.True(weapons.m_weaponForUse[5].activeSelf);
        Assert.True(shop == null);
        // First aid heals 90 back to 100.
        car.GetComponent<PlayerHealth>().playerHP = 90;
        car.transform.position = Find("FirstAidKit(Clone)").transform.position;
        Do("wait 0.1");
        Assert.Equal(100, car.GetComponent<PlayerHealth>().playerHP);
        // The body shop ignores a car without money; after 100 is added the car leaves and comes
        // back to trigger it again, paying 100 for body 2 in player 1's red.
        var bodyShop = Find("CarItem(Clone)");
        car.transform.position = bodyShop.transform.position;
        Do("wait 0.3");
        Assert.True(bodyShop != null);
        Assert.Equal(1, car.GetComponent<CarGetBody>().m_CarMumber);
        money.AddMoney(100);
        car.transform.position = new Vector3(30, 0, 30);
        Do("wait 0.04");
        car.transform.position = bodyShop.transform.position;
        Do("wait 0.1");
        Assert.Equal(0, money.money);
        Assert.Equal(2, car.GetComponent<CarGetBody>().m_CarMumber);
        var body = car.GetComponentInChildren<CarBodyControl>();
        Assert.Equal("Body2(Clone)", body.name);
        Assert.Equal(new Color(1, 0, 0), body.m_CarParts[1].materials[0].color);
        // On body 2 the car passes speed 21 after 0.6 seconds of throttle.
        Do("axis Vertical1 1", "wait 0.6", "axis Vertical1 0");
        Assert.True(car.GetComponent<PlayerMovement>().m_MoveSpeed > 21);
    }
}
