// The engine's part, played by a short program: it builds the two scenes with every script of src/ in place,
// starts at the menu, then runs one command a line (see README) until its input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Program holds no state of its own: the world lives in Engine, and Engine.Start clears it, so Run
/// can be called again in one process, as the tests do.
/// </summary>
public static class Program
{
    /// <summary>
    /// Run takes any TextReader, so a caller can feed commands from a string instead of standard
    /// input.
    /// </summary>
    public static void Main() => Run(Console.In);

    public static void Run(TextReader input)
    {
        // Scenes get their index from their order: "Main Menu" is 0 and "Game" is 1, which
        // LoadLevel(1) on Play reaches. Start builds scene 0 and runs one frame before any command
        // is read.
        Engine.Start(("Main Menu", Menu), ("Game", Game));
        string line;
        while (!Application.quitting && (line = input.ReadLine()) != null) Command(line);
        // Prefs reach the file only here, once the loop ends by quit or by end of input.
        PlayerPrefs.Save();
    }

    public static void Command(string line)
    {
        // RemoveEmptyEntries drops the empty words that runs of spaces would make. A blank line
        // gives an empty array, whose FirstOrDefault is null and matches case null.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: return;
                case "wait":
                    // Seconds become frames by rounding seconds / 0.02. For example, "wait 2.5"
                    // runs 125 frames and "wait 0.1" runs 5. Zero or a negative time runs none.
                    for (int frames = (int)Math.Round(Number(words[1]) / Engine.frameTime); frames > 0; frames--) Engine.Frame();
                    return;
                case "touch":
                    // One frame with one touch. Enum.Parse is case-sensitive, so a phase must be
                    // written like "Began"; anything else is an ArgumentException caught below.
                    Engine.Frame(null, new Touch { phase = Enum.Parse<TouchPhase>(words[1]), position = new Vector2(Number(words[2]), Number(words[3])) });
                    return;
                case "tap":
                    // An object without a GUIElement gives null here and a NullReferenceException,
                    // which is caught below. A tap costs two frames, Began then Ended at the
                    // element's centre, which its own HitTest accepts.
                    Vector2 center = Named(words[1]).GetComponent<GUIElement>().center;
                    Engine.Frame(null, new Touch { phase = TouchPhase.Began, position = center });
                    Engine.Frame(null, new Touch { phase = TouchPhase.Ended, position = center });
                    return;
                case "click":
                    GameObject clicked = Named(words[1]);
                    Button button = clicked.GetComponent<Button>();
                    // The action runs in the frame's event slot, after Start calls and before
                    // Update. A Button's listeners win, and only an object without a Button gets
                    // OnMouseDown, sent to each of its components.
                    Engine.Frame(() => { if (button != null) button.onClick.Invoke(); else clicked.SendMessage("OnMouseDown"); });
                    return;
                case "enter":
                    GameObject entering = Named(words[1]), other = Named(words[2]);
                    // The active check happens inside the frame, so entering a key that is
                    // inactive then does nothing. The other object's Collider is passed, or null
                    // if it has none.
                    Engine.Frame(() => { if (other.activeInHierarchy) entering.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); });
                    return;
                case "move":
                    // Moves and tilts change the transform outside any frame. Scripts see them in
                    // the next frame a command runs.
                    Named(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    return;
                case "tilt":
                    // Only x is set, and y and z become 0. Reading back gives 0..360, so "tilt
                    // Player -20" reads as 340.
                    Named(words[1]).transform.eulerAngles = new Vector3(Number(words[2]), 0, 0);
                    return;
                case "show":
                    // show prints the current state without running a frame.
                    Show();
                    return;
            }
            // Reached only when no case returned, that is, for an unknown first word.
            Console.WriteLine("unknown command: " + line);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is NullReferenceException)
        {
            // The listed types cover a bad number, an unknown name or phase, missing words and a
            // missing component. Any other exception escapes Command and ends Run.
            Console.WriteLine("cannot do \"" + line + "\": " + e.Message);
        }
    }

    /// <summary>
    /// The invariant culture makes "2.5" parse with a dot whatever the machine's culture is.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Unlike GameObject.Find, this also finds inactive objects, so commands can reach TryAgain or
    /// x while their parent is hidden. With duplicate names, the earliest-made object wins.
    /// </summary>
    static GameObject Named(string name) =>
        Engine.objects.Find(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

    static void Show()
    {
        // Only objects active in the hierarchy are listed, in the order they were made, so a
        // hidden panel's children vanish with it.
        foreach (GameObject obj in Engine.objects.Where(o => o.activeInHierarchy))
        {
            string text = obj.GetComponent<GUIText>()?.text;
            CNTouchpad pad = obj.GetComponent<CNTouchpad>();
            // The format is the name, then the quoted text of a GUIText, then the pad's axis, for
            // example: Time "time : 2".
            Console.WriteLine(obj.name + (text == null ? "" : " \"" + text + "\"")
                + (pad == null ? "" : " axis " + pad.CurrentAxisValues.x + " " + pad.CurrentAxisValues.y));
        }
        // values is a SortedDictionary, so keys print in alphabetical order.
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        // An object made inactive gets no Start or Update until it and all its parents are active,
        // because Engine checks activeInHierarchy each frame.
        var obj = new GameObject(name) { active = active };
        // A null parent leaves the object at the root, where activeInHierarchy is just its own
        // active flag.
        obj.transform.parent = parent?.transform;
        return obj;
    }

    static T Place<T>(GameObject obj, float x, float y) where T : GUIElement, new()
    {
        T element = obj.AddComponent<T>();
        element.center = new Vector2(x, y);
        // Every element is 100 by 40 px around its centre. The one at (700, 60) accepts touches
        // with x from 650 to 750 and y from 40 to 80.
        element.size = new Vector2(100, 40);
        return element;
    }

    /// <summary>
    /// A Button added here makes the click command invoke these listeners instead of sending
    /// OnMouseDown.
    /// </summary>
    static void OnClick(GameObject obj, Action call) => obj.AddComponent<Button>().onClick.AddListener(call);

    // "Main Menu", on a screen of 800 x 480 pixels.
    static void Menu()
    {
        GameObject analytics = Make("GAv4");
        analytics.AddComponent<GoogleAnalyticsV4>();
        analytics.AddComponent<StatikAnalytics>();

        GameObject adsObject = Make("OBRETOAds");
        adsObject.AddComponent<OBRETOAdsStatic>();
        OBRETOAds ads = adsObject.AddComponent<OBRETOAds>();
        ads.AdmobTamKey = "ca-app-pub-0000000000000000/0000000000";
        ads.UnityGameId = "0000000";
        ads.GameName = "Game";
        ads.BaslangicReklam = true;

        // The panel starts inactive, so x, Close and Store, made under it, are hidden with it and
        // get no Start until it shows.
        GameObject panel = Make("Promotion", active: false);
        GameObject x = Make("x", panel);
        reklamkapa closer = x.AddComponent<reklamkapa>();
        closer.buton = Place<GUITexture>(x, 700, 420);
        closer.kendi = x;
        closer.reklam = panel;
        reklam promotion = Make("reklam").AddComponent<reklam>();
        promotion.reklamobj = panel;
        promotion.carpi = x;
        // Close and Store are Buttons on the panel whose listeners are promotion's kapa and
        // reklamac.
        OnClick(Make("Close", panel), promotion.kapa);
        OnClick(Make("Store", panel), promotion.reklamac);

        GameObject desert = Make("Desert");
        // The three link textures sit on one row at y 60, at x 100, 250 and 400, so a touch at
        // those points lands on one of them.
        desert.AddComponent<reklamdesert>().buton = Place<GUITexture>(desert, 100, 60);
        GameObject facebook = Make("Facebook");
        facebook.AddComponent<facebooksayfamiz>().buton = Place<GUITexture>(facebook, 250, 60);
        GameObject website = Make("Website");
        website.AddComponent<websitemiz>().buton = Place<GUITexture>(website, 400, 60);
        GameObject site = Make("Site");
        siteac opener = site.AddComponent<siteac>();
        OnClick(site, () => opener.reklamac("http://www.examplestudio.example/games"));

        // Play only requests scene 1. The menu's objects give way at the end of that frame, except
        // DontDestroyOnLoad ones.
        OnClick(Make("Play"), () => Application.LoadLevel(1));
    }

    // The game scene: the player, the chaser 10 units away, four keys, the texts, the finish menu and the controls.
    static void Game()
    {
        // FinishMenu starts hidden, with TryAgain at (300, 240) and Quit at (500, 240) under it.
        GameObject finishMenu = Make("FinishMenu", active: false);
        GameObject again = Make("TryAgain", finishMenu);
        again.AddComponent<tryagain>().buton = Place<GUIText>(again, 300, 240);
        GameObject leave = Make("Quit", finishMenu);
        leave.AddComponent<quit>().buton = Place<GUIText>(leave, 500, 240);

        GameObject chaser = Make("Chaser");
        // The player stays at the origin, so the chaser starts 10 units away. The chaser has no
        // components, and key reads it only through target.
        chaser.transform.position = new Vector3(10, 0, 0);
        GameObject player = Make("Player");
        key round = player.AddComponent<key>();
        round.bittimenu = finishMenu;
        round.target = chaser.transform;
        // The clip's name is what PlayOneShot prints: "AudioSource plays scream".
        round.screaminground = new AudioClip { name = "scream" };
        player.AddComponent<playerrott>();
        player.AddComponent<playerrotate>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Collider>();

        GameObject keys = Make("Keys");
        randomkey chooser = keys.AddComponent<randomkey>();
        // The keys are made as key1 to key4 under Keys. Each gets the tag "anahtar" and a
        // Collider, which the enter command passes to the entering object.
        GameObject[] four = Enumerable.Range(1, 4).Select(i => Make("key" + i, keys)).ToArray();
        foreach (GameObject k in four)
        {
            k.tag = "anahtar";
            k.AddComponent<Collider>();
        }
        (chooser.key1, chooser.key2, chooser.key3, chooser.key4) = (four[0], four[1], four[2], four[3]);

        GameObject time = Make("Time");
        // The two texts sit at (100, 450) and (300, 450). show prints their current text.
        Place<GUIText>(time, 100, 450);
        time.AddComponent<skortext>();
        GameObject best = Make("BestTime");
        Place<GUIText>(best, 300, 450);
        best.AddComponent<highscoretext>();

        GameObject skillButton = Make("Skill");
        skill slow = skillButton.AddComponent<skill>();
        // The texture sits at (700, 60), where the tests touch it.
        slow.buton = Place<GUITexture>(skillButton, 700, 60);
        slow.kendi = skillButton;

        Make("Touchpad").AddComponent<CNThrowableTouchpad>();
        Make("durdur").AddComponent<durdur>();
    }
}
