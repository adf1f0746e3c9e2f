/*
 * Each public method builds one scene: its roots are made inactive, their components are wired
 * through public fields, and one private field is set through Set by reflection. Children made
 * under a root stay active and wake with it. Play also registers itself with SceneManager, so
 * loading Play rebuilds it. MoreGames activates each app entry on its own before filling it.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, as its scene file would hold it: every object inactive until its
/// fields are set, then the roots activated in order, so each gets Awake as in a loaded scene.
/// </summary>
public static class Scenes
{
    public static void Endless()
    {
        var ball = Make("Ball");
        ball.tag = "Player";
        // The ball is placed while inactive, so Awake records startX as 0 and distanceTraveled
        // counts from there.
        ball.transform.position = new Vector3(0, 3);
        var character = ball.AddComponent<BaseCharacterController>();
        character.firstRenderer = Make("BallSprite1", ball).AddComponent<SpriteRenderer>();
        character.secondRenderer = Make("BallSprite2", ball).AddComponent<SpriteRenderer>();
        ball.AddComponent<Collider2D>();

        var camera = MainCamera();
        // CameraFollowing must declare a non-public instance field named exactly Player; otherwise
        // GetField gives null and Set throws.
        Set(camera.AddComponent<CameraFollowing>(), "Player", ball.transform);
        camera.AddComponent<CameraScale>();

        var music = Music();
        var sceneController = Make("GameSceneController");
        sceneController.AddComponent<GameSceneController>().coinPickup = new AudioClip { name = "coin" };

        var pooler = Make("Pooler");
        var objectPooler = pooler.AddComponent<MultipleObjectPooler>();
        // At Awake the pooler makes 30 inactive copies of each of the four prefabs, 120 in all,
        // looked up later by the names Ground7, Ground3, Coin and CoinPickup.
        objectPooler.amount = 30;
        objectPooler.prefabs = new[] { Make("Ground7"), Make("Ground3"), Make("Coin"), Make("CoinPickup") };

        var ui = Make("Canvas");
        var tutorial = Make("TutorialPanel", ui);
        var jumpTutorial = tutorial.AddComponent<TutorialPanel>();
        jumpTutorial.guideText = Label("Guide", tutorial, "");
        // The panel stays hidden until TutorialPanel.SetGuide fills Guide and activates it.
        tutorial.SetActive(false);
        var panelTut = Make("UI_PanelTut", ui);
        Label("TutText", panelTut, "Tap to roll");
        panelTut.SetActive(false);

        var gameController = Make("GameController");
        var controller = gameController.AddComponent<GameController>();
        controller._levelContainer = Make("LevelContainer").transform;
        controller.objectPooler = objectPooler;
        controller.scoreLabel = Label("ScoreLabel", ui, "");
        controller.coinLabel = Label("CoinLabel", ui, "");
        controller.jumpTutorial = jumpTutorial;
        controller.UI_PanelTut = panelTut;
        controller.Player = ball;

        var coin = Make("Coin");
        // The coin sits five units right of the ball's start, which the ball covers in about one
        // second at its default speed of 5 once the run starts.
        coin.transform.position = new Vector3(5, 3);
        coin.AddComponent<Coin>();
        coin.AddComponent<Collider2D>();

        // Roots wake in this order, so MusicManager.Instance and GameSceneController.Instance are
        // set and the pooler's copies exist before GameController wakes; the ball and camera come
        // after it.
        Activate(music, sceneController, pooler, ui, controller._levelContainer.gameObject, gameController, ball, camera, coin);
    }

    /// <summary>
    /// The Play scene for GameData.Instance.currentLevel: three levels holding 2, 3 and 4 rings.
    /// </summary>
    public static void Play()
    {
        // LoadSceneAsync destroys the scene and calls this entry, so loading Play again rebuilds
        // it for whatever currentLevel holds then.
        SceneManager.scenes["Play"] = Play;
        var ball = Make("Ball");
        ball.tag = "Player";
        ball.transform.position = new Vector3(2, 1);
        var mainChar = ball.AddComponent<MainCharacterController>();
        // setV, setAV and setGravityScale drive this body, and setConstanForce looks up the
        // ConstantForce2D added next, so both must sit on the ball.
        mainChar.myBody = ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<ConstantForce2D>();
        ball.AddComponent<Collider2D>();

        var camera = MainCamera();
        var follow = camera.AddComponent<CameraFollowB>();
        follow.target = ball.transform;
        follow.maxX = 100;
        follow.maxY = 20;
        follow.debugPrefab = Make("Marker");

        var music = Music();

        var ui = Make("Canvas");
        var header = Make("Header", ui).AddComponent<UIGameHeader>();
        header.Text_RingCount = Label("Rings", header.gameObject, "");
        var menu = Make("Menu", ui).AddComponent<UIMainGameMenu>();
        menu.WinPanel = Make("WinPanel", menu.gameObject);
        // Both panels stay hidden until UIMainGameMenu shows them; StarBar and WinScore, made
        // under WinPanel, show only with it.
        menu.WinPanel.SetActive(false);
        menu.FailPanel = Make("FailPanel", menu.gameObject);
        Label("FailTitle", menu.FailPanel, "Game Over");
        menu.FailPanel.SetActive(false);
        var starBar = Make("StarBar", menu.WinPanel).AddComponent<UIStarBar>();
        // ShowStar(2) on these three keeps Star1 and Star2 and hides Star3.
        starBar.stars = new[] { Make("Star1", starBar.gameObject).AddComponent<Image>(), Make("Star2", starBar.gameObject).AddComponent<Image>(), Make("Star3", starBar.gameObject).AddComponent<Image>() };

        var manager = Make("GamePlayManager");
        var play = manager.AddComponent<GamePlayManager>();
        play.cam = follow;
        play.mainChar = mainChar;
        play.mainCharDeadEffect = Make("DeadEffect");
        play.SpeedProcessBar = Make("SpeedBar", ui).AddComponent<Image>();
        play.Text_LevelNames = new[] { Label("LevelName", ui, ""), Label("WinLevelName", menu.WinPanel, "") };
        play.Text_FPS_Debug = Label("FPS", ui, "");
        play.Text_Life = Label("Life", ui, "");
        play.Text_Score = Label("Score", ui, "");
        play.Text_Score_onWinDialog = Label("WinScore", menu.WinPanel, "");
        play.UI_StarBarLevel = starBar;
        play.Image_LoadingScene = Make("Loading", ui).AddComponent<Image>();
        play.LifeNum = 3;
        play.uiGameHeader = header;
        play.uiMainGameMenu = menu;
        play.destroyBlock = new AudioClip { name = "destroyBlock" };
        play.gameOverMusic = new AudioClip { name = "gameOver" };

        var levels = Make("Levels");
        var levelData = levels.AddComponent<LevelDataAssetManager>();
        levelData.levels = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            levelData.levels[i] = Make("Level" + (i + 1), levels);
            for (int r = 0; r < i + 2; r++)
            {
                // Start activates only levels[currentLevel - 1], so with currentLevel 3 only that
                // level's four rings are active for the Ring count.
                Make("Ring", levelData.levels[i]).tag = "Ring";
            }
        }

        // The manager wakes before Levels, whose Start hands the ring count to
        // GamePlayManager.Instance and then calls Ini.
        Activate(music, ui, manager, levels, ball, camera);
    }

    /// <summary>
    /// Caches the list, then one GameElement, named after its package, for each app in it.
    /// </summary>
    public static void MoreGames(string json)
    {
        // The JSON is stored and then read back, so each entry is whatever
        // DataManager.GetCachedAds makes of it.
        DataManager.SetCachedAds(json);
        foreach (var app in DataManager.GetCachedAds())
        {
            // Each child name begins with the package name, so apps with different package names
            // get distinct object names.
            var entry = Make(app.PackageName);
            var element = entry.AddComponent<GameElement>();
            element.Icon = Make(app.PackageName + " Icon", entry).AddComponent<RawImage>();
            element.Title = Label(app.PackageName + " Title", entry, "");
            element.Description = Label(app.PackageName + " Description", entry, "");
            element.Price = Label(app.PackageName + " Price", entry, "");
            element.ButtonText = Label(app.PackageName + " Button", entry, "");
            element.installButton = Make(app.PackageName + " InstallButton", entry).AddComponent<Button>();
            element.installButton.targetGraphic = element.installButton.gameObject.AddComponent<Image>();
            element.claimSprite = new Sprite { name = "claim" };
            // The entry is activated before SetInfo, so the element has woken before it is filled;
            // entries wake one by one, in list order.
            Activate(entry);
            element.SetInfo(app.Name, app.Description, app.IconURL, app.Gold, app.URL, app.PackageName);
        }
    }

    static GameObject MainCamera()
    {
        // The camera is tagged MainCamera, which Unity's Camera.main looks for, and sits at z =
        // -10, in front of the scene's z = 0 objects.
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        return camera;
    }

    static GameObject Music()
    {
        var music = Make("MusicManager");
        var manager = music.AddComponent<MusicManager>();
        // The source lives on the same root, and backgroundMusic is the clip
        // MusicManager.playMusic loops.
        manager.musicSource = music.AddComponent<AudioSource>();
        manager.backgroundMusic = new AudioClip { name = "background" };
        return music;
    }

    // A root is made inactive; a child stays active under its parent.
    static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent == null)
        {
            go.SetActive(false);
        }
        else
        {
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A private field that the scene sets, as a [SerializeField] is set.
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static void Activate(params GameObject[] roots)
    {
        foreach (var root in roots)
        {
            // Roots are activated in argument order, which fixes the order of their Awake calls.
            root.SetActive(true);
        }
    }
}
