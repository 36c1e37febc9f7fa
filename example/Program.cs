// The start: plays the engine's part on the engine stand-in. It loads the menu, steps frames,
// presses the buttons named in the arguments as a user would, runs hunts, and after each step
// prints what the screen would show.
using System;
using System.Linq;
using System.Threading;
using ChartboostSDK;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Used when no arguments are given. Each entry is a command name, optionally followed by a
    /// colon and an argument. The hunts come after select because press skips a hunt while no
    /// object named wolf is on screen, and only the Main level builds one.
    /// </summary>
    static readonly string[] defaults =
        { "music", "sound", "wait:20", "stealth", "settings", "close", "moregame", "play", "right", "right", "left",
          "select", "hunt:Deer", "hunt:Rabit", "wait:11", "pause", "closead" };

    public static void Main(string[] args)
    {
        // Points HttpClient's default proxy at the local answering listener before any scene is
        // built, so WWW requests that scripts make from their first frame already go through it.
        LoopbackNetwork.connect(true);
        Scenes.start();
        // This runs exactly one frame, so every script's Start has run before the first report.
        wait(0.1f);
        show("start");
        foreach (string command in args.Length > 0 ? args : defaults)
        {
            press(command);
            show(command);
        }
    }

    /// <summary>
    /// GameObject.Find gives null for a name with no live object, so this throws in that case;
    /// press checks the needed object first for that reason.
    /// </summary>
    static T find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    static void press(string command)
    {
        string[] parts = command.Split(':');
        // Maps each button command to the object it acts on. A button that is not on the current
        // screen is then reported instead of failing in find.
        string needs = parts[0] switch
        {
            "music" or "sound" or "settings" or "close" or "play" or "right" or "left" or "back" or "select"
                or "moregame" or "privacy" => "menu",
            "stealth" => "playButton",
            "pause" => "manage",
            "hunt" => "wolf",
            _ => null
        };
        if (needs != null && GameObject.Find(needs) == null)
        {
            Console.WriteLine($"skipped {command}: its object {needs} is not on this screen");
            return;
        }
        switch (parts[0])
        {
            // C# tests these labels in order, so a hidden arrow is caught here before the plain
            // right and left cases below press it.
            case "right" when !find<splashScreen>("menu").right.activeSelf:
            case "left" when !find<splashScreen>("menu").left.activeSelf:
                Console.WriteLine($"skipped {command}: that arrow is hidden"); return;
            case "music": find<splashScreen>("menu").OnMusicPress(); break;
            case "sound": find<splashScreen>("menu").OnSoundPress(); break;
            case "settings": find<splashScreen>("menu").OnSettingPress(); break;
            case "close": find<splashScreen>("menu").onClosePress(); break;
            case "play": find<splashScreen>("menu").OnPlayPress(); break;
            case "right": find<splashScreen>("menu").OnRightClick(); break;
            case "left": find<splashScreen>("menu").OnLeftClick(); break;
            case "back": find<splashScreen>("menu").Backclick(); break;
            case "select": find<splashScreen>("menu").OnWolfSelected(); break;
            case "moregame": find<splashScreen>("menu").OnMoregameClick(); break;
            case "privacy": find<splashScreen>("menu").PrivacyPolicyClick(); break;
            case "rateus": find<GoogleMobileAdsDemoScript>("adMaster").RateUsLink(); break;
            case "moregames": find<GoogleMobileAdsDemoScript>("adMaster").MoreGamesLink(); break;
            case "video": find<GoogleMobileAdsDemoScript>("adMaster").ShowChartBoostVideo(); break;
            case "stealth": find<ButtonAnim>("playButton").clicked(); break;
            case "pause": find<Manager>("manage").onPauseClick(); break;
            case "closead": Chartboost.closeAd(); break;
            // parts.Length is checked first, so parts[1] exists for the later tests. The hunt is
            // skipped for a missing argument, a name not in Scenes.kinds, or a kind with no live
            // tagged object left.
            case "hunt" when parts.Length < 2 || !Scenes.kinds.Contains(parts[1]) || GameObject.FindGameObjectsWithTag(parts[1]).Length == 0:
                Console.WriteLine($"skipped {command}: no such animal is left to hunt"); return;
            case "hunt": Scenes.hunt(parts[1]); break;
            // ElementAtOrDefault gives null when no argument follows, and TryParse rejects that. A
            // wait returns before the half-second settle below, so it steps only the frames asked
            // for.
            case "wait" when float.TryParse(parts.ElementAtOrDefault(1), out float seconds): wait(seconds); return;
            case "wait": Console.WriteLine($"skipped {command}: the wait is not a number"); return;
            default: Console.WriteLine("unknown command " + command); return;
        }
        wait(0.5f);
    }

    /// <summary>Frames of 0.1 s for that much game time, each a little real time for the probe.</summary>
    static void wait(float seconds)
    {
        // The 0.05 margin rounds to whole frames despite float sums of 0.1f. For example, 0.5
        // gives t = 0 to 0.4, which is five steps; 20 gives 200 steps; anything up to 0.05 gives
        // none.
        for (float t = 0; t < seconds - 0.05f; t += 0.1f)
        {
            Engine.Step(0.1f);
            Thread.Sleep(10);
        }
    }

    static string on(GameObject gameObject) => gameObject.activeSelf ? "on" : "off";

    static void show(string step)
    {
        Console.Write($"[{step}] level={Application.loadedLevelName} volume={AudioListener.volume} ");
        if (Application.loadedLevelName == "Menu")
        {
            splashScreen splash = find<splashScreen>("menu");
            BGSound sound = find<BGSound>("soundMaster");
            // Closed when the choice canvas is disabled. Otherwise the shown wolf object decides,
            // and brown is reported when neither white nor black is active.
            string picker = !splash.choice.enabled ? "closed"
                : splash.wolfWhite.activeSelf ? "0 (white)" : splash.wolfBlack.activeSelf ? "1 (black)" : "2 (brown)";
            Console.WriteLine($"icons={splash.music_img.texture.name},{splash.sound_img.texture.name} " +
                $"music={(sound.music.isPlaying ? "playing" : "stopped")} howl={(sound.howl.isPlaying ? "playing" : "stopped")}{(sound.howl.mute ? " muted" : "")} " +
                $"settings={(splash.setting.enabled ? "shown" : "hidden")} picker={picker} arrows={on(splash.left)}/{on(splash.right)} " +
                $"menuWolf={clip("menuWolf")} stealth={find<Animation>("playButton").IsPlaying("StealthAnimation")} " +
                $"playButton={find<RectTransform>("playButton").sizeDelta.x}x{find<RectTransform>("playButton").sizeDelta.y}");
            return;
        }
        Manager manager = find<Manager>("manage");
        string slots = string.Join(" | ", new[] { manager.questTxt1, manager.questTxt2, manager.questTxt3 }
            .Where(t => t.enabled).Select(t => t.text));
        Console.WriteLine($"mainplayer={PlayerPrefs.GetInt("mainplayer")} quest={manager.questTxt0.text} [{slots}] " +
            $"progress={manager.progreeText.text} levelreport={PlayerPrefs.GetInt("levelreport")} " +
            $"cubs={clip("cub0")},{clip("cub1")}");
        // A kind counts as alive while any live object carries its tag. A corpse is found by the
        // name Instantiate gives a dieAnim copy, such as DeerDead(Clone).
        string[] alive = Scenes.kinds.Where(k => GameObject.FindGameObjectsWithTag(k).Length > 0).ToArray();
        Console.WriteLine($"    animals alive: {string.Join(" ", alive)}; corpses: " +
            string.Join(" ", Scenes.kinds.Where(k => GameObject.Find(k + "Dead(Clone)") != null)) +
            (step.StartsWith("hunt:") && Scenes.kinds.Contains(step[5..]) ? $"; health bar {find<UnityEngine.UI.Scrollbar>(step[5..] + "Health").size:F2}" : ""));
    }

    static string clip(string name)
    {
        Animation animation = find<Animation>(name);
        string[] clips = { "wolf_idle", "wolf_idle2", "wolf_howl", "wolf_run", "wolf_walk", "wolf_attack2" };
        // Returns the first listed clip that is playing, or a dash when none is.
        return clips.FirstOrDefault(animation.IsPlaying) ?? "-";
    }
}
