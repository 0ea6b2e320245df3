/*
 * Builds the Splash, HomePage and GamePlay scenes as trees of GameObjects and fills in their
 * scripts' public fields, in the way scene files would lay them out. Register stores each builder
 * in Engine.scenes, and Engine.Load later clears the old objects and calls the builder by name.
 * Every builder goes through Obj, which constructs a GameObject (the constructor adds it to
 * Engine.objects), sets its active flag and parents it. Add, Tagged and Button then add a
 * component, a tag, or a button with its image. HomePage and GamePlay share the Sounds,
 * LoadingScreen and Backgrounds helpers.
 */
using UnityEngine;
using UnityEngine.UI;

// The three scenes, built in code as the Unity editor's scene files would lay them out.
public static class Scenes
{
    /// <summary>
    /// Order matters: Backgrounds parents one child per entry in this order, so the child at index
    /// i of each Backgrounds object is named Themes[i].
    /// </summary>
    static readonly string[] Themes = { "Desert", "Grass", "Snow", "Lava", "City", "Water" };

    /// <summary>
    /// This must run before the first Engine.Load. Load indexes this dictionary directly, so a
    /// scene name that was never registered throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Splash"] = Splash;
        Engine.scenes["HomePage"] = HomePage;
        Engine.scenes["GamePlay"] = GamePlay;
    }

    static void Splash()
    {
        // The bar has no parent, so it is a scene root, and its Bar image and Percent text are its
        // children.
        homepageprogressbar bar = Add<homepageprogressbar>("ProgressBar", null);
        bar.loadingBar = Add<Image>("Bar", bar.gameObject).transform;
        bar.text = Add<Text>("Percent", bar.gameObject);
        bar.speed = 50;
    }

    static void HomePage()
    {
        // Only the first sound, Theme, loops, because loops is 1.
        Sounds(1, "Theme", "Click", "Purchase", "NotEnough");
        Add<PlayGameScript>("PlayGameScript", null);
        enableDisable sound = Add<enableDisable>("SoundButton", null);
        sound.mybutton = Button(sound.gameObject);
        sound.image1 = new Sprite { name = "SoundOn" };
        sound.image2 = new Sprite { name = "SoundOff" };
        LoadingScreen();

        UiManager ui = Add<UiManager>("UiManager", null);
        GameObject root = ui.gameObject;
        ui.lightimage = Obj("LightImage", root);
        // A panel created inactive hides its whole subtree. Engine skips scripts whose object is
        // not active in the hierarchy, so components under it, such as ThemeUnlocker, get no Awake
        // or Start until a script activates the panel.
        ui.notEnoughCoins = Obj("NotEnoughCoins", root, false);
        ui.ExitPanel = Obj("ExitPanel", root, false);
        ui.helpPanel = Obj("HelpPanel", root, false);
        ui.spark = Add<ParticleSystem>("Spark", root);

        ui.enviromentUnlock = Obj("EnviromentUnlock", root, false);
        ui.enviromentLeftCoins = Add<Text>("Coins", ui.enviromentUnlock);
        ThemeUnlocker themes = Add<ThemeUnlocker>("ThemeUnlocker", ui.enviromentUnlock);
        themes.noenoughcoin = ui.notEnoughCoins;
        themes.mycarmanager = new ThemeManager[6];
        for (int i = 0; i < 6; i++)
        {
            ThemeManager theme = themes.mycarmanager[i] = Add<ThemeManager>("Theme" + i, themes.gameObject);
            theme.themeNo = i;
            // Prices rise by 100 per theme, so Theme0 costs 0 and Theme5 costs 500.
            theme.themePrice = 100 * i;
            theme.image = Add<Image>("Lock", theme.gameObject).gameObject;
            theme.animator = theme.gameObject.AddComponent<Animator>();
        }

        ui.carUnlock = Obj("CarUnlock", root, false);
        ui.carLeftCoins = Add<Text>("Coins", ui.carUnlock);
        CarUnlocker cars = Add<CarUnlocker>("CarUnlocker", ui.carUnlock);
        cars.noenoughcoin = ui.notEnoughCoins;
        cars.mycarmanager = new CarManager[3];
        for (int i = 0; i < 3; i++)
        {
            CarManager car = cars.mycarmanager[i] = Add<CarManager>("Car" + i, cars.gameObject);
            car.carNo = i;
            // Car prices step by 200: Car0 costs 0, Car1 200 and Car2 400.
            car.carPrice = 200 * i;
            car.carimage = Add<Image>("Lock", car.gameObject).gameObject;
            car.animator = car.gameObject.AddComponent<Animator>();
        }

        ui.LevelUnlocker = Obj("LevelUnlocker", root, false);
        LevelManager levels = Add<LevelManager>("LevelManager", ui.LevelUnlocker);
        levels.buttonList = new Button[10];
        levels.imageList = new Image[10];
        for (int i = 0; i < 10; i++)
        {
            // Buttons are named Level1 to Level10 while the arrays stay zero-based, so
            // buttonList[0] is Level1. Each lock image is a child of its button.
            levels.buttonList[i] = Button(Obj("Level" + (i + 1), levels.gameObject));
            levels.imageList[i] = Add<Image>("Lock", levels.buttonList[i].gameObject);
        }
        // Here the backgrounds sit under the inactive LevelUnlocker panel, whereas GamePlay places
        // them at the root.
        Backgrounds(ui.LevelUnlocker);
    }

    static void GamePlay()
    {
        // With loops set to 3, GamePlaySound, CarSound and EngineSound loop and the six effects
        // after them play once.
        Sounds(3, "GamePlaySound", "CarSound", "EngineSound", "Coin", "BoxSound", "OilboxSound", "GameOver", "Cmplt", "Fireworks");
        Add<Speedmanager>("Speedmanager", null);

        Controller controller = Add<Controller>("Controller", null);
        GameObject root = controller.gameObject;
        controller.HideControllers = Obj("Controls", root);
        controller.Gas = Add<Animator>("Gas", controller.HideControllers);
        controller.Brake = Add<Animator>("Brake", controller.HideControllers);
        controller.pausePanel = Obj("PausePanel", root, false);
        controller.gameOver = Obj("GameOver", root, false);
        controller.levelcompleted = Obj("LevelCompleted", root, false);
        controller.totalDistance = Add<Text>("TotalDistance", controller.levelcompleted);
        controller.distance = Add<Text>("Distance", controller.levelcompleted);
        controller.totalCoins = Add<Text>("TotalCoins", controller.levelcompleted);
        controller.levelCompleted = Add<Text>("LevelNumber", controller.levelcompleted);
        controller.escapePanel = Obj("EscapePanel", root, false);
        controller.levelCleared = Obj("LevelCleared", root, false);
        controller.Coins = Add<Text>("Coins", root);
        controller.Score = Add<Text>("Score", root);
        controller.Level = Add<Text>("Level", root);
        controller.CoinParticles = Add<ParticleSystem>("CoinParticles", root);
        controller.woodBlastParticles = Add<ParticleSystem>("WoodParticles", root);
        controller.cmpltLevelParticle = Add<ParticleSystem>("FireworksParticles", root);
        controller.oilBoilerParticles = Add<ParticleSystem>("OilParticles", root);
        controller.particle = new ParticleSystem[6];
        controller.steam = new ParticleSystem[6];
        for (int i = 0; i < 6; i++)
        {
            controller.particle[i] = Add<ParticleSystem>("Exhaust" + i, root);
            controller.steam[i] = Add<ParticleSystem>("Steam" + i, root);
        }

        GameObject carList = Add<CarSelection>("Cars", null).gameObject;
        Transform[] allCars = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Each car carries its Rigidbody2D and both WheelJoint2D components on one object. The
            // back joint is added before the front one, so GetComponents returns them in that
            // order and Rigidbody2D.Step picks the back joint first when both have their motor on.
            CarController car = Add<CarController>("Car" + i, carList);
            car.speed = 1000;
            car.rotationSpeed = 300;
            car.rb = car.gameObject.AddComponent<Rigidbody2D>();
            car.backWheel = car.gameObject.AddComponent<WheelJoint2D>();
            car.frontWheel = car.gameObject.AddComponent<WheelJoint2D>();
            car.gameObject.AddComponent<EndGame>();
            // The wheel-collision script lives on the BackWheel child, so trigger counts come from
            // that child rather than from the car body.
            Add<BackWheelScript>("BackWheel", car.gameObject).gameObject.AddComponent<WheelCollisionDetection>();
            Obj("FrontWheel", car.gameObject);
            allCars[i] = car.transform;
        }
        Backgrounds(null);

        GameObject levels = Add<GamePlay>("Levels", null).gameObject;
        for (int i = 1; i <= 10; i++)
        {
            GameObject level = Obj("Level" + i, levels);
            for (int c = 0; c < 3; c++)
            {
                // Each level gets three coins, all tagged coin, which makes 30 coin objects across
                // the ten levels.
                Tagged("Coin", level, "coin");
            }
            Tagged("Box", level, "box");
            Tagged("OilBarrel", level, "oilbarrel");
            Tagged("Hazard", level, "dead");
            // The ground piece carries the Player tag.
            Tagged("Ground", level, "Player");
            Tagged("Finish", level, "levelcompleted");
            Tagged("BoxTrigger", level, "boxtrigger");
            GameObject boxes = Add<BoxDestroyer>("BoxDestroyer", level).gameObject;
            // FreezeAll includes the FreezePositionX bit, so Rigidbody2D.Step never moves these
            // crates.
            Add<Rigidbody2D>("Crate", boxes).constraints = RigidbodyConstraints2D.FreezeAll;
            Add<Rigidbody2D>("Crate", boxes).constraints = RigidbodyConstraints2D.FreezeAll;
            CircleCollisionScript circles = Add<CircleCollisionScript>("Circles", level);
            circles.hiddenPlate = new[] { Obj("Plate0", circles.gameObject), Obj("Plate1", circles.gameObject) };
            // Plates and circle colliders are built as matching pairs, index 0 with index 0, and
            // each circle is tagged circle, the tag WheelCollisionDetection counts.
            circles.hiddencollider = new[] { Tagged("Circle0", circles.gameObject, "circle"), Tagged("Circle1", circles.gameObject, "circle") };
            // Rope is a child of RopeHolder, which carries a 3D Rigidbody, but the CharacterJoint
            // added below gets no connectedBody here.
            GameObject rope = Obj("Rope", Add<Rigidbody>("RopeHolder", level).gameObject);
            rope.AddComponent<CharacterJoint>();
            rope.AddComponent<Rope>();
        }

        cameraFollow camera = Add<cameraFollow>("Main Camera", null);
        camera.AllCar = allCars;
        // The offset doubles as the camera's start position, (0, 1, -10).
        camera.offset = new Vector3(0, 1, -10);
        camera.transform.position = camera.offset;
        LoadingScreen();
        enabledisablesound sound = Add<enabledisablesound>("SoundButton", null);
        sound.mybutton = Button(sound.gameObject);
        sound.image1 = new Sprite { name = "SoundOn" };
        sound.image2 = new Sprite { name = "SoundOff" };
    }

    /// <summary>
    /// The first loops names loop and the rest play once, so a loops value at or above the name
    /// count makes every sound loop. Each clip takes its sound's name.
    /// </summary>
    static void Sounds(int loops, params string[] names)
    {
        Audiomanager audio = Add<Audiomanager>("Audiomanager", null);
        audio.sounds = new Sound[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            audio.sounds[i] = new Sound { name = names[i], clip = new AudioClip { name = names[i] }, volume = 1, loop = i < loops };
        }
    }

    static void LoadingScreen()
    {
        LoadingScreen loading = Add<LoadingScreen>("LoadingScreen", null);
        // The screen starts hidden and the slider sits on it, so the slider stays inactive until
        // LoadScreen is switched on.
        loading.LoadScreenObj = Obj("LoadScreen", loading.gameObject, false);
        loading.slider = loading.LoadScreenObj.AddComponent<Slider>();
    }

    static void Backgrounds(GameObject parent)
    {
        // A null parent makes the Backgrounds object a scene root.
        GameObject backgrounds = Add<EnviromentSelection>("Backgrounds", parent).gameObject;
        foreach (string theme in Themes)
        {
            Obj(theme, backgrounds);
        }
    }

    static Button Button(GameObject go)
    {
        // The button and its image share one object, and button.image is linked to that image.
        Button button = go.AddComponent<Button>();
        button.image = go.AddComponent<Image>();
        return button;
    }

    static GameObject Tagged(string name, GameObject parent, string tag)
    {
        GameObject go = Obj(name, parent);
        go.tag = tag;
        return go;
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        // Every call makes a new object, so two Adds with the same name, like the two Crates, give
        // two separate siblings.
        return Obj(name, parent).AddComponent<T>();
    }

    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        // The active flag is set before parenting. An object with a null parent stays a root, but
        // its constructor has already listed it in Engine.objects, so Load still clears it.
        go.SetActive(active);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }
}
