// The host's part of the scenes, as the engine's scene files would hold it: the objects, names
// and inspector values that the scripts look up. Art is blank: effect prefabs are empty objects.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The set-ups run only when a loaded scene's name comes due at the end of a frame. Every
    /// public field of Define whose name starts with "EFT_" is read as a resource path, and each
    /// path gets its own blank effect object registered under it.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("init", SetupInit);
        Engine.RegisterScene("game", SetupGame);
        foreach (var field in typeof(Define).GetFields().Where(f => f.Name.StartsWith("EFT_")))
        {
            // GetValue(null) reads the static field, and the cast expects every EFT_ field to hold
            // a string.
            var path = (string)field.GetValue(null);
            var effect = new GameObject(path);
            // Each blank effect gets an EffectAutoDelete with a KillSec of one second.
            effect.AddComponent<EffectAutoDelete>().KillSec = 1f;
            Resources.Register(path, effect);
        }
    }

    /// <summary>
    /// One object carries the start-up components: Init, the save, the push receiver and analytics.
    /// </summary>
    private static void SetupInit()
    {
        var init = new GameObject("Init");
        init.AddComponent<Init>();
        init.AddComponent<SaveManager>();
        init.AddComponent<ParsePushReceiver>();
        init.AddComponent<GoogleAnalyticsV4>();
    }

    private static void SetupGame()
    {
        // The managers first, so that their Start runs before the others'.
        var manager = new GameObject("Manager");
        manager.AddComponent<GameManager>();
        manager.AddComponent<ParameterManager>();
        manager.AddComponent<SaveManager>();
        manager.AddComponent<UIManager>();
        // The tutorial component is kept so its text panel and splash can be wired further down.
        var tutorial = manager.AddComponent<TutorialManager>();
        manager.AddComponent<EffectManager>();
        manager.AddComponent<SoundManager>();
        manager.AddComponent<FadeManager>();
        manager.AddComponent<GoogleAnalyticsV4>();

        var canvas = new GameObject("Canvas");
        // Obj's third argument creates the object inactive, so each popup stays hidden until its
        // script activates it.
        canvas.AddComponent<PopupUI>().PopupBg = Obj("PopupBg", canvas, false);
        canvas.AddComponent<Failure>().UI = Obj("FailurePopup", canvas, false);
        // The failure message is the only label given fixed text; the others start empty and are
        // filled by their scripts.
        Label("FailureMessage", canvas.GetComponent<Failure>().UI, "FAILURE");
        canvas.AddComponent<ResultPopup>().UI = Obj("SuccessPopup", canvas, false);

        var result = canvas.AddComponent<Result>();
        result.ResultUI = Obj("ResultUI", canvas, false);
        // The labels are children of the inactive ResultUI, so they show, and Engine.Texts lists
        // them, only while the result is open.
        result.TextPlayNum = Label("PlayNum", result.ResultUI);
        result.TextBroke = Label("Broke", result.ResultUI);
        result.TextRanking = Label("Ranking", result.ResultUI);
        result.TextPoint = Label("TotalPoint", result.ResultUI);
        // The listeners are the Result methods themselves, so the host's "click Shop" and "click
        // Retry" call OnTapShop and OnTapRetry directly.
        Btn("Shop", result.ResultUI, result.OnTapShop);
        Btn("Retry", result.ResultUI, result.OnTapRetry);

        var shop = canvas.AddComponent<GameShop>();
        shop.ShopResult = Obj("ShopUI", canvas, false);
        shop.TextPointShop = Label("ShopPoint", shop.ShopResult);
        foreach (var item in new[] { "Size", "Power", "Speed", "Growth" })
        {
            // The enum value is read once per item and captured per loop pass, so each lambda
            // keeps its own number.
            var type = (int)Enum.Parse<GameShop.Type>(item);
            // Labels are added two per item, level then point, so TextList holds Size level, Size
            // point, Power level, and so on. The k-th item's level is at index 2k and its point at
            // 2k+1.
            var button = Btn(item, shop.ShopResult, () => shop.OnTapPurchase(type)).gameObject;
            shop.TextList.Add(Label(item + "Level", button));
            shop.TextList.Add(Label(item + "Point", button));
            Obj("Tutorial", button, false);
            // The Buy button passes the item's value plus the value of Type.PurchaseSize, which
            // sets it apart from the item button above.
            Btn("Buy" + item, shop.ShopResult, () => shop.OnTapPurchase(type + (int)GameShop.Type.PurchaseSize));
        }
        Btn("BuyAll", shop.ShopResult, () => shop.OnTapPurchase((int)GameShop.Type.All));
        // Back also gets an inactive Tutorial child, like the item buttons.
        Obj("Tutorial", Btn("Back", shop.ShopResult, shop.OnHide).gameObject, false);

        var pause = canvas.AddComponent<Pause>();
        pause.UI = Obj("PausePopup", canvas, false);
        Btn("Resume", pause.UI, pause.OnResume);
        var resume = canvas.AddComponent<Resume>();
        resume.UI = Obj("ResumePopup", canvas, false);
        resume.TextCount = Label("Count", resume.UI);

        // Hud is created active, so its labels and the pause button are live from the first frame.
        var hudObject = Obj("Hud", canvas);
        var hud = hudObject.AddComponent<Hud>();
        hud.TextEnergy = Label("Energy", hudObject);
        hud.TextBound = Label("Bound", hudObject);
        hud.TextTime = Label("Time", hudObject);
        // The hud keeps the TapToStart object itself rather than its Text.
        hud.TextTapToStart = Label("TapToStart", hudObject, "TAP TO START").gameObject;
        pause.ButtonPause = Btn("Pause", hudObject, pause.OnOpen);

        var panel = Obj("TutorialText", canvas, false);
        tutorial.TextPanel = panel.AddComponent<TutorialText>();
        tutorial.TextPanel.Root = Obj("Root", panel, false);
        tutorial.TextPanel.Text = Label("Message", tutorial.TextPanel.Root);
        tutorial.TextPanel.Arrow = Obj("Arrow", panel, false);
        tutorial.Splash = Obj("Splash", canvas, false);
        // Splash starts inactive and carries an Image.
        tutorial.Splash.AddComponent<Image>();

        Obj("Effect", null);
        // The camera sits at x 10, the same x as the walls' midpoint and the enemy column, and at
        // z -10 in front of the 2D plane.
        Obj("Main Camera", null).AddComponent<Camera>().transform.position = new Vector3(10, 9, -10);

        var ball = Obj("Ball", null);
        // GameManager.Start finds the ball by this tag.
        ball.tag = Define.TAG_NAME_BALL;
        ball.AddComponent<Ball>();
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<CircleCollider2D>();
        ball.AddComponent<Animator>().Transitions.Add(Tuple.Create("Param", 0, "DeadEnd"));
        ball.AddComponent<Shake>();

        // The accelerator: walls, a ceiling and the floor that a tap closes.
        var stage = Obj("Stage", null);
        // Walls are two units wide, centred at x 1 and 19, so the play space between them runs
        // from x 2 to 18.
        Box("WallL", stage, 1, 9, 2, 20);
        Box("WallR", stage, 19, 9, 2, 20);
        Box("Ceiling", stage, 10, 17, 20, 2);
        // The floor is narrower than the stage and tagged REFLECT; GameManager.Start finds it by
        // that tag and disables its collider, and a tap turns it back on.
        Box("Floor", stage, 10, 0, 16, 2).tag = Define.TAG_NAME_REFLECT;

        // The column above the point where the tutorial holds the shot: one enemy per row, in
        // table order.
        float y = Define.TutorialShotBallPosY;
        // y starts at the tutorial's shot height, and each row raises it by Size × 2 ×
        // GetSetHeight + 2 before placing its enemy. A row of size 1 with height 1 therefore sits
        // 4 units above the previous one.
        foreach (var row in Define.Enemy)
        {
            var go = Obj("Enemy" + row.ID, null);
            go.tag = Define.TAG_NAME_ENEMY;
            // Rows with Type below 100 get Enemy0000, rows from 100 to 199 get Enemy0100, and any
            // other row gets the plain EnemyBase.
            var enemy = row.Type < 100 ? go.AddComponent<Enemy0000>() : row.Type < 200 ? go.AddComponent<Enemy0100>() : go.AddComponent<EnemyBase>();
            // EnemyBase.Start uses this ID to look its row up again in Define.Enemy.
            enemy.ID = row.ID;
            go.AddComponent<CircleCollider2D>().radius = 1f;
            go.AddComponent<Animator>();
            go.transform.localScale = Vector3.one * row.Size;
            // GetSetHeight is called here before Start has run, on the component just added.
            y += row.Size * 2f * enemy.GetSetHeight() + 2f;
            go.transform.position = new Vector3(10, y);
        }

        // There are two ad objects, one for each AdType used here.
        Obj("AdCenter", null).AddComponent<AdRectangle>().Type = AdRectangle.AdType.Center;
        Obj("AdResult", null).AddComponent<AdRectangle>().Type = AdRectangle.AdType.Result;
    }

    /// <summary>
    /// Passing false to SetParent keeps the child's local position at zero under its parent; Box
    /// then sets the world position directly.
    /// </summary>
    private static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    private static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    private static Button Btn(string name, GameObject parent, Action click)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// The object is placed at (x, y) with the collider's size on it, so x and y are the box's
    /// centre, e.g. the ceiling spans y 16 to 18.
    /// </summary>
    private static GameObject Box(string name, GameObject parent, float x, float y, float width, float height)
    {
        var go = Obj(name, parent);
        go.transform.position = new Vector3(x, y);
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return go;
    }
}
