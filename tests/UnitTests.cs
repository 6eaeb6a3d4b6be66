/*
 * Checks UnitData and EquipInstance. The tests cover parsing and exporting units and parts from
 * text and JSON hashes, stats and battle power derived from the parts, swapping parts between
 * slots, and the shard slots that turn counts into badges and display parts. GameWorld clears the
 * game's static singletons and event bonuses in its constructor, because xUnit builds a new
 * instance per test while static fields persist in the process. Part text is pipe-separated: id,
 * base type, a number, semicolon-separated props, then buffs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A scene for the game's own classes: their static state reset before each test.
/// </summary>
public abstract class GameWorld : World
{
    protected GameWorld()
    {
        RandomEquipManager.singleTon = null;
        SupportManager.singleTon = null;
        LevelManager.singleTon = null;
        PveEventManager.singleTon = null;
        PveEventManager.curEvent = null;
        PveEventManager.eventFinderBonus = PveEventManager.eventMvpBonus = PveEventManager.eventKillerBonus = 0;
        GameManager.singleTon = null;
        AudioManager.singleTon = null;
        MainCamera.singleTon = null;
    }

    protected static UILabel[] Labels(int count)
    {
        // Returns count fresh labels, none of them shared.
        return Enumerable.Range(0, count).Select(i => Label()).ToArray();
    }
}

public class UnitTests : GameWorld
{
    const string Chassis = "w1|Chassic|1|HP=1000;Dps=100;BuildCost=100|";
    const string Cannon = "w2|Turret|1|Dps=100;BuildCost=50|";

    private static UnitData Unit(string text)
    {
        UnitData unit = new UnitData();
        unit.ImportUnitData(text);
        return unit;
    }

    private static EquipInstance Part(string text)
    {
        EquipInstance part = new EquipInstance();
        part.IntiDataFromString(text);
        return part;
    }

    [Fact]
    public void UnitTextRoundTripsAndItsBuffRaisesHp()
    {
        // A unit string is the name followed by {part} and each part; here the chassis carries the
        // buff HpUp=200 in its fifth field.
        string text = "Rhino{part}w1|Chassic|3|VehicleType=Tank;HP=1000|HpUp=200{part}" + Cannon;
        UnitData unit = Unit(text);
        Assert.True(unit.isValid);
        Assert.Equal(text, unit.ExportUnitData());
        Assert.Equal("Tank", unit.myType);
        // Raw HP is the chassis's 1000 plus the 200 buff, 1200, and raw DPS is the cannon's 100.
        Assert.Equal(1200f, unit.rawHP);
        Assert.Equal(100f, unit.rawDPS);
        // Each imported part points back to its unit.
        Assert.Same(unit, unit.myParts[1].myUnit);
        Assert.Equal(new[] { "HP up +200" }, unit.GetEBuffForDisplay(true));
    }

    [Fact]
    public void UnitFromHashTakesLibraryInlineAndOwnedParts()
    {
        Make<RandomEquipManager>();
        Make<PlayerData>();
        UnitData unit = new UnitData();
        // c names the chassis and numbered keys name slots. A slot is either a library key or an
        // inline object with prop overrides, and clr picks a colour from PlayerData.
        unit.ImportUnitData(JSON.ParseJSON("{\"c\":\"heavy_body\",\"1\":{\"key\":\"cannon\",\"prop\":{\"Dps\":\"120\"}},\"5\":\"rookie\",\"clr\":\"c1\"}"), null);
        // Slots are filled by number into a seven-entry list, with null wherever nothing was
        // given: chassis in 0, turret in 1, driver in 5.
        Assert.Equal(new[] { "Chassic", "Turret", null, null, null, "Driver", null }, unit.myParts.Select(p => p?.myBaseType.key));
        Assert.Equal(120f, unit.myParts[1].GetProp("Dps"));
        Assert.Equal(PlayerData.singleTon.ColorDic["c1"].color, unit.GetColor());
        Assert.Equal(3, unit.GetRarity());

        List<EquipInstance> owned = new[] { "w7", "w8", "w9" }.Select(id =>
        {
            EquipInstance part = new EquipInstance();
            part.IntiDataFromWeb(id, JSON.ParseJSON("{\"key\":\"light_body\"}"));
            return part;
        }).ToList();
        EquipInstance spare = owned[1];
        UnitData built = new UnitData();
        // With an owned list, ids resolve to those parts and are taken out of the list, so only
        // the unused w8 remains.
        built.ImportUnitData(JSON.ParseJSON("{\"c\":\"w9\",\"2\":\"w7\"}"), owned);
        Assert.Equal(new[] { "w9", null, "w7" }, built.myParts.Take(3).Select(p => p?.webId));
        Assert.Same(built, built.myParts[0].myUnit);
        Assert.Equal(new[] { spare }, owned);
    }

    [Fact]
    public void BattlePowerCostAndPopupText()
    {
        SupportManager support = Make<SupportManager>();
        UnitData single = Unit("Rhino{part}" + Chassis + "{part}");
        // A lone chassis with HP 1000 and Dps 100 rates 750.
        Assert.Equal(750, single.CalBattleRank());
        UnitData armed = Unit("Rhino{part}" + Chassis + "{part}" + Cannon);
        // Cost adds BuildCost over the parts, 100 + 50 = 150. The summary lists HP, Dps, battle
        // power and cost, separated by {para}.
        Assert.Equal(150, armed.CalCost());
        Assert.Equal("HP\n1000{para}Dps\n100{para}Battle power\n1000{para}Cost\n150", armed.CalPropLite());
        // For the popup, Dps shows as 100 followed by a green-marked +100.
        Assert.Equal("100[00ff00]+100[-]", armed.GetAPorpStrForPopupDisplay("Dps"));

        // Setting SupportManager powers raises the same unit's rating from 750 to 1250.
        support.myPowers = new float[] { 0, 0, 0, 0, 0, 1f, 0.5f };
        Assert.Equal(1250, single.CalBattleRank());
    }

    [Fact]
    public void ChangePartSwapsPartsAndClearingSlotZeroEmptiesTheUnit()
    {
        UnitData unit = Unit("Rhino{part}" + Chassis + "{part}" + Cannon);
        EquipInstance chassis = unit.myParts[0], cannon = unit.myParts[1], other = Part(Cannon), driver = Part("w3|Driver|2|Armor=5|");
        // Filling slot 4 on a two-part unit grows the list to five and returns what was in the
        // slot, null.
        Assert.Equal(new EquipInstance[] { null }, unit.ChangePart(4, driver));
        Assert.Equal(5, unit.myParts.Count);
        // Replacing a part returns the old one and clears its unit link. Putting the same part in
        // again returns that part itself and keeps it linked.
        Assert.Equal(new[] { cannon }, unit.ChangePart(1, other));
        Assert.Null(cannon.myUnit);
        Assert.Equal(new[] { other }, unit.ChangePart(1, other));
        Assert.Same(unit, other.myUnit);
        Assert.Equal(1, unit.GetRarity());

        // Clearing slot 0 removes the chassis and every other part with it. All are returned in
        // slot order, nulls included, and unlinked; the unit becomes invalid with rarity 0.
        Assert.Equal(new[] { chassis, other, null, null, driver }, unit.ChangePart(0, null));
        Assert.Empty(unit.myParts);
        Assert.False(unit.isValid);
        Assert.True(new[] { chassis, other, driver }.All(p => p.myUnit == null));
        Assert.Equal(0, unit.GetRarity());
    }

    [Fact]
    public void ShardSlotCountsRaisesBadgesAndShowsItsPart()
    {
        Texture[] backs = Enumerable.Range(0, 4).Select(i => new Texture2D()).ToArray();
        Material[] mats = Enumerable.Range(0, 4).Select(i => new Material()).ToArray();
        Material[] clipMats = Enumerable.Range(0, 4).Select(i => new Material()).ToArray();
        Make<RandomEquipManager>(r =>
        {
            r.rarityIconShardBg = backs;
            r.rarityIconShardBgMat = mats;
            r.rarityIconShardBgMatForClip = clipMats;
        });
        ShardSlot[] slots = new[] { "heavy_body Chassic 3", "cannon Turret 1", "rookie Driver 2" }.Select(s =>
        {
            string[] f = s.Split(' ');
            ShardSlot slot = new ShardSlot();
            slot.Inti(new AdvanceEquipData { key = f[0], myBaseEquipType = f[1], rarity = int.Parse(f[2]), shardNeed = 10 });
            return slot;
        }).ToArray();
        // myShardLastChange is the difference between the last two counts, 7 − 4 = 3, and below
        // shardNeed 10 no badge is set.
        slots[0].SetCount(4);
        slots[0].SetCount(7);
        Assert.Equal(3, slots[0].myShardLastChange);
        Assert.Empty(WarningManager.warningDic);
        // Reaching shardNeed 10 sets one badge per slot.
        foreach (ShardSlot slot in slots)
            slot.SetCount(10);
        Assert.Equal(new[] { "shard0", "shard1", "shard2" }, WarningManager.warningDic.Keys.OrderBy(k => k));

        // The display part is made once and reused on later calls.
        EquipInstance shown = slots[0].CreatAnEquipForDisplay();
        Assert.Same(shown, slots[0].CreatAnEquipForDisplay());
        Assert.Equal("Chassic", shown.myBaseType.key);
        Assert.Equal(1500f, shown.GetProp("HP"));
        // Backgrounds and materials are picked by rarity, so rarities 3, 1 and 2 index the arrays.
        Assert.Same(backs[3], slots[0].GetIconBg());
        Assert.Same(mats[1], slots[1].GetIconBgMat());
        Assert.Same(clipMats[2], slots[2].GetIconBgMatClip());
    }
}
