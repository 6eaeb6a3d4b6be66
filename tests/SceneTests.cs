/*
 * Exercises small scene components by sending them the messages their buttons would send, then
 * reading which groups, transforms, colours and layers change. The RTS test walks a four-step
 * setup in which each step shows one group. The layout tests trace how label width, star rows,
 * swapped positions and a flashing colour follow their inputs. The last test reads colour and gift
 * data and logs out. Components that act per frame are read after Host.Frame; the others are read
 * right after Make.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneTests : World
{
    [Fact]
    public void RtsSetupStepsAndConfirm()
    {
        Make<ApplicationLoader>();
        RtsModeManager rts = Make<RtsModeManager>(r =>
        {
            r.factionSelectGroup = Group(false);
            r.diffcultSelectGroup = Group();
            r.commanderSelectGroup = Group();
            r.commanderConfirmGroup = Group();
        });
        GameObject[] groups = { rts.factionSelectGroup, rts.diffcultSelectGroup, rts.commanderSelectGroup, rts.commanderConfirmGroup };
        // Reads the four groups as a string of 1s and 0s in faction, difficulty, commander,
        // confirm order; for example, 0011 means the commander list with the confirm box over it.
        System.Func<string> shown = () => string.Join("", System.Array.ConvertAll(groups, g => g.activeSelf ? "1" : "0"));
        Assert.Equal("1000", shown());
        // Choosing a faction hides the faction group and shows difficulty, and each Back step
        // reverses exactly one move.
        rts.gameObject.SendMessage("SelectFaction", "2");
        Assert.Equal("0100", shown());
        rts.gameObject.SendMessage("BackFromSelectDiffcult");
        Assert.Equal("1000", shown());
        rts.gameObject.SendMessage("SelectFaction", "1");
        rts.gameObject.SendMessage("SelectDiffcult", 3);
        Assert.Equal("0010", shown());
        rts.gameObject.SendMessage("BackFromSelectCommander");
        Assert.Equal("0100", shown());
        // Choices can be redone: difficulty 2 replaces the earlier 3, and the confirm box opens on
        // top of the still-visible commander list.
        rts.gameObject.SendMessage("SelectDiffcult", 2);
        rts.gameObject.SendMessage("SelectCommander", 1);
        Assert.Equal("0011", shown());
        rts.gameObject.SendMessage("CloseCommanerConfirm");
        Assert.Equal("0010", shown());
        rts.gameObject.SendMessage("SelectCommander", 1);
        // Confirming loads MainGame with game mode 199 and the last faction and difficulty picked,
        // 1 and 2.
        rts.gameObject.SendMessage("CommanderConfirm");
        Assert.Equal("MainGame", Application.loadedLevelName);
        Assert.Equal(199, GlobalOption.gameMode);
        Assert.Equal("1", GlobalOption.setup1);
        Assert.Equal(2, GlobalOption.selectedLevelDiffcult);
    }

    [Fact]
    public void HeaderAndCameraSwitches()
    {
        StaticUIManager ui = Make<StaticUIManager>(s => s.head = Group());
        // The header hides while the component exists and comes back when it is destroyed; with
        // needEnable set it stays shown.
        EnableAndHideHead hide = Make<EnableAndHideHead>();
        Assert.False(ui.head.activeSelf);
        Object.Destroy(hide.gameObject);
        Assert.True(ui.head.activeSelf);
        Make<EnableAndHideHead>(e => e.needEnable = true);
        Assert.True(ui.head.activeSelf);

        GameObject camObject = Group(false);
        Camera cam = camObject.AddComponent<Camera>();
        camObject.AddComponent<CloseCameraForStrengthenManager>();
        camObject.SetActive(true);
        // The camera follows the static flag frame by frame: off while needCloseCamera is true,
        // back on once it is false.
        StrengthenManager.needCloseCamera = true;
        Host.Frame(0.02f);
        Assert.False(cam.enabled);
        StrengthenManager.needCloseCamera = false;
        Host.Frame(0.02f);
        Assert.True(cam.enabled);

        ApplicationLoader loader = Make<ApplicationLoader>();
        GameObject popupLayer = Group(false);
        popupLayer.layer = 9;
        popupLayer.AddComponent<FuckApplicationLoader>();
        // Enabling the object moves the loader onto the object's layer, 9, and disabling it puts
        // the loader back on layer 0.
        popupLayer.SetActive(true);
        Assert.Equal(9, loader.gameObject.layer);
        popupLayer.SetActive(false);
        Assert.Equal(0, loader.gameObject.layer);
    }

    [Fact]
    public void UnionOfficeShowsAndMoves()
    {
        PlayerUnionData union = Make<PlayerUnionData>(u => u.playerUnionOffice = "leader");
        HideForUnionMember hide = Make<HideForUnionMember>(h => { h.avalOffice.Add("leader"); h.container = Group(false); });
        MoveForUnionMember move = Make<MoveForUnionMember>(m => { m.avalOffice.Add("leader"); m.moveAmount = new Vector3(0, 30, 0); });
        // Both objects are kept across loads, so the scene change below leaves the container in
        // place to be read.
        Object.DontDestroyOnLoad(hide);
        Object.DontDestroyOnLoad(hide.container);
        // The office is read during frames, not when the objects are made: with office leader the
        // container shows and the object moves up by 30.
        Host.Frame(0.02f);
        Host.Frame(0.02f);
        Assert.True(hide.container.activeSelf);
        Assert.Equal(30f, move.transform.localPosition.y);

        // After the player leaves the union, the level load hides the container.
        union.FuckedOffFromUnion();
        Application.LoadLevel("Union");
        Assert.False(hide.container.activeSelf);
    }

    [Fact]
    public void PortraitButton()
    {
        GlobalOption.playerFaction = 2;
        PlayerCreatManager creat = Make<PlayerCreatManager>(c => c.selectedPortrait = -1);
        PlayerPortraitButton button = Make<PlayerPortraitButton>(b => b.myProtait = new GameObject().AddComponent<UISprite>());
        // Faction 2 gives the portrait sprite 21 without a frame, and a click selects index 0 on
        // the create manager.
        Assert.Equal("21", button.myProtait.spriteName);
        button.gameObject.SendMessage("OnClick");
        Assert.Equal(0, creat.selectedPortrait);
    }

    [Fact]
    public void LayoutFollowsTheText()
    {
        UILabel label = Label();
        // Colour tags do not count, so three visible characters at scale 20 give a width of 60, a
        // scale of 60 + 10 = 70 and a position of 60 × 0.5 + 5 = 35.
        label.text = "[ff0000]abc[-]";
        label.transform.localScale = new Vector3(20, 20, 1);
        ScaleForUIText scale = Make<ScaleForUIText>(s => { s.myLabel = label; s.std = 10; });
        MoveForUIText move = Make<MoveForUIText>(m => { m.myLabel = label; m.std = 5; m.mul = 0.5f; });
        Assert.Equal(70f, scale.transform.localScale.x);
        Assert.Equal(35f, move.transform.localPosition.x);
        // Five characters, read after a frame, give 5 × 20 + 10 = 110 and 100 × 0.5 + 5 = 55.
        label.text = "abcde";
        Host.Frame(0.02f);
        Assert.Equal(110f, scale.transform.localScale.x);
        Assert.Equal(55f, move.transform.localPosition.x);

        Transform row = new GameObject("row").transform;
        Transform star = new GameObject("star").transform;
        star.parent = row;
        star.localPosition = new Vector3(0, 7, 0);
        // Three stars spaced by an offset of 10 are centred on zero at x = −10, 0 and 10, and the
        // template star itself is hidden.
        Make<LineOfStars>(l => { l.myStar = star; l.offset = 10; }).CreatStar(3);
        Assert.False(star.gameObject.activeSelf);
        float[] stars = System.Array.ConvertAll(System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.parent == row), t => t.localPosition.x);
        Assert.Equal(new[] { -10f, 0f, 10f }, stars);

        Transform other = new GameObject().transform;
        other.localPosition = new Vector3(1, 2, 3);
        // The swapper exchanges the two local positions as it is made.
        AndroidButtonSwaper swap = Make<AndroidButtonSwaper>(s => { s.targetTF = other; s.transform.localPosition = new Vector3(4, 5, 6); });
        Assert.Equal(new Vector3(1, 2, 3), swap.transform.localPosition);
        Assert.Equal(new Vector3(4, 5, 6), other.localPosition);

        UIWidget widget = Label();
        Make<NGUIWidgetFlash>(f => f.myWidget = widget);
        // After 0.48 s the red channel reads 0.75, and after another 0.5 s it reads 0.5.
        Host.Frame(0.48f);
        Assert.Equal(0.75f, widget.color.r, 3);
        Host.Frame(0.5f);
        Assert.Equal(0.5f, widget.color.r, 3);
    }

    [Fact]
    public void ColorsGiftsAndLogout()
    {
        Make<ApplicationLoader>();
        Make<WarningManager>();
        PlayerData player = Make<PlayerData>();
        // c2 holds the colour, the VIP level needed and the cost, and its name follows
        // GlobalOption.langIndex.
        ColorMask crimson = player.ColorDic["c2"];
        Assert.Equal(new Color(0.7f, 0.05f, 0.1f, 1f), crimson.color);
        Assert.Equal(3, crimson.vipNeed);
        Assert.Equal(200, crimson.cost);
        Assert.Equal("Crimson", crimson.GetName());
        GlobalOption.langIndex = 1;
        Assert.Equal("猩红", crimson.GetName());

        VipGift gift = new VipGift();
        // Numbered typeN and valueN pairs fill keys and contents in order; price and origin become
        // the integer price and oldPrice.
        gift.Import(new Hashtable { { "price", "30" }, { "origin", "60" }, { "type1", "gold" }, { "value1", "100" }, { "type2", "sp" }, { "value2", "5" }, { "type3", "part" }, { "value3", "T1" } });
        Assert.Equal(new[] { "gold", "sp", "part" }, gift.keys);
        Assert.Equal(new[] { "100", "5", "T1" }, gift.contents);
        Assert.Equal(30, gift.price);
        Assert.Equal(60, gift.oldPrice);

        WarningManager.AddWarning("mail");
        // Logout clears the badges, drops the singleton and destroys the player component, which
        // Unity's bool conversion then reads as false. It also loads Start.
        player.Logout();
        Assert.Empty(WarningManager.warningDic);
        Assert.True(PlayerData.singleTon == null);
        Assert.False(player);
        Assert.Equal("Start", Application.loadedLevelName);
    }
}
