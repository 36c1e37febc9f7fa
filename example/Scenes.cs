// The start's part of the engine: the two scenes' objects, named, tagged and wired as the scripts
// look them up (what the engine's scene files would hold), and the contacts of a hunt, delivered
// as the physics engine would.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order is shared. Index i of animimg, animTexture and dieAnim, and the i passed to
    /// animal, all belong to kinds[i]. Each kind is also its animal's name and tag.
    /// </summary>
    public static readonly string[] kinds = { "Deer", "Lion", "Bear", "Fox", "Rabit", "Rhino", "Zebra", "Werewolf" };

    /// <summary>The engine's start: the menu is the first level loaded.</summary>
    public static void start()
    {
        // Set before loading, because LoadLevel destroys the old objects and only then calls
        // sceneLoaded to build the new level.
        Engine.sceneLoaded = build;
        Application.LoadLevel("Menu");
    }

    /// <summary>Builds the objects of the level that Application.LoadLevel loads.</summary>
    public static void build(string level)
    {
        if (level == "Main")
            buildMain();
        else
            buildMenu();
    }

    /// <summary>
    /// A separate object per component, so GameObject.Find can reach each one by its name.
    /// </summary>
    static T add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static void buildMenu()
    {
        GameObject soundMaster = new GameObject("soundMaster");
        BGSound sound = soundMaster.AddComponent<BGSound>();
        sound.music = soundMaster.AddComponent<AudioSource>();
        // Both sources sit on one object, so GetComponent<AudioSource> on soundMaster would find
        // only music. The scripts reach the two sources through these fields.
        sound.howl = soundMaster.AddComponent<AudioSource>();
        new GameObject("adMaster").AddComponent<GoogleMobileAdsDemoScript>();

        GameObject menu = new GameObject("menu");
        menu.AddComponent<Animation>();
        // Adding a script calls its Awake at once. The fields assigned below are therefore still
        // unset during Awake, and are filled before Start, which runs on the first Engine.Step.
        splashScreen splash = menu.AddComponent<splashScreen>();
        splash.setting = add<Canvas>("setting");
        splash.splash = add<Canvas>("splash");
        splash.choice = add<Canvas>("choice");
        // The textures carry names only so that the report can print which icon is shown.
        splash.music_on = new Texture { name = "music_on" };
        splash.music_off = new Texture { name = "music_off" };
        splash.sound_on = new Texture { name = "sound_on" };
        splash.sound_off = new Texture { name = "sound_off" };
        splash.music_img = add<RawImage>("music_img");
        splash.sound_img = add<RawImage>("sound_img");
        splash.lockBlack = add<RawImage>("lockBlack");
        splash.lockBrown = add<RawImage>("lockBrown");
        splash.wolfBlack = new GameObject("wolfBlack");
        splash.wolfBrown = new GameObject("wolfBrown");
        splash.wolfWhite = new GameObject("wolfWhite");
        splash.wolfwhiteShow = new GameObject("wolfwhiteShow");
        splash.rhino = new GameObject("rhino");
        splash.rabit = new GameObject("rabit");
        splash.werewolf = new GameObject("werewolf");
        splash.left = new GameObject("left");
        splash.right = new GameObject("right");

        GameObject menuWolf = new GameObject("menuWolf");
        menuWolf.AddComponent<Animation>();
        menuWolf.AddComponent<WolfAnimation>();

        RectTransform screen = add<RectTransform>("screen");
        // This is the screen size that the two scale scripts read through parentsize.
        screen.sizeDelta = new Vector2(2064, 900);
        GameObject background = new GameObject("background");
        background.AddComponent<RectTransform>();
        background.AddComponent<BGScale>().parentsize = screen;
        GameObject playButton = new GameObject("playButton");
        playButton.AddComponent<RectTransform>();
        BTScale scale = playButton.AddComponent<BTScale>();
        scale.parentsize = screen;
        scale.realwidth = 200;
        scale.realheight = 80;
        playButton.AddComponent<Animation>();
        playButton.AddComponent<ButtonAnim>();
    }

    static void buildMain()
    {
        GameObject manage = new GameObject("manage");
        Manager manager = manage.AddComponent<Manager>();
        // All three players are named wolf and start active. Until SelectedPlayer.Start hides two
        // of them on the first frame, GameObject.Find("wolf") returns br.
        SelectedPlayer players = manage.AddComponent<SelectedPlayer>();
        players.br = player();
        players.bl = player();
        players.wh = player();
        manager.questImg1 = add<RawImage>("questImg1");
        manager.questImg2 = add<RawImage>("questImg2");
        manager.questImg3 = add<RawImage>("questImg3");
        manager.questTxt0 = add<Text>("questTxt0");
        manager.questTxt1 = add<Text>("questTxt1");
        manager.questTxt2 = add<Text>("questTxt2");
        manager.questTxt3 = add<Text>("questTxt3");
        manager.progreeText = add<Text>("progreeText");
        manager.scroll = new GameObject("progress");
        manager.scroll.AddComponent<Scrollbar>();
        manager.animimg = new GameObject[8];
        manager.dieAnim = new GameObject[8];
        manager.animTexture = new Texture[8];
        for (int i = 0; i < 8; i++)
        {
            manager.animimg[i] = new GameObject(kinds[i] + "Image");
            manager.animTexture[i] = new Texture { name = kinds[i] };
            // A prefab: inactive, so the scene never runs it; InstanceDieAnim copies it.
            manager.dieAnim[i] = new GameObject(kinds[i] + "Dead");
            manager.dieAnim[i].AddComponent<DestroyDeadAnimal>();
            // While inactive, it is skipped by Find, FindGameObjectsWithTag and the frame loop.
            // Instantiate makes an active copy with a name such as DeerDead(Clone).
            manager.dieAnim[i].SetActive(false);
        }
        // Animals stand 4 units apart along x at z = 8: index 0 at x = -14, index 7 at x = 14.
        Vector3 place(int i) => new Vector3(i * 4 - 14, 0, 8);
        animal<Deerrun, DeerWalk>(0, place(0));
        animal<Lionrun, LionWalk>(1, place(1));
        animal<Bearrun, BearWalk>(2, place(2));
        animal<Foxrun, FoxWalk>(3, place(3));
        animal<Rabitrun, RabitWalk>(4, place(4));
        animal<Rhinorun, RhinoWalk>(5, place(5));
        animal<Zebrarun, ZebraWalk>(6, place(6));
        animal<Werewolfrun, WerewolfWalk>(7, place(7));

        for (int i = 0; i < 2; i++)
        {
            GameObject post = new GameObject("cubPost" + i);
            // Cub 0 waits at x = -1 and cub 1 at x = 1. Each follows a post that nothing here
            // moves.
            post.transform.position = new Vector3(i * 2 - 1, 0, -1);
            // The Cub tag is how hunt finds the cubs to test their distance.
            GameObject cub = new GameObject("cub" + i) { tag = "Cub" };
            cub.transform.position = post.transform.position;
            cub.AddComponent<Collider>();
            cub.AddComponent<Animation>();
            cub.AddComponent<Wolffollow>().target = post.transform;
        }

        // Read at build time with the same rule as SelectedPlayer.Start (0 is br, 1 is bl,
        // anything else is wh), so the map camera follows the wolf that is left shown.
        int picked = PlayerPrefs.GetInt("mainplayer");
        GameObject mapCamera = new GameObject("mapCamera");
        mapCamera.transform.position = new Vector3(0, 40, 0);
        mapCamera.AddComponent<mapCameraFollow>().target = (picked == 0 ? players.br : picked == 1 ? players.bl : players.wh).transform;
        new GameObject("cubTrigger").AddComponent<WolfChildTrigger>();
    }

    static GameObject player()
    {
        GameObject wolf = new GameObject("wolf") { tag = "Player" };
        wolf.AddComponent<Collider>();
        wolf.AddComponent<Animation>();
        wolf.AddComponent<PlayerWalk>();
        return wolf;
    }

    /// <summary>One animal: its run script and its Walk script on one object tagged by kind.</summary>
    static void animal<TRun, TWalk>(int index, Vector3 position) where TRun : MonoBehaviour, new() where TWalk : MonoBehaviour, new()
    {
        // Named and tagged by kind, so both Find and FindGameObjectsWithTag reach it.
        GameObject animal = new GameObject(kinds[index]) { tag = kinds[index] };
        animal.transform.position = position;
        animal.AddComponent<Animation>();
        // dynamic is needed because the run and Walk scripts are separate classes that share field
        // names. A missing field fails only at run time, with a binder exception.
        dynamic run = animal.AddComponent<TRun>();
        run.anim = animal;
        run.minimapImage1 = add<RawImage>(kinds[index] + "Icon1");
        run.minimapImage2 = add<RawImage>(kinds[index] + "Icon2");
        run.minimapImage3 = add<RawImage>(kinds[index] + "Icon3");
        dynamic walk = animal.AddComponent<TWalk>();
        walk.animMain = animal;
        walk.healer = add<Scrollbar>(kinds[index] + "Health");
    }

    /// <summary>
    /// A hunt: the player enters the animal's trigger, frames pass as it comes, then contact with
    /// attack held until it falls. Cubs that come within a unit of it touch it.
    /// </summary>
    public static void hunt(string kind)
    {
        // Takes the first live animal of that kind; press has already checked that one exists.
        GameObject animal = GameObject.FindGameObjectsWithTag(kind)[0];
        // The first live object named wolf. After the first frame, that is the player
        // SelectedPlayer left active.
        GameObject wolf = GameObject.Find("wolf");
        Collider sphere = wolf.GetComponent<Collider>();
        animal.SendMessage("OnTriggerEnter", sphere);
        // Ten frames of 0.1 s each, one second of game time, with the wolf inside the trigger.
        for (int i = 0; i < 10; i++)
        {
            animal.SendMessage("OnTriggerStay", sphere);
            Engine.Step(0.1f);
        }
        // Held before the first contact, since the enemy scripts read attackPressed on contact.
        wolf.GetComponent<PlayerWalk>().attackPressed = true;
        animal.SendMessage("OnCollisionEnter", new Collision(wolf));
        // One pass per frame while the animal's object stays active. Nothing in this method
        // deactivates it.
        while (animal.activeSelf)
        {
            animal.SendMessage("OnCollisionStay", new Collision(wolf));
            foreach (GameObject cub in GameObject.FindGameObjectsWithTag("Cub"))
                if (animal.activeSelf && (cub.transform.position - animal.transform.position).magnitude <= 1)
                {
                    // The contact goes to both sides, as the physics engine would send it: the cub
                    // hears of the animal, and the animal hears of the cub.
                    cub.SendMessage("OnCollisionEnter", new Collision(animal));
                    animal.SendMessage("OnCollisionStay", new Collision(cub));
                }
            Engine.Step(0.1f);
        }
        // Released so that a later hunt starts with attack up.
        wolf.GetComponent<PlayerWalk>().attackPressed = false;
    }
}
