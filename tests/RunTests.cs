// A run started from the title by remote, played with the keys and left to the physics stand-in.
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Session
{
    [Fact]
    public void RunScrollsDrainsAndLoadsSegmentsInOrder()
    {
        ToShop();
        Do("DownArrow", "Space", "wait 0.26");
        Assert.True(Active("Loading"));
        Do("wait 1");
        Assert.False(Active("Title"));
        Assert.True(Active("Run"));
        float speed = Get<CameraCrol>("MainCamera").speedAdd;
        Do("wait 5");
        Assert.True(X("MainCamera") > 15);
        Assert.True(Get<CameraCrol>("MainCamera").speedAdd > speed);
        Assert.True(X("Bg_1") + 12.8f >= X("MainCamera"));
        Assert.True(Get<tk2dClippedSprite>("HealthBar").ClipRect.width < 1);
        Data.physical = 1000;
        Data.physcial_inital = 1000;
        Do("wait 90");
        string[] loaded = Output.ToString().Split('\n').Where(l => l.StartsWith("读取完level")).Select(l => l.Trim().Substring(8)).ToArray();
        string[] order = Enumerable.Range(0, 18).Select(i => i / 6 + "_" + i % 6).ToArray();
        Assert.Equal(order, loaded.Take(18).ToArray());
        Assert.All(loaded.Skip(18), l => Assert.True(l[0] == '2' || l[0] == '3'));
        Transform obstacles = Get("Obstacles").transform;
        Assert.True(obstacles.childCount > 0);
        Assert.All(obstacles.Cast<Transform>(), t => Assert.True(t.position.x > X("MainCamera") - 13));
        Data.physical = 0;
        Do("wait 0.1", "DownArrow", "Space", "wait 1.5");
        Assert.Equal(0, obstacles.childCount);
    }

    [Fact]
    public void JumpAndDoubleJumpThenLand()
    {
        ToRun();
        Do("UpArrow", "wait 0.1");
        Assert.True(Y("Player") > 0.3f);
        Assert.Equal("chickjump_1", Get<tk2dSpriteAnimator>("Player").clipName);
        Do("UpArrow");
        Assert.Equal("chickjump_2", Get<tk2dSpriteAnimator>("Player").clipName);
        Do("wait 0.7", "UpArrow");
        Assert.True(Get<Rigidbody>("Player").velocity.y < 0);
        Do("wait 2");
        Assert.Equal("chickwalk", Get<tk2dSpriteAnimator>("Player").clipName);
        Assert.Equal(0f, Y("Player"), 1);
        Do("click", "wait 0.1");
        Assert.True(Y("Player") > 0.3f);
    }

    [Fact]
    public void EachHazardHitsAndTheShieldBlocks()
    {
        ToRun();
        Quiet();
        string[] hazards = { "Clip", "Fire", "Hook", "HookMove", "Knife", "Stakelarge", "Stakesmall", "WheelDown", "WheelUp", "Powergrid" };
        foreach (string hazard in hazards)
        {
            Do("wait 1");
            float before = Data.physical;
            Place(hazard, X("Player") + 0.1f, Y("Player"));
            Do("wait 0.1");
            Assert.True(Data.physical < before - 4, hazard);
            Assert.Equal(hazard == "Powergrid" ? "chickele" : "chickheart", Get<tk2dSpriteAnimator>("Player").clipName);
            Assert.True(Active("Bleed2"));
        }
        // Taken from the pool again, the knife waits at the player's height until about 8 ahead,
        // the moving hook bobs from where it is placed, and passing it unhit counts a miss.
        Quiet();
        Do("wait 1");
        int missed = PlayerPrefs.GetInt("disorder_miss");
        GameObject knife = Place("Knife", X("Player") + 14.5f, 1);
        GameObject hook = Place("HookMove", X("Player") + 4, 2.4f);
        Do("wait 0.6");
        Assert.Equal(0, knife.GetComponent<Rigidbody>().velocity.x);
        Assert.Equal(Y("Player"), knife.transform.position.y, 1);
        Assert.Equal(1.8f, hook.transform.position.y, 1);
        Do("wait 1.5");
        Assert.Equal(-4, knife.GetComponent<Rigidbody>().velocity.x);
        Assert.Equal(missed + 1, PlayerPrefs.GetInt("disorder_miss"));

        PlayerPrefs.SetInt("shieldNum", 1);
        ToRun();
        float full = Data.physical;
        Place("Clip", X("Player") + 0.1f, Y("Player"));
        Do("wait 0.1");
        Assert.True(Data.physical > full - 1);
        Assert.True(Active("Shield"));
    }

    [Fact]
    public void NearMissesScoreWithAStreakMultiplier()
    {
        ToRun();
        Quiet();
        Place("Hook", X("Player") + 1, 1.9f);
        Do("wait 0.6");
        Assert.Equal("+10", Text("MissScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("disorder_miss"));
        Assert.True(Active("MissMark"));
        float score = float.Parse(Text("Score"));
        Assert.Equal(10 * (1 + Data.performance_add), score, 0);
        Place("MissAdd", X("Player") + 0.1f, 0.3f);
        Place("Hook", X("Player") + 1, 1.9f);
        Do("wait 0.6");
        Assert.Equal("+20", Text("MissScore"));
        Assert.Equal(score + 20 * (1 + Data.performance_add) * 2, float.Parse(Text("Score")), 0);
        Assert.True(Active("MissTimes"));
    }

    [Fact]
    public void PickupsHealScoreAndStartTheirBonusCountdowns()
    {
        ToRun();
        Quiet();
        Do("wait 3");
        float drained = Data.physical;
        Place("Physical_blood", X("Player") + 0.1f, 0.3f);
        Do("wait 0.1");
        Assert.Equal(System.Math.Min(drained + 30, Data.physcial_inital), Data.physical, 0);
        Place("ScoreAdd", X("Player") + 0.1f, 0.3f);
        Place("MissAdd", X("Player") + 0.1f, 0.3f);
        Do("wait 1.1");
        Assert.True(Active("MoneyTime"));
        Assert.Equal("18", Text("MoneyTime"));
        Assert.Equal("8", Text("ScoreTime"));
        float score = float.Parse(Text("Score"));
        Place("Blood", X("Player") + 0.1f, 0.3f);
        Do("wait 0.1");
        Assert.Equal(score + 3 * (1 + Data.performance_add) * 2, float.Parse(Text("Score")), 0);
        Place("WoundPaste", X("Player") + 0.1f, 0.3f);
        Do("wait 0.1");
        Assert.True(Active("WoundPaste"));
        float before = Data.physical;
        Do("wait 1");
        float slow = before - Data.physical;
        Place("Clip", X("Player") + 0.1f, 0);
        Do("wait 1");
        before = Data.physical;
        Do("wait 1");
        Assert.False(Active("WoundPaste"));
        Assert.True(before - Data.physical > slow * 1.2f);
        Do("wait 20");
        Assert.False(Active("MoneyTime"));
    }

    [Fact]
    public void StoredItemsAreUsedUpAtTheStart()
    {
        PlayerPrefs.SetInt("woundPasteNum", 1);
        PlayerPrefs.SetInt("sprintNum", 1);
        PlayerPrefs.SetInt("shieldNum", 1);
        ToRun();
        Assert.Equal(0, PlayerPrefs.GetInt("woundPasteNum") + PlayerPrefs.GetInt("sprintNum") + PlayerPrefs.GetInt("shieldNum"));
        Assert.Equal(1, PlayerPrefs.GetInt("sprint_used"));
        Assert.Equal(1, PlayerPrefs.GetInt("shield_used"));
        Assert.True(Active("WoundPaste") && Active("Sprint") && Active("Shield"));
        Assert.True(Get<CameraCrol>("MainCamera").speedAdd > 4);
        Do("wait 17");
        Assert.False(Active("Sprint"));
        Assert.True(Get<CameraCrol>("MainCamera").speedAdd > 0.5f);
        Do("wait 14");
        Assert.False(Active("Shield"));
        // The next run, with none stored, shows none.
        string[] again = { "wait 0.1", "DownArrow", "Space", "wait 1.1", "send End Restart_Btn", "wait 1.5", "DownArrow", "Space", "wait 1.5" };
        Data.physical = 0;
        Do(again);
        Assert.True(Active("Run"));
        Assert.False(Active("WoundPaste"));
        // A run ended during its dash and shield passes neither on; the next stored dash runs.
        PlayerPrefs.SetInt("sprintNum", 1);
        PlayerPrefs.SetInt("shieldNum", 1);
        Data.physical = 0;
        Do(again);
        Assert.True(Active("Shield"));
        PlayerPrefs.SetInt("sprintNum", 1);
        Data.physical = 0;
        Do(again);
        Assert.True(Get<CameraCrol>("MainCamera").speedAdd > 4);
        Assert.False(Active("Shield"));
    }

    [Fact]
    public void CureHealsThenIsRefusedDuringItsCooldown()
    {
        ToRun();
        // Refused during the cooldown that starts the run.
        Do("LeftArrow");
        Assert.Equal(0, PlayerPrefs.GetInt("skills_used"));
        Do("wait 12");
        float before = Data.physical;
        Do("LeftArrow");
        Assert.True(Data.physical > before + 9);
        Assert.Equal(1, PlayerPrefs.GetInt("skills_used"));
        Assert.False(Get<UIButton>("CureBtn").enabled);
        Do("wait 1");
        Assert.InRange(Get<UI2DSprite>("CureBtn").fillAmount, 0.01f, 0.5f);
        Do("LeftArrow", "wait 0.3");
        Assert.Equal(1, PlayerPrefs.GetInt("skills_used"));
        Assert.True(Get<tk2dSprite>("No").color.a > 0);
    }

    [Fact]
    public void ConfirmPausesAndResumes()
    {
        ToRun();
        Do("Space");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PauseBg"));
        Assert.True(Get<AudioSource>("BackgroundMusicController").isPaused);
        float x = X("Player");
        Do("wait 1");
        Assert.Equal(x, X("Player"));
        Do("Space", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PauseBg"));
        Assert.True(Get<AudioSource>("BackgroundMusicController").isPlaying);
        Assert.True(X("Player") > x);
    }

    [Fact]
    public void DeathOffersTheItemReviveThenTheDiamondReviveThenEnds()
    {
        PlayerPrefs.SetInt("resurrectionNum", 1);
        PlayerPrefs.SetInt("diamonds", 20);
        ToRun();
        Data.physical = 0;
        Do("wait 0.1");
        Assert.True(Active("Resurrect1"));
        Assert.Equal(7, ManagerAll.nowS);
        Do("Space", "wait 0.1");
        Assert.False(Active("ResurrectSence"));
        Assert.Equal(0, PlayerPrefs.GetInt("resurrectionNum"));
        Assert.Equal(1, PlayerPrefs.GetInt("resurrection"));
        Assert.Contains("EasySDK: purchase siwangfuhuo not paid", Output.ToString());
        Assert.Equal(Data.physcial_inital, Data.physical, 0);
        Assert.True(Active("Sprint"));
        Assert.Equal(5, ManagerAll.nowS);
        float before = Data.physical;
        Place("Clip", X("Player") + 0.1f, Y("Player"));
        Do("wait 0.1");
        Assert.True(Data.physical > before - 1);
        Do("wait 5");
        Data.physical = 0;
        Do("wait 0.1");
        Assert.True(Active("Resurrect2"));
        Assert.Equal(6, ManagerAll.nowS);
        Do("DownArrow", "RightArrow", "Space", "wait 0.1");
        Assert.False(Active("ResurrectSence"));
        Assert.Equal(0, PlayerPrefs.GetInt("diamonds"));
        Assert.Equal(2, PlayerPrefs.GetInt("resurrection"));
        Do("wait 5");
        Data.physical = 0;
        Do("wait 2.5");
        Assert.True(Active("End"));
    }

    [Fact]
    public void ItemReviveTimesOutToTheDiamondReviveWhichRefusesOrCancels()
    {
        PlayerPrefs.SetInt("resurrectionNum", 1);
        ToRun();
        Data.physical = 0;
        Do("wait 3.5");
        Assert.False(Active("Resurrect1"));
        Assert.True(Active("Resurrect2"));
        Do("DownArrow", "RightArrow", "Space", "wait 0.4");
        Assert.True(Active("Resurrect2"));
        Assert.True(Get<tk2dSprite>("oo").color.a > 0);
        Do("open BuyDiamondBG");
        Assert.Equal(4, ManagerAll.nowS);
        Do("DownArrow", "RightArrow", "Space");
        Assert.Equal(100, PlayerPrefs.GetInt("diamonds"));
        Do("LeftArrow", "LeftArrow", "Space");
        Assert.False(Active("BuyDiamondBG"));
        Assert.True(Active("Confirm"));
        Assert.Equal(6, ManagerAll.nowS);
        Do("DownArrow", "Space", "wait 2");
        Assert.True(Active("End"));
        Assert.Equal(100, PlayerPrefs.GetInt("diamonds"));
    }

    [Fact]
    public void BonusTimersGoOnForTheirRemainingTimeAfterARevive()
    {
        PlayerPrefs.SetInt("diamonds", 20);
        ToRun();
        Place("ScoreAdd", X("Player") + 0.1f, 0.3f);
        Do("wait 5");
        Data.physical = 0;
        Do("wait 1", "DownArrow", "RightArrow", "Space", "wait 12");
        Assert.True(Active("MoneyTime"));
        Do("wait 4");
        Assert.False(Active("MoneyTime"));
    }

    [Fact]
    public void EndScreenCountsUpSavesAndRestartsToANewRun()
    {
        PlayerPrefs.SetInt("exp", 499);
        PlayerPrefs.SetInt("greenBottleNum", 1);
        ToRun();
        Do("wait 5");
        DataCrol data = Get<DataCrol>("TitleManager");
        float bonus = data.distance_addtion + data.distance_addtion_chicken;
        Data.physical = 0;
        Do("wait 0.1", "DownArrow", "Space", "wait 1.1");
        Assert.True(Active("End"));
        int final = EndDataCrol.Instance.ScoreAchieve(data.distance, data.score, bonus);
        Do("wait 0.3");
        Assert.InRange(int.Parse(Text("EndScore")), 1, final - 1);
        Do("wait 3");
        Assert.Equal(final.ToString(), Text("EndScore"));
        Assert.EndsWith("%", Text("DistanceBonus"));
        Assert.True(Active("NewRecord"));
        Assert.Equal(final, PlayerPrefs.GetInt("score"));
        Assert.Equal(data.distance, PlayerPrefs.GetInt("distance"));
        Assert.Equal(1, PlayerPrefs.GetInt("game_board"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(4 / 1800f + 2 / 60f, data.distance_addtion, 4);
        Assert.Equal(((int)(data.distance * 0.5f * 1.3f)).ToString(), Text("Exp"));
        Assert.Equal(0, PlayerPrefs.GetInt("greenBottleNum"));
        Do("send End Restart_Btn", "wait 1.5");
        Assert.True(Active("Title"));
        Assert.Equal(0, X("MainCamera"));
        Do("DownArrow", "Space", "wait 1.5", "UpArrow", "wait 0.1");
        Assert.True(Active("Run"));
        Assert.True(Y("Player") > 0.3f);
    }
}
