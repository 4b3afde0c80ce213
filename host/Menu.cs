// Level 0, the menu: StartGameUI with every field it uses, as its scene would hold them, and its
// handlers bound to UI objects named after them.
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds the menu level: one StartGameUI on the Menu root, with its materials and sounds, and a
/// canvas of pages whose buttons and hover areas call its methods by name. The main page starts
/// active, and the options, credits and car-choice pages start hidden, each with a back button. The
/// car-choice page gets four player panels from one loop, with only the two middle panels active.
/// Each panel has its own colour grid, and the grids are collected into four arrays afterwards. A
/// built handler name that matches no method makes Build throw.
/// </summary>
static class Menu
{
    /// <summary>
    /// Button handler names take their ordinal from ClickOrdinals and pad handler names from
    /// PadOrdinals. The two lists differ at index 3, and each must spell that entry as its methods
    /// do.
    /// </summary>
    static readonly string[] ClickOrdinals = { "First", "Second", "Third", "Fouth" };
    static readonly string[] PadOrdinals = { "First", "Second", "Third", "Fourth" };

    public static void Build()
    {
        var root = Obj("Menu");
        var ui = root.AddComponent<StartGameUI>();
        // Materials follow the same Red, Green, Blue, Purple order as Colours and the head
        // sprites.
        ui.m_materials = new[] { new Material("Red", new Color(1, 0, 0)), new Material("Green", new Color(0, 1, 0)),
            new Material("Blue", new Color(0, 0, 1)), new Material("Purple", new Color(0.5f, 0, 0.5f)) };
        ui.m_BackSound = Sound("BackSound", root);
        ui.m_Click = Sound("Click", root);
        ui.m_Car_Break = Sound("CarBreak", root);
        ui.m_MouseOver = Sound("MouseOver", root);

        var canvas = Ui("Canvas");
        ui.m_MainPage = Ui("MainPage", canvas);
        foreach (var name in new[] { "ClickOnPlay", "ClickOnOptions", "ClickOnCredits", "ClickOnQuit" }) Click(name, ui.m_MainPage, ui);
        ui.m_options = Ui("Options", canvas, active: false);
        ui.m_Music = Click("ClickOnMusic", ui.m_options, ui);
        ui.m_SoundFX = Click("ClickOnSoundFX", ui.m_options, ui);
        ui.m_credits = Ui("Credits", canvas, active: false);
        ui.m_ChoseCars = Ui("ChoseCars", canvas, active: false);
        foreach (var page in new[] { ui.m_options, ui.m_credits, ui.m_ChoseCars }) Click("ClickOnBack", page, ui);

        var chose = ui.m_ChoseCars;
        var count = Hover(Ui("PlayerCount", chose), ui, "PointerOverOpenPlayer", "PointerOverClosePlayer");
        ui.m_PLayers_2Button = (RectTransform)Click("ColickOn2Players", count, ui).transform;
        // The four-player button starts inactive, so Host cannot click it until it is shown.
        ui.m_Players_4Button = (RectTransform)Click("ColickOn4Players", count, ui, active: false).transform;

        ui.m_PlayerHeadSources = Heads();
        ui.m_PlayerGrayHead = new Sprite("GreyHead");
        ui.m_PlayerNumberSources = Sprites("Number1", "Number2", "Number3", "Number4");
        ui.controlWaysSources = Sprites("ControlWay1", "ControlWay2", "ControlWay3");
        ui.m_PlayerColorSources = Sprites(Colours);
        ui.m_GrayColor = new Sprite("GreyColor");
        ui.m_PlayersPanels = new GameObject[4];
        ui.m_PlayerHeads = new Image[4];
        ui.m_ClickJoins = new GameObject[4];
        ui.m_PlayerNumbers = new Image[4];
        ui.ControlWays = new Image[4];
        ui.m_CarChosePad = new GameObject[4];
        ui.m_BackLights = new GameObject[4];
        ui.m_PlayerColorPanels = new GameObject[4];
        var grids = new Image[4][];
        for (int i = 0; i < 4; i++)
        {
            // Two-player panels first: panels 2 and 3 at x -40 and 40, numbered 1 and 2.
            bool two = i == 1 || i == 2;
            var panel = ui.m_PlayersPanels[i] = Ui("Panel" + (i + 1), chose, i == 1 ? -40 : i == 2 ? 40 : 0, 0, two);
            ui.m_PlayerHeads[i] = Click("ClickOn" + ClickOrdinals[i] + "Head", panel, ui, ui.m_PlayerGrayHead);
            ui.m_ClickJoins[i] = Click("ClickOn" + ClickOrdinals[i] + "Join", panel, ui).gameObject;
            // Middle panels use i - 1, so panels 2 and 3 show Number1 and Number2 and ControlWay1
            // and ControlWay2. Panels 1 and 4 show Number1 and Number4 and both use ControlWay3.
            ui.m_PlayerNumbers[i] = Img("Number" + (i + 1), panel, ui.m_PlayerNumberSources[two ? i - 1 : i]);
            ui.ControlWays[i] = Img("ControlWay" + (i + 1), panel, ui.controlWaysSources[two ? i - 1 : 2]);
            var pad = ui.m_CarChosePad[i] = Hover(Ui("Pad" + (i + 1), panel), ui, "PointOver" + PadOrdinals[i] + "pad", "PointOut" + PadOrdinals[i] + "pad");
            pad.transform.localScale = new Vector3(0.75f, 7, 1);
            ui.m_BackLights[i] = Ui("BackLight" + (i + 1), panel, active: false);
            var grid = ui.m_PlayerColorPanels[i] = Ui("Colors" + (i + 1), panel, active: false);
            grids[i] = new Image[4];
            // Names combine ordinal and colour, such as ClickOnSecondBlue for panel 2's third
            // button.
            for (int j = 0; j < 4; j++) grids[i][j] = Click("ClickOn" + ClickOrdinals[i] + Colours[j], grid, ui, ui.m_PlayerColorSources[j]);
        }
        ui.m_FirstPlayerColors = grids[0];
        ui.m_SecondPlayerColors = grids[1];
        ui.m_ThirdPlayerColors = grids[2];
        ui.m_FourthPlayerColors = grids[3];

        ui.m_ReadyContinue = new Sprite("ReadyContinue");
        ui.m_NoReadyContinue = new Sprite("NoReadyContinue");
        // The continue button starts with the not-ready sprite and keeps its own hover handlers.
        ui.m_Continue = Click("ClickOnContinue", chose, ui, ui.m_NoReadyContinue);
        Hover(ui.m_Continue.gameObject, ui, "PointOverToContinue", "PointExitToContinue");
        ui.m_continueBack = Img("ContinueBack", ui.m_Continue.gameObject, active: false);
        ui.m_MessageBoard = Txt("MessageBoard", chose);
        ui.m_CarChosePagebackBottomLight = Img("BottomLight", chose);
        ui.m_CarChosePagebackBottomLight.color = new Color(1, 1, 1, 0.3f);
    }
}
