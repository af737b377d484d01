/*
 * Builds every scene and its prefabs in code. Register adds the named sound clips and hands
 * Engine.Prefab a callback that creates the reusable prefabs and stores them in static fields. It
 * also registers one builder method under each scene name. Each scene builder creates a GUI root
 * with its GUIManager, adds the screen's scripts through Gui so each gets the shared fonts, and
 * assigns quads and child objects to the script fields. GameScene and Bike read the prefab fields,
 * so those fields hold values only after the prefab callback has run.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes that src loads by name, built in code with the objects, components and field values
/// that the scripts use. The art is a blank placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A single two-element array, shared by all three font-size fields of every GUI script that
    /// Gui creates.
    /// </summary>
    static readonly Font[] fonts = { new Font(), new Font() };
    /// <summary>
    /// Set only inside the Engine.Prefab callback and read when GameScene and Bike build.
    /// </summary>
    static Transform projectilePrefab, adPrefab, collectiblePrefab;
    static Transform[] streetPrefabs, obstaclePrefabs, buildingPrefabs;

    public static void Register()
    {
        // Each clip is registered under its own name, so scripts can look it up by that string.
        foreach (string clip in new[] { "ElectricCrash", "CollectProton1", "CollectAtom1", "PowerUpPlane", "Death", "PowerUpCannon", "ScoreCounter", "ScoreClick", "Click" })
            Resources.Add(clip, new AudioClip(clip, 0.5f));
        // The callback's work is all side effects; its return value carries nothing used here.
        // collectiblePrefab is assigned before its GameObject is registered as "Collectible", and
        // the same object also goes into the world builder's collectible cache.
        Engine.Prefab(() =>
        {
            Resources.Add("ElectricArc", Arc("ElectricArc"));
            Resources.Add("ElectricArcOrange", Arc("ElectricArcOrange"));
            Resources.Add("LightningOrb", Orb());
            collectiblePrefab = Collectible();
            Resources.Add("Collectible", collectiblePrefab.gameObject);
            adPrefab = new GameObject("AdPlaceholder").transform;
            projectilePrefab = Projectile();
            streetPrefabs = new[] { Street("Street"), Street("Tunnel"), Street("Street5") };
            buildingPrefabs = new[] { Building("Building1"), Building("Building2") };
            obstaclePrefabs = Obstacles();
            return 0;
        });
        // These names are the strings that Program and the button sceneToLoad fields use to load
        // scenes, so a rename must match in both places.
        Engine.RegisterScene("SplashScene", SplashScene);
        Engine.RegisterScene("MainMenuScene", MainMenuScene);
        Engine.RegisterScene("LoadingScene", LoadingScene);
        Engine.RegisterScene("GameScene", GameScene);
        Engine.RegisterScene("EndGameScene", EndGameScene);
        Engine.RegisterScene("HighScoreScene", HighScoreScene);
        Engine.RegisterScene("StatisticsScene", StatisticsScene);
        Engine.RegisterScene("UpgradeScene", UpgradeScene);
    }

    /// <summary>
    /// The position is local, so it is relative to the parent. A null parent leaves the object at
    /// the scene root.
    /// </summary>
    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static Renderer Part(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        return Obj(name, parent, x, y, z).AddComponent<Renderer>();
    }

    /// <summary>
    /// Colliders are triggers by default. Callers pass false only for solid bodies: the bike, the
    /// projectile and the main street-wall box.
    /// </summary>
    static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool isTrigger = true)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>
    /// Without arguments a quad sits at (0, 0) with depth 10. Buttons use depth 1 and backgrounds
    /// 100.
    /// </summary>
    static GUIQuadObj Quad(Transform parent, string name, float width, float height, float x = 0, float y = 0, float depth = 10)
    {
        GUIQuadObj quad = Obj(name, parent).AddComponent<GUIQuadObj>();
        quad.mWidth = width;
        quad.mHeight = height;
        quad.mLocation = new Vector2(x, y);
        quad.mDepth = depth;
        return quad;
    }

    /// <summary>
    /// The quads are named name0, name1 and so on up to count - 1, all at (0, 0) with the same size
    /// and depth.
    /// </summary>
    static GUIQuadObj[] Quads(Transform parent, string name, int count, float width, float height, float depth = 10)
    {
        GUIQuadObj[] quads = new GUIQuadObj[count];
        for (int i = 0; i < count; i++)
            quads[i] = Quad(parent, name + i, width, height, 0, 0, depth);
        return quads;
    }

    /// <summary>
    /// Every button is 192 by 96 at depth 1, and its tap script holds the scene name to load.
    /// </summary>
    static GUIQuadObj Button(Transform parent, string name, float x, float y, string sceneToLoad)
    {
        GUIQuadObj quad = Quad(parent, name, 192, 96, x, y, 1);
        quad.gameObject.AddComponent<GuiManagerButtonTap>().sceneToLoad = sceneToLoad;
        return quad;
    }

    /// <summary>The GUI object of a screen: its manager first, then the screen's own scripts.</summary>
    static GameObject GuiObject(string name)
    {
        GameObject gui = Obj(name, null);
        gui.AddComponent<GUIManager>();
        return gui;
    }

    /// <summary>
    /// T must derive from BaseGui, so every screen script gets the same fonts array in all three
    /// sizes.
    /// </summary>
    static T Gui<T>(GameObject gui) where T : BaseGui
    {
        T script = gui.AddComponent<T>();
        script.fonts050 = script.fonts075 = script.fonts100 = fonts;
        return script;
    }

    static void SplashScene()
    {
        GameObject gui = GuiObject("SplashGui");
        SplashGui splash = Gui<SplashGui>(gui);
        splash.menuBackground = Quad(gui.transform, "Background", 640, 960, 0, 0, 100);
        // A one-element ad list holding the placeholder prefab made in the prefab callback.
        splash.androidAdPrefabs = new[] { adPrefab };
    }

    static void MainMenuScene()
    {
        GameObject gui = GuiObject("MainMenu");
        // At 320, 480 a 640 by 960 background is centred, whereas the splash and loading
        // backgrounds sit at 0, 0.
        Quad(gui.transform, "Background", 640, 960, 320, 480, 100);
        Button(gui.transform, "Play", 320, 400, "LoadingScene");
        Button(gui.transform, "Statistics", 320, 520, "StatisticsScene");
        Button(gui.transform, "Upgrade", 320, 640, "UpgradeScene");
        Quad(gui.transform, "Web", 192, 96, 160, 800, 1).gameObject.AddComponent<OpenUrl>().URL = "http://www.example.com/";
        Quad(gui.transform, "Facebook", 192, 96, 480, 800, 1).gameObject.AddComponent<FacebookButton>();
        // The music manager is a root object beside the GUI root, with an AudioSource and two menu
        // tracks.
        GameObject music = Obj("MusicManager", null);
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>().musicClips = new[] { new AudioClip("MenuMusic1", 4f), new AudioClip("MenuMusic2", 6f) };
    }

    static void LoadingScene()
    {
        GameObject gui = GuiObject("LoadingGui");
        Gui<LoadingGui>(gui).menuBackground = Quad(gui.transform, "Background", 640, 960, 0, 0, 100);
    }

    static void Header(Transform parent, out GUIQuadObj header, out GUIQuadObj title, out GUIQuadObj back, out GUIQuadObj header2)
    {
        header = Quad(parent, "Header", 640, 96);
        title = Quad(parent, "Title", 256, 64);
        back = Quad(parent, "Back", 96, 96, 0, 0, 1);
        // The back button of every header screen returns to MainMenuScene.
        back.gameObject.AddComponent<GuiManagerButtonTap>().sceneToLoad = "MainMenuScene";
        header2 = Quad(parent, "Header2", 576, 64);
    }

    static void StatisticsScene()
    {
        GameObject gui = GuiObject("StatisticsGui");
        StatisticsGui statistics = Gui<StatisticsGui>(gui);
        statistics.summaryContent = Quads(gui.transform, "Content", 3, 576, 128);
        // The out arguments write the four header quads straight into the script's fields.
        Header(gui.transform, out statistics.menuHeader, out statistics.menuTitle, out statistics.menuBackButton, out statistics.summaryHeader2);
        // StatisticsText is added after StatisticsGui, following the manager-first order of
        // GuiObject.
        Gui<StatisticsText>(gui);
    }

    static void UpgradeScene()
    {
        GameObject gui = GuiObject("UpgradeGui");
        UpgradeGui upgrade = Gui<UpgradeGui>(gui);
        upgrade.summaryContent = Quads(gui.transform, "Content", 3, 576, 128);
        Header(gui.transform, out upgrade.menuHeader, out upgrade.menuTitle, out upgrade.menuBackButton, out upgrade.summaryHeader2);
        upgrade.menuUpgrade = Quad(gui.transform, "Upgrade", 384, 96);
        upgrade.menuBuy = Quad(gui.transform, "Buy", 192, 96);
        Gui<UpgradeText>(gui);
    }

    static void EndGameScene()
    {
        GameObject gui = GuiObject("EndGameGui");
        EndGameGui end = Gui<EndGameGui>(gui);
        end.summarySimulationComplete = Quad(gui.transform, "SimulationComplete", 512, 96);
        end.summaryHeader2 = Quad(gui.transform, "Header2", 576, 64);
        end.summaryContent = Quads(gui.transform, "Content", 3, 576, 128);
        end.summaryAchievements = Quads(gui.transform, "Achievement", 5, 64, 64);
        end.summaryQuitButton = Quad(gui.transform, "Quit", 192, 96, 0, 0, 1);
        // The quit and retry buttons share one script type and differ only in isRestart.
        end.summaryQuitButton.gameObject.AddComponent<SummaryQuitButton>().isRestart = false;
        end.summaryRetryButton = Quad(gui.transform, "Retry", 192, 96, 0, 0, 1);
        end.summaryRetryButton.gameObject.AddComponent<SummaryQuitButton>().isRestart = true;
        // The EndGameText script is kept in gameText as well as on the GUI object.
        end.gameText = Gui<EndGameText>(gui);
    }

    static void HighScoreScene()
    {
        GameObject gui = GuiObject("HighScore");
        Quad(gui.transform, "Background", 640, 960, 320, 480, 100);
        Quad(gui.transform, "Continue", 192, 96, 320, 700, 1).gameObject.AddComponent<HighScoreContinueButton>();
    }

    static void GameScene()
    {
        // Gets an empty ad array rather than null.
        Obj("GameManager", null).AddComponent<GameManager>().androidAdPrefabs = new Transform[0];
        // The bike is built first because the camera and the world builder both take its
        // transform.
        Transform bike = Bike();

        // The camera sits 25 up and 4 behind the origin, pitched 50 degrees about x, and is tagged
        // MainCamera.
        GameObject cameraObject = Obj("Main Camera", null, 0, 25, -4);
        cameraObject.tag = "MainCamera";
        cameraObject.transform.eulerAngles = new Vector3(50, 0, 0);
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<CameraControl>().bike = bike;

        GameObject fps = Obj("FPS", null);
        fps.AddComponent<GUIText>();
        fps.AddComponent<FPS>();

        GameObject world = Obj("WorldBuilder", null);
        WorldBuilder builder = world.AddComponent<WorldBuilder>();
        builder.bikeTransform = bike;
        // Street and obstacle prefabs go to CacheArray components, while collectibles and
        // buildings go to GameObjectCache. Each cache is a child of the WorldBuilder object, and
        // the field names are used as they stand.
        builder.streetssCache = Obj("Streets", world.transform).AddComponent<CacheArray>();
        builder.streetssCache.prefabs = streetPrefabs;
        builder.obstacleCache = Obj("Obstacles", world.transform).AddComponent<CacheArray>();
        builder.obstacleCache.prefabs = obstaclePrefabs;
        builder.collecibleCache = Obj("Collectibles", world.transform).AddComponent<GameObjectCache>();
        builder.collecibleCache.prefabs = new[] { collectiblePrefab };
        builder.buildingsCache = Obj("Buildings", world.transform).AddComponent<GameObjectCache>();
        builder.buildingsCache.prefabs = buildingPrefabs;

        GameObject gui = GuiObject("GameGui");
        Transform g = gui.transform;
        // GameText is added before GameGui and then linked to it through gameText.
        GameText text = Gui<GameText>(gui);
        GameGui game = Gui<GameGui>(gui);
        game.gameText = text;
        game.clock = Quad(g, "Clock", 128, 128);
        game.pause = Quad(g, "Pause", 64, 64, 0, 0, 2);
        game.pause.gameObject.AddComponent<PauseButton>();
        game.bonusLarge = Quad(g, "CollectLarge", 42, 28);
        // The large bonus quad starts hidden.
        game.bonusLarge.mVisible = false;
        game.steer = Quad(g, "Steer", 640, 128, 0, 0, 90);
        game.banner = Quad(g, "Banner", 640, 92);
        // 18 cells of 16 by 32 at depth 15.
        game.engineCells = Quads(g, "EngineCell", 18, 16, 32, 15);
        game.quadManager1 = Obj("QuadManager1", g).transform;
        // The "00" format yields the names CollectSmall00 to CollectSmall31, all under
        // quadManager1.
        for (int i = 0; i < 32; i++)
            Quad(game.quadManager1, "CollectSmall" + i.ToString("00"), 21, 14);
        game.ammoCells = Quads(g, "AmmoCell", 5, 16, 16);
        game.messageStartGame = Quad(g, "MessageStartGame", 512, 128);
        game.messageJet = Quad(g, "MessageJet", 512, 128);
        game.messageCannon = Quad(g, "MessageCannon", 512, 128);
        game.messageMagnet = Quad(g, "MessageMagnet", 512, 128);
        game.achievementIcon = Quad(g, "AchievementIcon", 64, 64, 0, 0, 5);
        game.achievementTextBackground = Quad(g, "AchievementBackground", 512, 96, 0, 0, 6);
        game.menuBackground = Quad(g, "MenuBackground", 16, 16, 0, 0, 50);
        game.menuHeader = Quad(g, "MenuHeader", 640, 96);
        game.menuHeader2 = Quad(g, "MenuHeader2", 640, 64);
        game.menuTitle = Quad(g, "MenuTitle", 256, 64, 0, 0, 5);
        game.menuMissions = Quads(g, "Mission", 3, 640, 96);
        game.menuMissionIcons = Quads(g, "MissionIcon", 3, 64, 64, 5);
        game.menuMissionStars = Quads(g, "MissionStar", 3, 32, 32, 4);
        // Retry reloads GameScene and Quit loads the main menu. Resume uses PauseButton, the same
        // script as the pause quad.
        game.menuButtonRetry = Button(g, "Retry", 0, 0, "GameScene");
        game.menuButtonQuit = Button(g, "Quit", 0, 0, "MainMenuScene");
        game.menuButtonResume = Quad(g, "Resume", 192, 96, 0, 0, 1);
        game.menuButtonResume.gameObject.AddComponent<PauseButton>();
    }

    /// <summary>
    /// The bike: its mass lets BIKE_FORCE bring it to speed in about a second; the piece groups
    /// of the bike, the jet and the cannon carry ExplodeMesh.
    /// </summary>
    static Transform Bike()
    {
        GameObject root = Obj("Bike", null);
        root.tag = "Player";
        // Mass 80, with vertical position frozen, so the bike moves only in the ground plane.
        Rigidbody body = root.AddComponent<Rigidbody>();
        body.mass = 80;
        body.constraints = RigidbodyConstraints.FreezePositionY;
        // A solid 1.5 by 2 by 3 box whose centre is raised 1, so its base rests at y 0.
        Box(root, new Vector3(0, 1, 0), new Vector3(1.5f, 2, 3), false);
        BikeControl bike = root.AddComponent<BikeControl>();
        bike.body = body;
        bike.bikeSoundNormal = root.AddComponent<AudioSource>();
        bike.bikeSoundNormal.clip = new AudioClip("BikeEngine", 60);
        bike.bikeSoundMagnet = root.AddComponent<AudioSource>();
        bike.bikeSoundMagnet.clip = new AudioClip("BikeMagnet", 60);
        bike.liftTransform = Obj("Lift", root.transform).transform;
        // The hierarchy is Lift, then Body, then BikeBody. The jet, the cannon holder and the
        // teleport also hang under Lift.
        bike.bodyTransform = Obj("Body", bike.liftTransform).transform;
        bike.bikeBodyTransform = Obj("BikeBody", bike.bodyTransform).transform;
        bike.meshExploders = new[] { bike.bikeBodyTransform.gameObject.AddComponent<ExplodeMesh>() };
        Renderer frame = Part("Frame", bike.bikeBodyTransform, 0, 0.6f, 0);
        Renderer seat = Part("Seat", bike.bikeBodyTransform, 0, 1, -0.6f);
        Renderer wheel1 = Part("Wheel1", bike.bikeBodyTransform, 0, 0.4f, 1);
        Renderer wheel2 = Part("Wheel2", bike.bikeBodyTransform, 0, 0.4f, -1);
        bike.wheel1Transform = wheel1.transform;
        bike.wheel2Transform = wheel2.transform;

        bike.jetTransform = Obj("Jet", bike.liftTransform).transform;
        bike.jetAnimation = bike.jetTransform.gameObject.AddComponent<Animation>();
        bike.jetExploder = new[] { bike.jetTransform.gameObject.AddComponent<ExplodeMesh>() };
        bike.jetRenderer = new[] { Part("JetLeft", bike.jetTransform, -1, 1, 0), Part("JetRight", bike.jetTransform, 1, 1, 0) };

        bike.cannonHolder = Obj("CannonHolder", bike.liftTransform, 0, 2, 0).transform;
        // The cannon is offset 0.84 below its holder, which itself stands 2 above Lift.
        // Projectiles start 2 ahead of the holder.
        bike.cannon = Obj("Cannon", bike.cannonHolder, 0, -0.84f, 0).transform;
        bike.cannonExplosions = new[] { bike.cannon.gameObject.AddComponent<ExplodeMesh>() };
        bike.cannonRenderers = new[] { Part("Barrel", bike.cannon, 0, 0, 0.5f), Part("CannonBase", bike.cannon, 0, 0, -0.5f) };
        bike.projectileOrigin = Obj("ProjectileOrigin", bike.cannonHolder, 0, 0, 2).transform;
        bike.projectilePrefab = projectilePrefab;

        Transform teleport = Obj("Teleport", bike.liftTransform).transform;
        bike.teleportAnimation = teleport.gameObject.AddComponent<Animation>();
        // The teleport animation gets an "idle" state here; the jet animation gets none.
        bike.teleportAnimation.AddState("idle");
        bike.teleportRenderer = new[] { Part("Ring1", teleport), Part("Ring2", teleport) };
        bike.teleportParticleRenderer = new[] { Obj("Sparks1", teleport).AddComponent<ParticleRenderer>(), Obj("Sparks2", teleport).AddComponent<ParticleRenderer>() };

        bike.shadowRenderer = Part("Shadow", root.transform);
        bike.bikeTrailRenderer = Obj("Trail", root.transform).AddComponent<TrailRenderer>();
        // Lists the frame, seat, wheels and shadow only, not the jet, cannon or teleport parts.
        bike.allRenderers = new[] { frame, seat, wheel1, wheel2, bike.shadowRenderer };
        return root.transform;
    }

    static Transform Projectile()
    {
        GameObject projectile = new GameObject("Projectile");
        projectile.tag = "Projectile";
        projectile.AddComponent<Rigidbody>();
        // A solid 0.5 by 0.5 by 3 box, long along z.
        Box(projectile, Vector3.zero, new Vector3(0.5f, 0.5f, 3), false);
        projectile.AddComponent<Projectile>();
        return projectile.transform;
    }

    static GameObject Arc(string name)
    {
        GameObject arc = new GameObject(name);
        ElectricArc script = arc.AddComponent<ElectricArc>();
        script.holder = Obj("Holder", arc.transform).transform;
        // Three renderer-only lightning planes under one holder.
        script.lightningPlanes = new[] { Part("Lightning1", script.holder), Part("Lightning2", script.holder), Part("Lightning3", script.holder) };
        return arc;
    }

    static GameObject Orb()
    {
        GameObject orb = new GameObject("LightningOrb");
        LightningOrb script = orb.AddComponent<LightningOrb>();
        script.orbOn = Part("OrbOn", orb.transform);
        script.orbOff = Part("OrbOff", orb.transform);
        script.glow = new[] { Part("Glow", orb.transform) };
        // Only the glow part turns to face the camera.
        script.glow[0].gameObject.AddComponent<FaceCamera>();
        script.myParticleEmitter = Obj("Sparks", orb.transform).AddComponent<ParticleEmitter>();
        return orb;
    }

    static Transform Collectible()
    {
        GameObject proton = new GameObject("Collectible");
        // A 2-unit trigger cube around the proton part.
        Box(proton, Vector3.zero, new Vector3(2, 2, 2));
        proton.AddComponent<Collectible>().collectibleTransform = Part("Proton", proton.transform).transform;
        return proton.transform;
    }

    static Transform Building(string name)
    {
        GameObject building = new GameObject(name);
        // Tagged "Building"; it has only a renderer and no collider.
        building.tag = "Building";
        building.AddComponent<Renderer>();
        return building.transform;
    }

    static Transform Street(string name)
    {
        GameObject street = new GameObject(name);
        street.AddComponent<StreetControl>();
        return street.transform;
    }

    static GameObject Obstacle(string name, float width = 5.55f, float x = 0)
    {
        GameObject obstacle = new GameObject(name);
        // A trigger 2 high and 1 deep, centred 1 up and x along the obstacle. With the default
        // 5.55 width and x 0 it spans -2.775 to 2.775.
        Box(obstacle, new Vector3(x, 1, 0), new Vector3(width, 2, 1));
        return obstacle;
    }

    static Transform Wall(string name, bool allwaysOn, bool showLeftOrb, bool showRightOrb)
    {
        ElectricWall wall = Obstacle(name).AddComponent<ElectricWall>();
        wall.allwaysOn = allwaysOn;
        wall.showLeftOrb = showLeftOrb;
        wall.showRightOrb = showRightOrb;
        return wall.transform;
    }

    /// <summary>
    /// The collider sits on the moving child rather than the root, and its ElectricWallCollider
    /// points back to the wall script. The set callback stores the child in the field that T reads.
    /// RotatingEW's 6-wide pivot box, centred at x 3, spans 0 to 6.
    /// </summary>
    static Transform MovingWall<T>(string name, string part, float x, float width, Action<T, Transform> set) where T : BaseElectricWall
    {
        GameObject root = new GameObject(name);
        T wall = root.AddComponent<T>();
        GameObject moving = Obj(part, root.transform);
        Box(moving, new Vector3(x, 1, 0), new Vector3(width, 2, 1));
        moving.AddComponent<ElectricWallCollider>().parentWall = wall;
        set(wall, moving.transform);
        return root.transform;
    }

    static Transform LongWall(string name, int numberOfElectricWalls, bool addLastOrb)
    {
        LongElectricWall wall = Obstacle(name).AddComponent<LongElectricWall>();
        wall.numberOfElectricWalls = numberOfElectricWalls;
        wall.addLastOrb = addLastOrb;
        return wall.transform;
    }

    static Transform Large(string name, bool isRandom)
    {
        // A 2-wide trigger box with two moon children.
        GameObject atom = Obstacle(name, 2);
        CollectibleLarge script = atom.AddComponent<CollectibleLarge>();
        script.isRandom = isRandom;
        script.moon1 = Obj("Moon1", atom.transform).transform;
        script.moon2 = Obj("Moon2", atom.transform).transform;
        return atom.transform;
    }

    /// <summary>
    /// A solid wall along a lane edge: its front end kills, reaching a little in front of it, and
    /// its two faces block steering into it.
    /// </summary>
    static Transform StreetWall(string name, int rows)
    {
        // Each row counts 6 units, so Long10SW is 60 long and its solid box is centred at z 30,
        // running from z 0 to 60.
        float x = GameSettings.EDGES[2], length = 6 * rows;
        GameObject root = new GameObject(name);
        Box(root, new Vector3(x, 1, length / 2), new Vector3(1, 2, length), false);
        StreetWallControl control = root.AddComponent<StreetWallControl>();
        control.wallMesh = Part("WallMesh", root.transform).transform;
        GameObject front = Obj("WallCollider", root.transform);
        // The front trigger is 2 deep and centred at z -0.5, so it spans -1.5 to 0.5 and reaches
        // 1.5 units ahead of the wall's start.
        Box(front, new Vector3(x, 1, -0.5f), new Vector3(1, 2, 2));
        control.wallCollider = front.AddComponent<StreetWallCollider>();
        control.wallCollider.wallControl = control;
        foreach (int side in new[] { -1, 1 })
        {
            GameObject face = Obj(side < 0 ? "FaceLeft" : "FaceRight", root.transform);
            // Each face is 0.5 wide and centred on one side of the 1-wide wall at x ± 0.5, so half
            // of it lies outside the wall.
            Box(face, new Vector3(x + side * 0.5f, 1, length / 2), new Vector3(0.5f, 2, length));
            face.AddComponent<StreetWallTrigger>().IsLeftWall = side < 0;
        }
        return root.transform;
    }

    /// <summary>One prefab for each ObstacleType, in its order, each with the script its type names.</summary>
    static Transform[] Obstacles()
    {
        GameObject accelerator = Obstacle("Accelerator");
        // Deepened to 4 after Obstacle has created the default box.
        accelerator.GetComponent<BoxCollider>().size = new Vector3(5.55f, 2, 4);
        Accelerator arrows = accelerator.AddComponent<Accelerator>();
        arrows.arrows = new AcceleratorArrow[2];
        for (int i = 0; i < 2; i++)
        {
            // Arrow i stands at z 2i - 1, so the two arrows sit at -1 and +1.
            arrows.arrows[i] = Obj("Arrow" + i, accelerator.transform, 0, 0, 2 * i - 1).AddComponent<AcceleratorArrow>();
            arrows.arrows[i].arrowOn = Part("ArrowOn", arrows.arrows[i].transform);
            arrows.arrows[i].arrowOff = Part("ArrowOff", arrows.arrows[i].transform);
        }
        GameObject box = Obstacle("PowerupBox", 2);
        box.AddComponent<PowerupBox>();
        box.AddComponent<Rotate>().speed = new Vector3(0, 90, 0);
        // Has no collider, unlike the other obstacles built here.
        GameObject consumable = new GameObject("Consumable4");
        consumable.AddComponent<Consumable4>();
        // An 11-wide box centred at x -2.75, spanning -8.25 to 2.75.
        GameObject doubleWall = Obstacle("PermanentDoubleEW", 11, -2.75f);
        doubleWall.AddComponent<PermanentDoubleElectricWall>();
        // Each prefab's array position is its obstacle type, so reordering these entries changes
        // which prefab each type spawns.
        return new[]
        {
            Wall("AlternatingEW", false, true, true),
            MovingWall<RotatingElectricWall>("RotatingEW", "Pivot", 3, 6, (w, t) => w.pivotTransform = t),
            MovingWall<SlidingElectricWall>("SlidingEW", "Slider", 0, 5.2f, (w, t) => w.slider = t),
            consumable.transform,
            LongWall("Long8EW", 8, true),
            accelerator.transform,
            Wall("AlternatingLeftEW", false, true, false),
            Wall("AlternatingRightEW", false, false, true),
            Wall("PermanentLeftEW", true, true, false),
            Wall("PermanentRightEW", true, false, true),
            Large("CollectibleLarge", false),
            box.transform,
            Wall("PermanentEW", true, true, true),
            LongWall("Long01EW", 1, true),
            LongWall("Long01BottomOpenEW", 1, false),
            doubleWall.transform,
            Large("CollectibleLargeRandom", true),
            StreetWall("Long10SW", 10),
            StreetWall("Long3SW", 3)
        };
    }
}
