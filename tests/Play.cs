using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host as a player would and drives it with its own commands.</summary>
static class Play
{
    public static List<string> Log;

    public static void Start()
    {
        Log = new List<string>();
        Engine.Log = Log.Add;
        GameManager.isOpenMX = GameManager.isOpenFX = true;
        Random.InitState(1);
        Host.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Execute(command);
    }

    public static GameObject Find(string name) { return Engine.Objects.First(go => go.name == name); }
    public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    /// <summary>Two players join panels 2 and 3 and take red and blue.</summary>
    public static void TwoReadyPlayers()
    {
        Start();
        Do("click ClickOnPlay", "click ClickOnSecondHead", "click ClickOnSecondRed", "click ClickOnThirdHead", "click ClickOnThirdBlue");
    }

    /// <summary>Two players from the menu into the match, past the countdown.</summary>
    public static void Match()
    {
        TwoReadyPlayers();
        Do("click ClickOnContinue", "wait 4");
    }

    public static GameObject Car(int player) { return GameObject.FindWithTag("Player" + player); }
    public static PlayerHealth Health(int player) { return Car(player).GetComponent<PlayerHealth>(); }
    public static KillScoreSystem Score() { return Get<KillScoreSystem>("Game Manager"); }

    /// <summary>Puts car b the given distance straight ahead of car a, facing the same way.</summary>
    public static void Ahead(int a, int b, float distance)
    {
        Car(b).transform.position = Car(a).transform.position + Car(a).transform.forward * distance;
        Car(b).transform.rotation = Car(a).transform.rotation;
    }

    public static void Fire(int player) { Do("press Shoot" + player, "wait 0.02", "release Shoot" + player); }
}
