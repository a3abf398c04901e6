using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scene as a player does: keys, mouse, clicks and frames.</summary>
public class GameTests
{
    readonly GameScene g = GameScene.Build();

    void Press(params KeyCode[] keys)
    {
        Input.Hold(keys);
        Scene.Step();
        Input.Hold();
    }

    static bool RunUntil(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) Scene.Step();
        return done();
    }

    GameObject[] InPlay(string name) => g.InPlay().Where(o => o.name == name).ToArray();
    MonsterBehavior[] Monsters() => g.InPlay().Select(o => o.GetComponent<MonsterBehavior>()).Where(m => m != null).ToArray();
    string Label<T>() where T : Component => g.Find<T>().GetComponent<Text>().text;

    /// <summary>Puts the mouse on the target as the screen shows it: 30 pixels a unit, the origin at its centre.</summary>
    void AimAt(Vector2 target) => Input.mousePosition = new Vector3(640 + 30 * target.x, 360 + 30 * target.y, 0);

    /// <summary>Fires at the monster while held, until it is hit.</summary>
    bool ShootUntilHit(MonsterBehavior m, float seconds)
    {
        int hp = m.hp;
        Input.mouseButton = true;
        bool hit = RunUntil(() => { AimAt(m.transform.position); return m.hp != hp; }, seconds);
        Input.mouseButton = false;
        return hit;
    }

    /// <summary>Kills a monster as a hit does, and lets its souls reach the player.</summary>
    void Kill(MonsterBehavior m)
    {
        m.hp = 0;
        Scene.Run(2);
    }

    void StartAtBoss()
    {
        Press(KeyCode.B, KeyCode.O, KeyCode.S);
        g.Click("start");
        Assert.True(RunUntil(() => g.Find<WolfBoss2>() != null, 3.5f));
        Scene.Step();
    }

    [Fact]
    public void StartButtonStartsTimerRoundOneAndFirstWave()
    {
        Assert.Equal("-----------", Label<RoundText>().Trim());
        Assert.Equal("clicked start", g.Click("start"));
        Assert.False(g.control.startButton.activeSelf);
        Scene.Run(3.5f);
        Assert.StartsWith("00:03.", Label<timerr>());
        Assert.Equal("Round 1", Label<RoundText>());
        Assert.Equal(5, Monsters().Length);
    }

    [Fact]
    public void KeysMoveThePlayerOnlyAfterTheStart()
    {
        Input.Hold(KeyCode.D);
        Scene.Run(0.5f);
        Assert.Equal(new Vector2(0, 0), (Vector2)g.player.transform.position);
        g.Click("start");
        Scene.Run(0.5f);
        Assert.InRange(g.player.transform.position.x, 4, 5.1f);
        Input.Hold(KeyCode.UpArrow);
        Scene.Run(0.5f);
        Assert.InRange(g.player.transform.position.y, 4, 5.1f);
        Input.Hold();
        Scene.Run(0.5f);
        Assert.InRange(g.player.transform.position.y, 4, 5.1f);
    }

    [Fact]
    public void MouseShotHurtsKnocksBackAndAngersAMonster()
    {
        g.Click("start");
        AimAt(new Vector2(20, 0));
        Input.Hold(KeyCode.D);
        Scene.Run(1);
        Input.Hold();
        AimAt(new Vector2(0, 0));
        Scene.Run(2.5f);
        Assert.True(g.player.GetComponent<SpriteRenderer>().flipX);
        var m = Monsters().First();
        m.anger = 0;
        Assert.True(ShootUntilHit(m, 5));
        Assert.Equal(m.max_hp - 1, m.hp);
        Assert.InRange(m.anger, 9, 10);
        Vector2 hitAt = m.transform.position;
        Scene.Step();
        Assert.NotEqual(hitAt, (Vector2)m.transform.position);
    }

    [Fact]
    public void SkillAReloadsForHalfASecondBetweenShots()
    {
        g.Click("start");
        Input.mouseButton = true;
        Scene.Run(0.5f);
        Assert.Single(InPlay("PlayerSkill_A"));
        Scene.Run(0.1f);
        Assert.Equal(2, InPlay("PlayerSkill_A").Length);
    }

    [Fact]
    public void SpaceHealsThreeThenCoolsDownForFiveSeconds()
    {
        g.Click("start");
        Scene.Step();
        g.player.hp = 5;
        Press(KeyCode.Space);
        Assert.Equal(8, g.player.hp);
        Scene.Step();
        Assert.Equal(0, g.player.skillZ_CD_bar.transform.localScale.x, 2);
        Scene.Run(2);
        Press(KeyCode.Space);
        Assert.Equal(8, g.player.hp);
        Assert.Equal(0.4f, g.player.skillZ_CD_bar.transform.localScale.x, 1);
        Scene.Run(3.1f);
        g.player.hp = 9;
        Press(KeyCode.Space);
        Scene.Step();
        Assert.Equal(10, g.player.hp);
    }

    [Fact]
    public void MonstersComeInWavesAndHurtThePlayer()
    {
        g.Click("start");
        Scene.Run(3.5f);
        Assert.All(Monsters(), m => Assert.Contains(m.gameObject.name, new[] { "Hog", "Monkey", "Wolf" }));
        Scene.Run(3);
        Assert.Equal(10, Monsters().Length);
        Assert.True(RunUntil(() => g.player.hp < 10, 20));
        Scene.Step();
        Assert.Equal(g.player.hp / 10f, g.player.Hp_bar.transform.localScale.x, 3);
    }

    [Fact]
    public void KilledMonsterDropsASoulAndTenSoulsStartRoundTwo()
    {
        g.Click("start");
        Scene.Run(3.5f);
        Kill(Monsters().First());
        Assert.Equal(1, g.control.soul);
        Assert.Empty(InPlay("Soul"));
        g.control.soul = 9;
        Kill(Monsters().First());
        Assert.Equal(10, g.control.soul);
        Assert.Equal("Round 2", Label<RoundText>());
        int left = Monsters().Length;
        Scene.Run(1.5f);
        Assert.Equal(left + 5, Monsters().Length);
    }

    [Fact]
    public void RoundsChangeAtTheirSoulCountsOnly()
    {
        g.Click("start");
        foreach (var (soul, round) in new[] { (10, "Round 2"), (11, "Round 2"), (25, "Round 3"), (44, "Round 3"), (45, "B O S S") })
        {
            g.control.soul = soul;
            Scene.Step();
            Assert.Equal(round, Label<RoundText>().Trim());
        }
    }

    [Fact]
    public void BossShieldsSummonsBombsDashesAndDropsTenSouls()
    {
        StartAtBoss();
        var boss = g.Find<WolfBoss2>();
        bool shield = false, dash = false, dragged = false;
        RunUntil(() =>
        {
            shield |= boss.protect.activeSelf;
            dash |= boss.rd.velocity.sqrMagnitude > 49 * 49;
            dragged |= InPlay("Bom").Any(b => (Vector2)b.transform.position == (Vector2)g.player.transform.position);
            return shield && dash && dragged && InPlay("SummonWolf").Any();
        }, 60);
        Assert.True(shield && dash && dragged);
        boss.hp = 1;
        Scene.Step();
        Assert.Equal(1f / 30, boss.Hp_bar.transform.localScale.x, 3);
        boss.hp = 0;
        Scene.Step();
        Assert.Equal(10, InPlay("Soul").Length);
    }

    [Fact]
    public void BossShieldHealsInsteadOfHurting()
    {
        StartAtBoss();
        var boss = g.Find<WolfBoss2>();
        boss.hp = 20;
        Assert.True(RunUntil(() => boss.protect.activeSelf, 10));
        Assert.True(ShootUntilHit(boss, 3));
        Assert.Equal(22, boss.hp);
        Assert.True(RunUntil(() => !boss.protect.activeSelf, 5));
        int hp = boss.hp;
        Assert.True(ShootUntilHit(boss, 3));
        Assert.Equal(hp - 1, boss.hp);
    }

    [Fact]
    public void FiftyFiveSoulsWinAndShowTheBestTime()
    {
        g.Click("start");
        Scene.Run(3.5f);
        g.control.soul = 54;
        Kill(Monsters().First());
        Assert.Equal(5, g.control.round);
        Assert.True(g.control.victoryText.activeSelf);
        Assert.Equal(New_player.mode.victory, g.player.playermode);
        Assert.Matches(@"^00:0\d\.\d\d$", Label<TheBestTime>());
        Assert.Equal(Label<timerr>(), Label<TheBestTime>());
    }

    [Fact]
    public void BestTimeKeepsTheLowerRun()
    {
        foreach (var (run, best) in new[] { (50f, 50f), (60f, 50f), (40f, 40f) })
        {
            g.control.MainTimer = run;
            g.control.DetermineTheBestTime();
            Assert.Equal(best, g.control.TheBestTime);
        }
    }

    [Fact]
    public void TimeLabelsShowMinutesSecondsAndHundredths()
    {
        g.Find<timerr>().ShowTime(125.05f);
        Assert.Equal("02:05.05", Label<timerr>());
        g.Find<TheBestTime>().ShowTime(600.5f);
        Assert.Equal("10:00.50", Label<TheBestTime>());
    }

    [Fact]
    public void PlayerDiesAtZeroHpAndDefeatShows()
    {
        g.Click("start");
        Scene.Run(3.5f);
        g.player.hp = 1;
        Assert.True(RunUntil(() => g.control.defeatText.activeSelf, 30));
        Assert.Equal(New_player.mode.die, g.player.playermode);
        Assert.False(g.control.start);
    }

    [Fact]
    public void ResetClearsTheFieldRefillsThePlayerAndShowsStartAfterTwoSeconds()
    {
        g.Click("start");
        Scene.Run(6.5f);
        g.player.hp = 0;
        Scene.Step();
        Assert.Equal("clicked reset", g.Click("reset"));
        Assert.False(g.control.defeatText.activeSelf);
        Scene.Run(1.5f);
        Assert.Empty(Monsters());
        Assert.Equal(10, g.player.hp);
        Assert.False(g.control.startButton.activeSelf);
        Scene.Run(0.6f);
        Assert.True(g.control.startButton.activeSelf);
        Assert.Equal("-----------", Label<RoundText>().Trim());
        Assert.Equal(0, g.control.soul);
    }

    [Fact]
    public void EscapeOrThePauseButtonFreezesTheGameUntilResumed()
    {
        g.Click("start");
        Scene.Run(4);
        Press(KeyCode.Escape);
        var pauseBackground = g.Find<PauseBackground>();
        Assert.True(pauseBackground.gameObject.activeSelf);
        string timer = Label<timerr>();
        var positions = Monsters().Select(m => (Vector2)m.transform.position).ToArray();
        Scene.Run(1);
        Assert.Equal(timer, Label<timerr>());
        Assert.Equal(positions, Monsters().Select(m => (Vector2)m.transform.position).ToArray());
        Press(KeyCode.Escape);
        Assert.False(pauseBackground.gameObject.activeSelf);
        Scene.Run(0.5f);
        Assert.NotEqual(timer, Label<timerr>());
        g.Click("pause");
        Assert.Equal(0, Time.timeScale);
        g.Click("resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(pauseBackground.gameObject.activeSelf);
    }

    [Fact]
    public void QuitButtonOnThePausePanelEndsTheGame()
    {
        Assert.Equal("no button 'quit' is showing", g.Click("quit"));
        g.Click("pause");
        g.Click("quit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void HoldingFUCSendsACleanerThatKillsMonstersAndRefillsThePlayer()
    {
        g.Click("start");
        Scene.Run(3.5f);
        g.player.hp = 4;
        Press(KeyCode.F, KeyCode.U, KeyCode.C);
        Scene.Step();
        Assert.Empty(Monsters());
        Assert.Equal(5, InPlay("Soul").Length);
        Assert.Equal(10, g.player.hp);
        Assert.True(g.control.YOU_CHEATED.activeSelf);
    }

    [Fact]
    public void HoldingBOSBeforeTheStartStartsAtTheBoss()
    {
        g.Click("start");
        Press(KeyCode.B, KeyCode.O, KeyCode.S);
        Assert.False(g.control.YOU_CHEATED.activeSelf);
        g.player.hp = 0;
        Scene.Step();
        g.Click("reset");
        Scene.Run(2.1f);
        StartAtBoss();
        Assert.Equal(45, g.control.soul);
        Assert.Equal("B O S S", Label<RoundText>().Trim());
        Assert.True(g.control.YOU_CHEATED.activeSelf);
    }
}
