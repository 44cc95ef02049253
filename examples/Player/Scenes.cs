// Part of the stand-in for the engine's player: builds scene 0 and levels 1 to 3 in code, as the
// engine would load them from scene files, and wires each script's public fields to its objects.
// World units are screen pixels, the camera's middle at the origin. Art is nothing.
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    /// <summary>
    /// Any index other than 0 builds a level, with no upper bound: index 4 builds one with a shift
    /// of 160.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0)
        {
            BuildStart();
        }
        else
        {
            BuildLevel(index);
        }
    }

    /// <summary>
    /// The GameObject constructor puts the object into the loaded scene at once. x and y are local
    /// to the parent. An inactive object takes all its children out of activeInHierarchy, so Find,
    /// Show and Update skip them.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent, false);
        made.transform.localPosition = new Vector3(x, y, 0);
        made.SetActive(active);
        return made;
    }

    static Text MakeText(string name, Transform parent = null) => Make(name, parent).AddComponent<Text>();

    static AudioSource MakeSound(string name) => Make(name).AddComponent<AudioSource>();

    /// <summary>
    /// Name and tag are given separately. The enter command finds a trigger by its name and hands
    /// over its Collider2D.
    /// </summary>
    static GameObject MakeTrigger(string name, string tag, float x, float y)
    {
        GameObject trigger = Make(name, null, x, y, tag);
        trigger.AddComponent<Collider2D>();
        return trigger;
    }

    /// <summary>A shape template: child 0 is the edit panel (1 edit toggle, 2 rotate toggle, 3 delete button),
    /// child 1 the shape pressed to drag, and children 2 to 5 the corner pins where it has them.</summary>
    static GameObject MakeShape<T>(string name, string tag, bool pins) where T : MonoBehaviour, new()
    {
        GameObject shape = Make(name, null, 0, 0, tag);
        shape.AddComponent<T>();
        // kuang is the panel's child 0, so the toggles and shanchu start at index 1. Scripts and
        // click paths depend on this order.
        Transform panel = Make("bianji", shape.transform).transform;
        Make("kuang", panel);
        Make("bianji_toggle", panel).AddComponent<Toggle>();
        // The rotate toggle and shanchu start inactive, so a click on them is refused until
        // something activates them.
        Make("xuanzhuan_toggle", panel, active: false).AddComponent<Toggle>();
        Make("shanchu", panel, active: false);
        Make("tuxing", shape.transform);
        if (pins)
        {
            // Turned half a circle, pins 5 and 4 fall on 2 and 3, and pins 2 and 3 on 5 and 4.
            Make("tuding1", shape.transform, -20, 0);
            // Each pin sits 20 units from the shape's middle, on one axis.
            Make("tuding2", shape.transform, 0, -20);
            Make("tuding3", shape.transform, 0, 20);
            Make("tuding4", shape.transform, 20, 0);
        }
        // MakePrefab takes the shape and all its children back out of the scene. They get no Start
        // or Update, and Resolve cannot find them, until Instantiate copies them in.
        return EngineLoop.MakePrefab(shape);
    }

    /// <summary>A toolbar button holding a shape tool; its child 0 is the spawn point.</summary>
    static T MakeTool<T>(string shape, int slot, out GameObject spawn, out GameObject prefab, bool pins) where T : MonoBehaviour, new()
    {
        // The buttons form a row at y -250, 100 apart: slot 0 at x -300, slot 4 at x 100. The
        // spawn point sits 60 above its button, so slot 0 spawns at (-300, -190).
        GameObject button = Make(shape, null, -300 + 100 * slot, -250);
        spawn = Make(shape + "_spawn", button.transform, 0, 60);
        // The template is named after the shape plus "_canvas" and tagged with the shape's name:
        // sibianxin gets sibianxin_canvas, tagged sibianxin.
        prefab = MakeShape<T>(shape + "_canvas", shape, pins);
        // The same script type goes on the template root and on the button; only the button's copy
        // is in the scene.
        return button.AddComponent<T>();
    }

    static void BuildStart()
    {
        LvStart start = Make("LvStart").AddComponent<LvStart>();
        // helpUI starts hidden, taking its helpTime text with it. help and start have no
        // components and exist to be addressed by name.
        start.helpUI = Make("helpUI", active: false);
        start.helpTime_text = MakeText("helpTime", start.helpUI.transform);
        start.zuigaofen_text = MakeText("zuigaofen");
        Make("help");
        Make("start");
    }

    static void BuildLevel(int level)
    {
        Camera camera = Make("Main Camera").AddComponent<Camera>();
        // The stub camera's pixelHeight is 600, so the size is 300, and ScreenToWorldPoint maps
        // one pixel to one world unit: screen (400, 300) falls on world (0, 0).
        camera.orthographicSize = camera.pixelHeight / 2;

        GameObject holder = Make("UIScreen");
        // Bomb is an active child of the holder named Bomb, which is what the enter command looks
        // up.
        GameObject bomb = Make("Bomb", holder.transform, -6, 0);
        Force_Anima force = bomb.AddComponent<Force_Anima>();
        force.start_power = 3;
        force.forword_power = 2;
        force.up_power = 2;
        // With a Rigidbody2D, the loop moves Bomb by its velocity every frame.
        bomb.AddComponent<Rigidbody2D>();
        bomb.AddComponent<Animator>();
        bomb.AddComponent<Collider2D>();

        Effect_Music music = holder.AddComponent<Effect_Music>();
        // Each effect is made and at once taken out of the scene as a template.
        music.BoomEffect = EngineLoop.MakePrefab(Make("BoomEffect"));
        music.SpeedupEffect = EngineLoop.MakePrefab(Make("SpeedupEffect"));
        music.JumpEffect = EngineLoop.MakePrefab(Make("JumpEffect"));
        music.CoinEffect = EngineLoop.MakePrefab(Make("CoinEffect"));
        music.baozha_music = MakeSound("baozha_music");
        music.jump_music = MakeSound("jump_music");
        music.speedup_music = MakeSound("speedup_music");
        music.gameover = MakeSound("gameover");
        music.BGM = MakeSound("BGM");
        music.congratulation = MakeSound("congratulation");

        // All these fields are wired before Load runs Start, which follows right after BuildScene
        // returns, so each Start sees them filled.
        UIScreen screen = holder.AddComponent<UIScreen>();
        screen.Bomb = bomb;
        screen.startToggle = Make("startToggle").AddComponent<Toggle>();
        screen.loseUI = Make("loseUI", active: false);
        // loseTitle and loseTime are on no field, so they can be reached only by name or as
        // loseUI/0 and loseUI/1.
        Make("loseTitle", screen.loseUI.transform);
        MakeText("loseTime", screen.loseUI.transform);
        screen.jiesuan = Make("jiesuan", active: false);
        screen.shijian_jiesuan = MakeText("shijian_jiesuan", screen.jiesuan.transform);
        screen.fenshu_jiesuan = MakeText("fenshu_jiesuan", screen.jiesuan.transform);
        screen.onestar = Make("onestar", screen.jiesuan.transform, active: false);
        screen.twostar = Make("twostar", screen.jiesuan.transform, active: false);
        screen.threestar = Make("threestar", screen.jiesuan.transform, active: false);

        // Each level has its pads, coins and tips in its own places.
        float shift = 40 * level;
        // Level 1 gives a shift of 40: jump at (-110, -100), speedup at (90, -100) and the coins
        // at x 100, 200 and 300; level 3 moves them 80 further right. loadNextlv stays at x 390 in
        // every level.
        MakeTrigger("jump", "jump", -150 + shift, -100);
        MakeTrigger("speedup", "speedup", 50 + shift, -100);
        MakeTrigger("Coin1", "Coin", 60 + shift, 50);
        MakeTrigger("Coin2", "Coin", 160 + shift, 80);
        MakeTrigger("Coin3", "Coin", 260 + shift, 50);
        MakeTrigger("Dead", "Dead", shift, -290);
        MakeTrigger("loadNextlv", "loadNextlv", 390, 0);

        // gametips starts hidden with all its tips. Since it sits at the origin, its children's
        // local places are also their world places.
        screen.gametips = Make("gametips", active: false);
        closetips tips = screen.gametips.AddComponent<closetips>();
        tips.baozhatishi = Make("baozhatishi", screen.gametips.transform);
        tips.kaishianniu = Make("kaishianniu", screen.gametips.transform);
        tips.jiantou = Make("jiantou", screen.gametips.transform);
        // tips gets the bomb's Transform; story, below, gets the GameObject itself.
        tips.Bomb = bomb.transform;
        tips.jumptip = Make("jumptip", screen.gametips.transform, -150 + shift, -60);
        tips.basetip = Make("basetip", screen.gametips.transform, -50 + shift, -150);
        tips.speeduptip = Make("speeduptip", screen.gametips.transform, 50 + shift, -60);

        storyTips story = Make("storyTips").AddComponent<storyTips>();
        story.storytips = Make("storytips", story.transform);
        story.storytips.AddComponent<Animator>();
        story.close_storytips = Make("close_storytips", story.transform);
        story.Bomb = bomb;
        story.gametips = screen.gametips;

        tool shapes = Make("tool").AddComponent<tool>();
        shapes.shengyufenshu = MakeText("shengyufenshu", shapes.transform);
        // These two shapes are templates only, with no pins and no toolbar button.
        shapes.sanjiaoxinzuhe_Image = MakeShape<sanjiaoxinzuhe_tool>("sanjiaoxinzuhe_canvas", "sanjiaoxinzuhe", false);
        shapes.sanjiaoxin_sibianxinzuhe_Image = MakeShape<sanjiaoxin_sibianxinzuhe_tool>("sanjiaoxin_sibianxinzuhe_canvas", "sanjiaoxin_sibianxinzuhe", false);

        // spawn and prefab are reused out variables: each tool reads them right after its own
        // call, before the next call overwrites them.
        sanjiaoxin_tool sanjiaoxin = MakeTool<sanjiaoxin_tool>("sanjiaoxin", 0, out GameObject spawn, out GameObject prefab, true);
        sanjiaoxin.Instantiate_position = spawn;
        sanjiaoxin.sanjiaoxin_canvas = prefab;
        sibianxin_tool sibianxin = MakeTool<sibianxin_tool>("sibianxin", 1, out spawn, out prefab, true);
        sibianxin.Instantiate_position = spawn;
        sibianxin.sibianxin_canvas = prefab;
        zhengfangxin_tool zhengfangxin = MakeTool<zhengfangxin_tool>("zhengfangxin", 2, out spawn, out prefab, true);
        zhengfangxin.Instantiate_position = spawn;
        zhengfangxin.zhengfangxin_canvas = prefab;
        banyuan_tool banyuan = MakeTool<banyuan_tool>("banyuan", 3, out spawn, out prefab, false);
        banyuan.Instantiate_position = spawn;
        banyuan.banyuan_canvas = prefab;
        duobianxin_tool duobianxin = MakeTool<duobianxin_tool>("duobianxin", 4, out spawn, out prefab, false);
        duobianxin.Instantiate_position = spawn;
        duobianxin.duobianxin_canvas = prefab;
    }
}
