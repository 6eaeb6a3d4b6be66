/*
 * Drives the HUD widgets and the badge manager through frames of game time. Each test makes the
 * data singletons (Timer, PlayerData, WarningManager) first and the displayers that read them
 * second, then checks labels and sprites after Host.Frame advances time. BadgeTests shares one
 * setup that puts the server clock two seconds before midnight, so a frame can cross into a new
 * day. It checks how WarningManager badges are delayed, removed by key or scene, and stored per
 * player in PlayerPrefs.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class HudTests : World
{
    [Fact]
    public void CountersCountdownsAndBuff()
    {
        Timer timer = Make<Timer>(t => { t.timeToNextEnergyPoint = 61; t.timeToNextBattleEnergyPoint = 3001; t.buffTime["double"] = 1.5f; });
        Make<PlayerData>(p => { p.playerEnergy = 3.7; p.playerEnergyMax = 10; p.playerBattleEnergy = 5.2; p.playerBattleEnergyMax = 8; });
        UILabel energy = Make<EnergyCounter>(c => c.myLabel = Label()).myLabel;
        UILabel battleEnergy = Make<BattleEnergyCounter>(c => c.myLabel = Label()).myLabel;
        UILabel countDown = Make<EnergyCountDown>(c => c.myLabel = Label()).myLabel;
        UILabel battleCountDown = Make<BattleEnergyCountDown>(c => c.myLabel = Label()).myLabel;
        UISprite buff = Make<BuffDisplayer>(b => { b.mySprite = new GameObject().AddComponent<UISprite>(); b.buffId = "double"; b.haveBuffSprite = "on"; b.noBuffSprite = "off"; }).mySprite;

        // A zero-length frame runs each displayer once without spending time: energy 3.7 reads as
        // 3, the 61 s countdown as 1:01, and the 1.5 s buff is still on.
        Host.Frame(0);
        Assert.Equal("3/10", energy.text);
        Assert.Equal("5/8", battleEnergy.text);
        Assert.Equal("1:01", countDown.text);
        Assert.Equal("00:00", battleCountDown.text);
        Assert.Equal("on", buff.spriteName);

        // Two seconds later 61 − 2 = 59 reads 0:59, and 3001 − 2 = 2999 reads 49:59 with two-digit
        // minutes. The buff ran out half a second ago, yet its remaining time reads 0 rather than
        // −0.5.
        Host.Frame(2);
        Assert.Equal("0:59", countDown.text);
        Assert.Equal("49:59", battleCountDown.text);
        Assert.Equal("off", buff.spriteName);
        Assert.Equal(0f, timer.GetBuffTime("double"));
    }

    [Fact]
    public void VipBarFillsWithinItsLevel()
    {
        // Level 1 spans 100 to 300 exp, so 160 exp fills (160 − 100) / (300 − 100) = 0.3 of the
        // bar.
        PlayerData player = Make<PlayerData>(p => { p.playerVipExpArray = new[] { 0, 100, 300 }; p.playerVipLevel = 1; p.playerVipExp = 160; });
        UISprite bar = Make<VipLevelBar>(v => v.mySprite = new GameObject().AddComponent<UISprite>()).mySprite;
        Host.Frame(0.1f);
        Assert.Equal(0.3f, bar.fillAmount, 4);
        // Level 2 is the last entry in the array and has no next threshold; the bar then reads
        // full.
        player.playerVipLevel = 2;
        Host.Frame(0.1f);
        Assert.Equal(1f, bar.fillAmount);
    }

    [Fact]
    public void PlayerIdAndName()
    {
        Make<PlayerData>(p => { p.playerId = "ab12"; p.playerName = "Kate"; });
        // No frame runs here, so both displayers fill their labels as they are made; the id comes
        // out upper-cased after a fixed prefix.
        Assert.Equal("铭牌 AB12", Make<PlayerIdDisplayer>(d => d.myLabel = Label()).myLabel.text);
        Assert.Equal("Kate", Make<PlayerNameDisplayer>(d => d.myLabel = Label()).myLabel.text);
    }
}

public class BadgeTests : World
{
    private PlayerData player;

    public BadgeTests()
    {
        // The server clock sits two seconds before midnight, so a frame of more than two seconds
        // crosses into a new day.
        Timer.serverTimeToLocalTime = new System.DateTime(2026, 12, 14, 23, 59, 58);
        Make<Timer>();
        player = Make<PlayerData>(p => { p.playerId = "p1"; p.playerLevel = 16; });
        Make<WarningManager>(w => { w.sensiveScene = "NewSearch,Shop"; w.sceneString = string.Empty; });
    }

    [Fact]
    public void CountdownHidesABadgeUntilItRunsOut()
    {
        // The fourth argument delays the mail badge by 1.5 s, so after one second it still reads
        // as hidden.
        WarningManager.AddWarning("mail", string.Empty, 0, 1.5, string.Empty);
        Host.Frame(1);
        Assert.False(WarningManager.CheckWarning("mail"));
        // Removing the badge while its countdown runs does not cancel it. One more second takes
        // the total to 2 s, past 1.5, and the badge shows.
        WarningManager.RemoveWarning("mail");
        Host.Frame(1);
        Assert.True(WarningManager.CheckWarning("mail"));
    }

    [Fact]
    public void RemoveKeysAndScenes()
    {
        // A keyed badge is removed only by its own key; a removal with any other key leaves it
        // set.
        WarningManager.AddWarning("gift", "key1", 0, 0, string.Empty);
        WarningManager.RemoveWarning("gift", "other");
        Assert.True(WarningManager.CheckWarning("gift"));
        WarningManager.RemoveWarning("gift", "key1");
        Assert.False(WarningManager.CheckWarning("gift"));

        WarningManager.AddWarning("shop", string.Empty, 0, 0, "Shop");
        Assert.True(WarningManager.CheckWarning("shop"));
        // Loading the scene named on the badge clears it. It also stores that scene and the server
        // clock's day of month under keys suffixed with the player id p1.
        Application.LoadLevel("Shop");
        Assert.False(WarningManager.CheckWarning("shop"));
        Assert.Equal("Shop", PlayerPrefs.GetString("WarningScenep1"));
        Assert.Equal(14, PlayerPrefs.GetInt("WarningDatap1"));
    }

    [Fact]
    public void ANewDayAddsNewSearchFromLevel16()
    {
        // One second leaves the clock one second short of midnight, so there is no NewSearch badge
        // yet; the next two seconds cross the day and add it.
        Host.Frame(1);
        Assert.False(WarningManager.warningDic.ContainsKey("NewSearch"));
        Host.Frame(2);
        Assert.True(WarningManager.CheckWarning("NewSearch"));
        // The level is checked when the badge is read, not only when it is added: at level 15 the
        // same badge reads as absent.
        player.playerLevel = 15;
        Assert.False(WarningManager.CheckWarning("NewSearch"));
    }
}
