/*
 * Runs the title screen. Start restores the music and sound toggles from stored preferences and
 * shows the settings panel on request. A wolf picker then stores the choice as mainplayer before
 * loading the Main scene. OnPlayPress and Backclick swap between the splash and choice canvases.
 * The arrow handlers move the picker index between 0 and 2, hiding the left arrow at 0 and the
 * right arrow at 2. Music and sound each toggle between 0 and 1, update their icon, call into the
 * soundMaster object and save the new value.
 */
using UnityEngine;
using UnityEngine.UI;

public class splashScreen : MonoBehaviour
{

    public Canvas setting;
    public Texture music_on;
    public Texture music_off;
    public Texture sound_on;
    public Texture sound_off;
    public RawImage music_img;
    public RawImage sound_img;
    public GameObject wolfBlack;
    public GameObject wolfBrown;
    public GameObject wolfWhite;
    public GameObject wolfwhiteShow;
    public GameObject rhino;
    public GameObject rabit;
    public GameObject werewolf;
    public RawImage lockBlack;
    public RawImage lockBrown;
    public Canvas splash;
    public Canvas choice;
    public GameObject left;
    public GameObject right;
    int wolf;
    int music;
    int sound;
    // Use this for initialization
    void Start()
    {
        lockBlack.enabled = false;
        lockBrown.enabled = false;
        setting.enabled = false;
        left.SetActive(false);
        right.SetActive(false);
        wolfBlack.SetActive(false);
        wolfBrown.SetActive(false);
        choice.enabled = false;
        music = 0;
        sound = 0;
        // GetInt returns 0 for a missing key, so on first launch both music and sound start off.
        music = PlayerPrefs.GetInt("musicvalue");
        sound = PlayerPrefs.GetInt("soundvalue");
        if (music == 1)
        {
            music_img.texture = music_on;
            GameObject managementObject = GameObject.Find("soundMaster");
            BGSound bg = managementObject.GetComponent<BGSound>();
            bg.bgPlay();
        }
        else
        {
            music_img.texture = music_off;
            GameObject managementObject = GameObject.Find("soundMaster");
            BGSound bg = managementObject.GetComponent<BGSound>();
            bg.bgStop();
        }
        if (sound == 1)
        {
            sound_img.texture = sound_on;
        }
        else
        {
            sound_img.texture = sound_off;
        }
        GameObject adMaster = GameObject.Find("adMaster");
        GoogleMobileAdsDemoScript ad = adMaster.GetComponent<GoogleMobileAdsDemoScript>();
        ad.showB();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPlayPress()
    {

        // Opens the picker on index 0, which shows the white wolf. It hides the splash animals and
        // shows only the right arrow.
        wolfWhite.SetActive(true);
        choice.enabled = true;
        left.SetActive(false);
        right.SetActive(true);
        splash.enabled = false;
        rhino.SetActive(false);
        rabit.SetActive(false);
        werewolf.SetActive(false);
        wolfBlack.SetActive(false);
        wolfwhiteShow.SetActive(false);
        wolfBrown.SetActive(false);
        GetComponent<Animation>().Play("brownChoose");
        wolf = 0;

    }
    public void OnSettingPress()
    {
        setting.enabled = true;

    }
    public void OnMusicPress()
    {
        // Increment-and-wrap flips 0 to 1 and 1 to 0. Only one of the two following ifs can match,
        // since music changes only before them.
        music++;
        if (music > 1)
        {
            music = 0;
        }
        if (music == 1)
        {
            GameObject managementObject = GameObject.Find("soundMaster");
            BGSound bg = managementObject.GetComponent<BGSound>();
            bg.bgPlay();
            music_img.texture = music_on;
            PlayerPrefs.SetInt("musicvalue", 1);
        }
        if (music == 0)
        {
            GameObject managementObject = GameObject.Find("soundMaster");
            BGSound bg = managementObject.GetComponent<BGSound>();
            bg.bgStop();
            music_img.texture = music_off;
            PlayerPrefs.SetInt("musicvalue", 0);
        }
    }
    public void OnSoundPress()
    {
        // Flips sound between 0 and 1 in the same way, then applies and saves the new value.
        sound++;
        if (sound > 1)
        {
            sound = 0;
        }
        if (sound == 1)
        {
            GameObject managementObject = GameObject.Find("soundMaster");
            BGSound bg = managementObject.GetComponent<BGSound>();
            bg.soundPlay();
            sound_img.texture = sound_on;
            PlayerPrefs.SetInt("soundvalue", 1);
        }
        if (sound == 0)
        {
            GameObject managementObject = GameObject.Find("soundMaster");
            BGSound bg = managementObject.GetComponent<BGSound>();
            bg.soundStop();
            sound_img.texture = sound_off;
            PlayerPrefs.SetInt("soundvalue", 0);
        }
    }
    public void onClosePress()
    {
        setting.enabled = false;
    }
    public void OnWolfSelected()
    {
        GameObject managementObject = GameObject.Find("adMaster");
        GoogleMobileAdsDemoScript gm = managementObject.GetComponent<GoogleMobileAdsDemoScript>();
        gm.showI();
        // Picker index and stored id run in opposite order: 0 (white) stores 2, 1 (black) stores
        // 1, and anything else stores 0. The chase scripts then map 2 to wh, 1 to bl and 0 to br.
        if (wolf == 0)
        {
            PlayerPrefs.SetInt("mainplayer", 2);
            Application.LoadLevel("Main");
        }
        else if (wolf == 1)
        {
            PlayerPrefs.SetInt("mainplayer", 1);
            Application.LoadLevel("Main");
        }
        else
        {
            PlayerPrefs.SetInt("mainplayer", 0);
            Application.LoadLevel("Main");
        }
    }
    public void OnLeftClick()
    {
        // Stepping left from 2 gives 1, showing black with both arrows. From 1 it gives 0, showing
        // white with the left arrow hidden.
        wolf--;
        if (wolf == 1)
        {
            GetComponent<Animation>().Play("whiteChooseRev");
            left.SetActive(true);
            right.SetActive(true);
            wolfWhite.SetActive(false);
            wolfBrown.SetActive(false);
            wolfBlack.SetActive(true);
        }

        else if (wolf == 0)
        {
            GetComponent<Animation>().Play("blackChooseRev");
            left.SetActive(false);
            wolfWhite.SetActive(true);
            wolfBrown.SetActive(false);
            wolfBlack.SetActive(false);
        }
        else
        {
            // Any other result shows the brown wolf and plays no animation.
            wolfWhite.SetActive(false);
            wolfBrown.SetActive(true);
            wolfBlack.SetActive(false);
        }

    }
    public void OnRightClick()
    {
        // Stepping right from 0 gives 1, showing black with both arrows. From 1 it gives 2,
        // showing brown with the right arrow hidden.
        wolf++;
        if (wolf == 1)
        {
            GetComponent<Animation>().Play("blackChoose");
            left.SetActive(true);
            right.SetActive(true);
            wolfWhite.SetActive(false);
            wolfBrown.SetActive(false);
            wolfBlack.SetActive(true);

        }

        else if (wolf == 2)
        {
            GetComponent<Animation>().Play("whiteChoose");
            right.SetActive(false);
            wolfWhite.SetActive(false);
            wolfBrown.SetActive(true);
            wolfBlack.SetActive(false);
        }
        else
        {
            // Any other result shows the white wolf and plays no animation.
            wolfWhite.SetActive(true);
            wolfBrown.SetActive(false);
            wolfBlack.SetActive(false);
        }
    }
    public void OnMoregameClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=sample+studio");
    }
    public void OnRestoreClick()
    {

    }
    public void Backclick()
    {
        // Returns to the splash screen and restores its animals. It resets the picker to index 0
        // and reverses the animation that OnPlayPress played.
        choice.enabled = false;
        right.SetActive(true);
        splash.enabled = true;
        rhino.SetActive(true);
        rabit.SetActive(true);
        werewolf.SetActive(true);
        wolfBlack.SetActive(false);
        wolfwhiteShow.SetActive(true);
        wolfBrown.SetActive(false);
        wolfWhite.SetActive(true);
        GetComponent<Animation>().Play("brownChooseRev");
        wolf = 0;
    }
    public void PrivacyPolicyClick()
    {
        Application.OpenURL("http://studio-site.example/Sample_Studio_Privacy_policy.php");
    }
}
