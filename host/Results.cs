// Level 2, the results: FishGameUI with its places, heads, texts and sounds, and its three buttons.
using UnityEngine;
using UnityEngine.UI;
using static Build;

static class Results
{
    public static void Build()
    {
        var root = Obj("Results");
        var ui = root.AddComponent<FishGameUI>();
        ui.m_ClickSound = Sound("Click", root);
        ui.m_BackSound = Sound("BackSound", root);
        ui.headSprites = Heads();
        var canvas = Ui("Canvas");
        ui.places = new GameObject[4];
        ui.headimages = new Image[4];
        ui.killNumbersText = new Text[4];
        ui.beenKillNumbersText = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            var place = ui.places[i] = Ui("Place" + (i + 1), canvas, 0, -40 * i, false);
            ui.headimages[i] = Img("Head" + (i + 1), place);
            ui.killNumbersText[i] = Txt("Kills" + (i + 1), place);
            ui.beenKillNumbersText[i] = Txt("Deaths" + (i + 1), place);
        }
        foreach (var name in new[] { "ClickOnQuit", "ClickOnTurnToMAinPage", "ClickOnPlayAgain" }) Click(name, canvas, ui);
    }
}
