// The game's scene and prefabs, built in code as the Unity editor would hold them, with the UI
// clicks wired as the scene wires them. The example and the tests both play this scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
    public ControlCenter control;
    public New_player player;
    readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();
    readonly List<GameObject> ui = new List<GameObject>(), prefabs = new List<GameObject>();
    Text timer, best, round;

    public static GameScene Build(int seed = 1)
    {
        Scene.Clear(seed);
        var s = new GameScene();
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.pixelWidth = 1280;
        camera.pixelHeight = 720;
        camera.orthographicSize = 12;
        Box(new GameObject("wall") { tag = "wall" }, 0, 11.5f, 42, 1, false);
        Box(new GameObject("wall") { tag = "wall" }, 0, -11.5f, 42, 1, false);
        Box(new GameObject("wall") { tag = "wall" }, -20.5f, 0, 1, 24, false);
        Box(new GameObject("wall") { tag = "wall" }, 20.5f, 0, 1, 24, false);

        var soul = s.Prefab("Soul", "soul", 0.5f, true).AddComponent<Soul>().gameObject;
        var monkeySkill = s.Prefab("Monkey_skillA", "monster", 0.5f, true).AddComponent<Monkey_skillA>().gameObject;
        var cleaner = s.Cleaner("cleaner", "cleaner", false);
        var summon = new GameObject("Summon_block").AddComponent<Summon_block>();
        summon.A = Box(new GameObject("A", summon.gameObject), -16, 8, 0, 0, false);
        summon.B = Box(new GameObject("B", summon.gameObject), 16, 8, 0, 0, false);
        summon.C = Box(new GameObject("C", summon.gameObject), -16, -8, 0, 0, false);
        summon.D = Box(new GameObject("D", summon.gameObject), 16, -8, 0, 0, false);
        summon.monsterA = s.Monster<Hog>("Hog", 1, soul).gameObject;
        var monkey = s.Monster<Monkey>("Monkey", 1, soul);
        monkey.skillA = monkeySkill;
        summon.monsterB = monkey.gameObject;
        summon.monsterC = s.Monster<Wolf>("Wolf", 1, soul).gameObject;
        var boss = s.Monster<WolfBoss2>("WolfBoss2", 2, soul);
        boss.Hp_bar = new GameObject("Hp_bar", boss.gameObject);
        boss.protect = new GameObject("protect", boss.gameObject) { activeSelf = false };
        boss.protect.AddComponent<SpriteRenderer>();
        var army = s.Monster<SummonWolf>("SummonWolf", 1, soul);
        army.skillA = monkeySkill;
        boss.army = army.gameObject;
        boss.bom = s.Prefab("Bom", "Untagged", 0.8f, true).AddComponent<Bom>().gameObject;
        summon.WolfBoss = boss.gameObject;
        summon.cleaner = cleaner;

        var cc = s.control = Box(new GameObject("ControlCenter") { tag = "ControlCenter" }, 0, 0, 40, 22, true).AddComponent<ControlCenter>();
        summon.ControlCenter = cc;
        cc.summon_block = summon.gameObject;
        cc.cleaner = cleaner;
        cc.cleanerMaster = s.Cleaner("cleaner master", "Untagged", true);

        var player = Box(new GameObject("Player") { tag = "Player" }, 0, 0, 1, 1, false);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        var p = s.player = player.AddComponent<New_player>();
        p.ControlCenter = cc;
        p.heal_effect = new GameObject("heal_effect", player) { activeSelf = false };
        p.Hp_bar = new GameObject("Hp_bar");
        p.skillZ_CD_bar = new GameObject("skillZ_CD_bar");
        p.skillA = s.Prefab("PlayerSkill_A", "playerSkill_A", 0.5f, true).AddComponent<PlayerSkill_A>().gameObject;
        cc.Player = player;
        cc.PlayerTransform = player.transform;

        var pauseBackground = new GameObject("PauseBackground") { activeSelf = false }.AddComponent<PauseBackground>();
        s.ui.Add(pauseBackground.gameObject);
        cc.startButton = s.Button("start", true, null, cc.isStart).gameObject;
        var pause = s.Button("pause", true, null, pauseBackground.PressDown);
        pause.isPause = true;
        pause.pauseBackground = pauseBackground;
        cc.pauseButton = pause.gameObject;
        cc.MainTimerText = s.Button("timer", true, null, null).gameObject;
        var timerr = cc.MainTimerText.AddComponent<timerr>();
        timerr.ControlCenter = cc;
        s.timer = timerr.TimerLabel = cc.MainTimerText.AddComponent<Text>();
        cc.victoryText = s.Button("victory", false, null, null).gameObject;
        s.Button("reset", true, cc.victoryText, cc.isReset);
        cc.defeatText = s.Button("defeat", false, null, null).gameObject;
        s.Button("reset", true, cc.defeatText, cc.isReset);
        cc.YOU_CHEATED = s.Button("YOU_CHEATED", false, null, null).gameObject;
        s.Button("resume", true, pauseBackground.gameObject, pauseBackground.Gone);
        var quit = s.Button("quit", true, pauseBackground.gameObject, null);
        s.clicks[quit.gameObject] = quit.Quit;

        var best = new GameObject("best").AddComponent<TheBestTime>();
        best.ControlCenter = cc;
        s.best = best.TimerLabel = best.gameObject.AddComponent<Text>();
        s.best.text = "--:--.--";
        var round = new GameObject("round").AddComponent<RoundText>();
        round.ControlCenter = cc;
        s.round = round.TimerLabel = round.gameObject.AddComponent<Text>();
        Scene.Step();
        return s;
    }

    static GameObject Box(GameObject o, float x, float y, float width, float height, bool trigger)
    {
        o.transform.position = new Vector2(x, y);
        if (width > 0) { var c = o.AddComponent<Collider2D>(); c.size = new Vector2(width, height); c.isTrigger = trigger; }
        return o;
    }

    GameObject Prefab(string name, string tag, float size, bool trigger)
    {
        var o = Box(new GameObject(name, null, true) { tag = tag }, 0, 0, size, size, trigger);
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<Animator>();
        o.AddComponent<SpriteRenderer>();
        prefabs.Add(o);
        return o;
    }

    T Monster<T>(string name, float size, GameObject soul) where T : MonsterBehavior, new()
    {
        var m = Prefab(name, "monster", size, false).AddComponent<T>();
        m.soal = soul;
        return m;
    }

    GameObject Cleaner(string name, string tag, bool master)
    {
        var o = Box(new GameObject(name, null, true) { tag = tag }, 0, 0, 40, 22, true);
        o.AddComponent<Cleaner>().isCleanerMaster = master;
        prefabs.Add(o);
        return o;
    }

    Button Button(string name, bool shown, GameObject parent, Action click)
    {
        var b = new GameObject(name, parent) { activeSelf = shown }.AddComponent<Button>();
        if (click != null) clicks[b.gameObject] = click;
        ui.Add(b.gameObject);
        return b;
    }

    /// <summary>Clicks the showing UI object of that name; a hidden one can't be clicked.</summary>
    public string Click(string name)
    {
        var target = clicks.Keys.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        if (target == null) return $"no button '{name}' is showing";
        clicks[target]();
        return $"clicked {name}";
    }

    public T Find<T>() where T : Component => Scene.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>The objects in play: the clones of prefabs.</summary>
    public IEnumerable<GameObject> InPlay() => Scene.objects.Where(o => o.transform.parent == null && prefabs.Any(p => p.name == o.name));

    public string Show()
    {
        var lines = new List<string>
        {
            $"timer {timer.text} | best {best.text} | {round.text.Trim()}",
            "showing: " + string.Join(", ", ui.Where(o => o.activeInHierarchy).Select(o => o.name)),
            $"player hp {player.hp} | hp bar {player.Hp_bar.transform.localScale.x:0.00} | heal bar {player.skillZ_CD_bar.transform.localScale.x:0.00}" +
            $" | at {(Vector2)player.transform.position} | {player.playermode}",
            $"souls {control.soul}",
            "in play: " + string.Join(", ", InPlay().Select(o => $"{o.name} {(Vector2)o.transform.position}")),
        };
        var boss = Find<WolfBoss2>();
        if (boss != null) lines.Add($"boss hp {boss.hp}/{boss.max_hp} | shield {(boss.protect.activeSelf ? "up" : "down")}");
        return string.Join(Environment.NewLine, lines);
    }
}
