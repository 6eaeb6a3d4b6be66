/*
 * Runs the battle and boss-event game classes inside the stub host and checks what they leave
 * behind: label texts, HP, active flags and the prefab copies found in the scene. Battle and Event
 * build the setup each test shares. Battle makes the managers plus a named empty Transform for
 * every prefab. Event makes a boss event parsed from a server-style JSON object. Time moves on
 * through Host.Frame and Host.Run, so every timing assert rests on the step sizes passed there,
 * and Made and Copy see only live, active objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameWorld
{
    /// <summary>A base that keeps count of the repairs it gets.</summary>
    public class MendedBase : Base
    {
        /// <summary>
        /// Sums the amounts passed in and never calls Base's own repair, so this base's myHP
        /// reflects only the damage it takes.
        /// </summary>
        public float repaired;

        public override void BeAreaRepair(int areaIndex, float amount)
        {
            repaired += amount;
        }
    }

    private static Transform Thing(string name)
    {
        return new GameObject(name).transform;
    }

    /// <summary>How many copies of the prefab of that name the game made.</summary>
    private static int Made(string name)
    {
        // The minus one is for the prefab Thing made, which has the same name. Transforms of
        // inactive or destroyed objects are not found, so a deactivated copy stops counting.
        return Object.FindObjectsOfType<Transform>().Count(t => t.name == name) - 1;
    }

    private static Transform Copy(string name)
    {
        // FindObjectsOfType keeps creation order, so Last gives the newest live object of that
        // name, the latest copy rather than the prefab.
        return Object.FindObjectsOfType<Transform>().Last(t => t.name == name);
    }

    private static GameManager Battle()
    {
        Make<SupportManager>();
        Make<AudioManager>(a =>
        {
            a.mySource = a.gameObject.AddComponent<AudioSource>();
            a.myClips = new[] { new AudioClip(), new AudioClip() };
        });
        Make<MainCamera>(c => c.myTF = c.transform);
        // Each prefab is an empty, active, root GameObject with a distinct name, so Made and Copy
        // can tell its copies apart; the seven explosions are explo0 to explo6.
        return Make<GameManager>(g =>
        {
            g.exploPrefabs = Enumerable.Range(0, 7).Select(i => Thing("explo" + i)).ToArray();
            g.turretExploPrefab = Thing("wreck");
            g.supportPlanePrefabs = new[] { Thing("plane") };
            g.nukePrefab = Thing("nuke");
            g.minePrefab = Thing("mine");
            g.playerBirthPos = Thing("birth");
            g.winWindow = Group(false);
            g.loseWindow = Group(false);
        });
    }

    private static CurPveEvent Event()
    {
        // p1 appears both in the finder list and in the hurt map of the JSON below, matching the
        // first test's isFinder and isFighted asserts; it is set before Inti reads the data.
        Make<PlayerData>(p => p.playerId = "p1");
        Make<LevelManager>();
        CurPveEvent pveEvent = new CurPveEvent();
        pveEvent.Inti("p1_7", JSON.ParseJSON("{\"id\":\"iron\",\"escape\":\"3600\",\"unit\":\"30/100{n}20/100\",\"finder\":[\"p1\",\"Alice\"],\"hurt\":{\"p1\":\"500\"},\"share\":\"false\"}"));
        return pveEvent;
    }

    [Fact]
    public void BossEventReadsServerDataAndCountsDown()
    {
        CurPveEvent pveEvent = Event();
        Assert.True(pveEvent.isFinder && pveEvent.isFighted && pveEvent.canShare);
        Assert.Equal("Alice", pveEvent.finderName);
        Assert.Equal(12, pveEvent.myLevel);
        Assert.Equal("75%", pveEvent.lossRate);
        Assert.False(pveEvent.canGetReward);

        Make<Timer>();
        // This is a 10-second frame, so the 3600 s escape time goes to 3600 − 10 = 3590 s, which
        // TicTac shows as 00:59:50.
        Host.Frame(10);
        pveEvent.TicTac();
        Assert.Equal("00:59:50", pveEvent.ReturnTime());
        // The pair matches the jump of lossRate from 75% to 100%: 0.25 added and 1 in all.
        Assert.Equal(new Vector2(0.25f, 1f), pveEvent.ApplyNewDamage("dead"));
        Assert.True(pveEvent.canGetReward);
        Assert.Equal("100%", pveEvent.lossRate);
        Host.Frame(4000);
        pveEvent.TicTac();
        Assert.Equal("Escaped", pveEvent.ReturnTime());
    }

    [Fact]
    public void EventDisplayerShowsTheEventAndStartsItsFight()
    {
        CurPveEvent pveEvent = Event();
        Make<ApplicationLoader>();
        Make<PveEventManager>();
        UILabel[] l = Labels(7);
        PveEventDisplayer shown = Make<PveEventDisplayer>(d =>
        {
            d.nameLabel = l[0];
            d.finderLabel = l[1];
            d.damageLabel = l[2];
            d.leftLabel = l[3];
            d.costLabel = l[4];
            d.battleTypeLabel = l[5];
            d.addScoreLabel = l[6];
            d.battleButtonSprite = new GameObject().AddComponent<UISprite>();
        });
        shown.Inti(pveEvent);
        Host.Frame(0.1f);
        // No Timer is made in this test, and the time still reads the full 3600 s as 01:00:00. The
        // score label stays empty while the boss is alive.
        Assert.Equal(new[] { "Iron Fortress Lv.12", "Finder\nAlice", "Damage\n75%", "Escapes in\n01:00:00", "Cost 10 energy", "Fight again", "" }, l.Select(x => x.text));
        Assert.Equal("bossfight_buttonyellow", shown.battleButtonSprite.spriteName);
        Assert.Equal("987", shown.name);

        pveEvent.ApplyNewDamage("dead");
        shown.Inti(pveEvent);
        Host.Frame(0.1f);
        Assert.Equal(new[] { "Escapes in\nDefeated", "", "", "Count score" }, l.Skip(3).Select(x => x.text));
        Assert.Equal("bossfight_buttongreen", shown.battleButtonSprite.spriteName);

        // The click is sent by method name, the way a button would send it. It must load MainGame
        // and hand this same event to PveEventManager.
        shown.gameObject.SendMessage("OnClickBut1");
        Assert.Equal("MainGame", Application.loadedLevelName);
        Assert.Same(pveEvent, PveEventManager.curEvent);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void BossScoreWindowShowsBonusesCountsUpAndCloses()
    {
        PveEventManager.eventFinderBonus = 0.5f;
        Make<PveEventManager>();
        PveEventManager.curEvent = new CurPveEvent();
        UILabel[] titles = Labels(3), rates = Labels(3);
        BossScoreWindow window = Make<BossScoreWindow>(w =>
        {
            w.myRoot = Group(false);
            w.standardScoreLabel = Label();
            w.finalScoreLabel = Label();
            w.bonusTitleLabel = titles;
            w.bonusRateLabel = rates;
        });
        // A final 300 with the +50% finder bonus from the static eventFinderBonus means a standard
        // score of 300 / 1.5 = 200. That score is shown at once, while the final label counts up
        // and needs the six seconds below.
        window.Inti(300, true, false, false);
        Assert.True(window.myRoot.activeSelf);
        Assert.Equal("200", window.standardScoreLabel.text);
        // One 0.1 s frame leaves the bonus rows blank; they fill in only after another 0.2 s.
        Host.Frame(0.1f);
        Assert.Equal("", titles[0].text);
        Host.Run(0.2f, 0.1f);
        Assert.Equal(new[] { "Finder", "", "" }, titles.Select(x => x.text));
        Assert.Equal("+50%", rates[0].text);
        Host.Run(6, 0.1f);
        Assert.Equal("300", window.finalScoreLabel.text);

        window.Inti(100, false, false, false);
        Assert.Equal("No Bonus", titles[0].text);
        window.Close();
        Assert.False(window.myRoot.activeSelf);
        Assert.Null(PveEventManager.curEvent);
    }

    [Fact]
    public void SupportStrikeRunsItsActionsIntoTheBattle()
    {
        GameManager game = Battle();
        // myIndex 2 below matches the 30 here, the amount seen in every area step of the asserts:
        // 100 → 70 → 40 HP and 30 repaired.
        SupportManager.singleTon.myPowers = new float[] { 0, 0, 30 };
        MendedBase target = Make<MendedBase>(b => b.myTF = b.transform);
        game.playerUnit = Make<Base>(b =>
        {
            b.myTF = b.transform;
            b.myTF.position = new Vector3(7, 3, 9);
            b.playerSide = true;
        });
        // The mine's expected spot takes x and z from the player (7, 9) and its height −2 from
        // this birth point.
        game.playerBirthPos.position = new Vector3(0, -2, 0);
        Transform cam = MainCamera.singleTon.myTF;
        cam.position = new Vector3(0, 10, 0);
        SupportActionType[] order =
        {
            SupportActionType.callAnimation, SupportActionType.creatAreaDamage, SupportActionType.creatAreaRepair,
            SupportActionType.repeatCreatAreaDamage, SupportActionType.creatNuke, SupportActionType.shakeScreen,
            SupportActionType.toPlayerPos, SupportActionType.toYZero, SupportActionType.creatMine, SupportActionType.playSound
        };
        Support strike = Make<Support>(s =>
        {
            s.myTF = s.transform;
            s.myIndex = 2;
            // Every action gets its own point, value3 of 5 and one second to the next action
            // unless changed below. The points are children of the strike, so in the stub they
            // move with it.
            s.myActions = order.Select(t => new SupportAction { type = t, pos = Thing("point"), value3 = 5, timeToNextAction = 1 }).ToArray();
            foreach (SupportAction a in s.myActions)
                a.pos.parent = s.myTF;
            // The changes go by index in the order above: 3 is repeatCreatAreaDamage, 5 is
            // shakeScreen with a 2 s wait, and 9 is playSound with value1 1, the second clip
            // asserted later.
            s.myActions[3].value5 = 1;
            s.myActions[3].valueVector3 = new Vector3(100, 0, 0);
            s.myActions[5].value2 = 1;
            s.myActions[5].value3 = 0.5f;
            s.myActions[5].timeToNextAction = 2;
            s.myActions[9].value1 = 1;
            s.myActions[9].timeToNextAction = 0.5f;
        });

        Host.Frame(0.1f);
        Assert.Equal(new[] { 1, 0 }, new[] { Made("plane"), Made("explo6") });
        Assert.Equal(100f, target.myHP);
        Host.Run(1, 0.1f);
        Assert.Equal(70f, target.myHP);
        Assert.Equal(1, Made("explo6"));
        Assert.Same(AudioManager.singleTon.myClips[0], Host.sounds.Single());
        // Within four more seconds the repair is only counted by MendedBase, so HP keeps falling
        // from 70 to 40. An explo2, a nuke and a shake of 1 appear.
        Host.Run(4, 0.1f);
        Assert.Equal(30f, target.repaired);
        Assert.Equal(40f, target.myHP);
        Assert.Equal(new[] { 1, 1 }, new[] { Made("explo2"), Made("nuke") });
        Assert.Equal(1f, MainCamera.singleTon.shakeStrength);

        // By now the strike has destroyed itself, so == null holds through the stub's destroyed
        // check; the shake has ended and the camera is back.
        Host.Run(7, 0.1f);
        Assert.True(strike == null);
        Assert.Equal(new Vector3(7, -2, 9), Copy("mine").position);
        Assert.Contains(AudioManager.singleTon.myClips[1], Host.sounds);
        Assert.Equal(40f, target.myHP);
        Assert.Equal(0f, MainCamera.singleTon.shakeStrength);
        Assert.Equal(new Vector3(0, 10, 0), cam.position);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TurretIsKnockedOutOnceAndRepaired()
    {
        Battle();
        Transform tank = Thing("tank"), mount = Thing("mount");
        mount.parent = tank;
        mount.position = new Vector3(1, 0, 2);
        TurretData data = new TurretData { turretPos = mount, turretSpt = mount.gameObject.AddComponent<Turret>() };
        // Index 0 does not knock the turret out and index 1 does, but only once, as the third call
        // below returns false.
        Assert.False(data.FakeExplo(0));
        Assert.True(data.FakeExplo(1));
        Assert.False(mount.gameObject.activeSelf);
        Assert.Equal(new[] { 1, 5 }, new[] { Made("explo0"), Made("explo4") });
        Transform wreck = data.fakeExploEffect;
        Assert.Same(tank, wreck.parent);
        Assert.Equal(mount.position, wreck.position);
        Assert.False(data.FakeExplo(1));

        Assert.True(data.Repaired());
        Assert.True(mount.gameObject.activeSelf);
        Assert.False(wreck.gameObject.activeSelf);
        Assert.NotNull(data.turretSpt);
    }

    [Fact]
    public void BaseFallsOnceAndTheOtherSideWins()
    {
        GameManager game = Battle();
        Base home = Make<Base>(b =>
        {
            b.myTF = b.transform;
            b.playerSide = true;
        });
        Base enemy = Make<Base>(b => b.myTF = b.transform);
        // myHP starts at 100, as the support test shows for a Base, so 40 then 60 bring it to 0
        // and the last 10 takes nothing. The second area attack on area 3 also takes nothing.
        Assert.Equal(40f, home.UnderAreaAttack(3, 40, null, Vector3.zero, 5, false, 0, null));
        Assert.Equal(0f, home.UnderAreaAttack(3, 40, null, Vector3.zero, 5, false, 0, null));
        Assert.Equal(60f, home.UnderAttack(60, null, Vector3.zero, 0, true));
        Assert.Equal(0f, home.UnderAttack(10, null, Vector3.zero, 0, true));
        enemy.UnderAttack(100, null, Vector3.zero, 0, true);
        Host.Run(game.resultDelay + 0.2f, 0.1f);
        Assert.True(game.loseWindow.activeSelf);
        Assert.False(game.winWindow.activeSelf);
        Assert.Equal(0f, home.myHP);
    }

    [Fact]
    public void SupportPlaneShowsItsFactionFadesInFliesAndGoes()
    {
        GlobalOption.playerFaction = 1;
        SupportPlane plane = Make<SupportPlane>(p =>
        {
            p.myTF = p.transform;
            // A yaw of 90° makes the stub's forward (sin 90°, 0, cos 90°) = (1, 0, 0), so the
            // flight shows on x: 2.5 after 0.5 s is 5 units a second.
            p.myTF.localEulerAngles = new Vector3(0, 90, 0);
            p.myPicNames = new[] { "Plane0", "Plane1", "Plane2" };
            p.myRenderer = p.gameObject.AddComponent<Renderer>();
            p.myRenderer.material.color = new Color(1, 1, 1, 0);
        });
        Host.Run(0.5f, 0.1f);
        Assert.Equal("Plane1", plane.myRenderer.material.mainTexture.name);
        Assert.Equal(0.5f, plane.myRenderer.material.color.a, 3);
        Assert.Equal(2.5f, plane.myTF.position.x, 3);
        // 0.5 s plus StayTime − 0.4 s gives StayTime + 0.1 s in all, just past the stay, by which
        // time the plane has removed itself.
        Host.Run(plane.StayTime - 0.4f, 0.1f);
        Assert.True(plane == null);
    }
}
