// The start: does the engine's part for the scripts in src/. It builds the scene, runs frames,
// and passes on taps and touches typed on standard input, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Longest frame that Wait runs. A span is cut into frames of this size plus a shorter last
    /// one, so Wait(0.05f) runs frames of 0.02, 0.02 and about 0.01 seconds.
    /// </summary>
    const float FrameStep = 0.02f;
    /// <summary>
    /// Maps a tapped name to the action it runs. Build clears and refills it on every scene load,
    /// because the actions belong to that scene's scripts.
    /// </summary>
    readonly Dictionary<string, Action> clicks = new Dictionary<string, Action>();
    /// <summary>
    /// Every panel and button made through Shown, in build order. Show lists the ones that are
    /// active in the hierarchy.
    /// </summary>
    readonly List<GameObject> screen = new List<GameObject>();
    /// <summary>
    /// Objects that have already had Start. HashSet.Add returns false for an object already in the
    /// set, which is how Frame starts each object only once. The set is never cleared, but a reload
    /// makes new objects, so those start afresh.
    /// </summary>
    readonly HashSet<GameObject> started = new HashSet<GameObject>();
    /// <summary>
    /// Every Build sets these fields again, so a reference saved before a reload still points at
    /// the old scene's object.
    /// </summary>
    public GameObject player;
    public Text score, best, coins;
    public Slider countdown;
    public Material skin;

    /// <summary>
    /// Build must be registered before LoadScene, because LoadScene calls it at once. Frame(0) then
    /// gives the new scene's active objects Start and Update without moving anything, since a zero
    /// step gives a zero deltaTime.
    /// </summary>
    public Game()
    {
        SceneManager.builder = Build;
        SceneManager.LoadScene("main");
        Frame(0);
    }

    public static void Main() => new Game().Run(Console.In);

    /// <summary>
    /// Runs on every LoadScene, whether it comes from this constructor or from a script, so this
    /// one method wires both the first scene and every reload. It clears clicks and screen first
    /// because they still hold the previous scene's objects.
    /// </summary>
    void Build(string sceneName)
    {
        clicks.Clear();
        screen.Clear();
        player = Object("player", new Vector3(0, 0, 0));
        player.tag = "Player";
        player.AddComponent<Collider>();
        var body = player.AddComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, 10);
        var material = player.AddComponent<ZmenaMaterialu>();
        skin = material.playr = new Material();
        // Sets the fields emo0 to emo9 by name. If a field is missing, GetField returns null and
        // SetValue throws, so these names must stay in step with the fields.
        for (int i = 0; i < 10; i++)
            typeof(ZmenaMaterialu).GetField("emo" + i).SetValue(material, new Texture { name = "emo" + i });

        var follow = Object("camera").AddComponent<follover>();
        follow.player = player.transform;
        follow.set = new Vector3(0, 3, -6);
        var scorre = Object("score").AddComponent<scorre>();
        scorre.playr = player.transform;
        score = scorre.text = scorre.gameObject.AddComponent<Text>();
        var bestscore = Object("best").AddComponent<bestscore>();
        best = bestscore.text = bestscore.gameObject.AddComponent<Text>();
        var cointext = Object("coins").AddComponent<cointext>();
        coins = cointext.text = cointext.gameObject.AddComponent<Text>();

        var coin = Object("coin", new Vector3(0, 1, 20));
        coin.AddComponent<coinscript>().coinobjekt = coin;
        coin.AddComponent<rotace01>();

        var respawn = Shown("respawn", false);
        var giveup = Shown("giveup", false);
        var obstacle = Object("obstacle", new Vector3(0, 0.5f, 40)).AddComponent<deth>();
        obstacle.button01 = respawn;
        obstacle.button02 = giveup;
        var segment1 = Object("segment1", new Vector3(0, 0, 0)).AddComponent<scena01>();
        var segment2 = Object("segment2", new Vector3(0, 0, 100)).AddComponent<scena01>();
        // Each segment gets the other as scena, so the two refer to each other, and both share the
        // one obstacle as cube.
        foreach (var (segment, other) in new[] { (segment1, segment2), (segment2, segment1) })
        {
            segment.cube = obstacle.gameObject;
            segment.cube0 = segment.transform;
            segment.positionA = new Vector3(0, 0.5f, 50);
            segment.zmnena = new Vector3(0, 0, 100);
            segment.scena = other.transform;
        }

        var point = Object("respawnpoint", new Vector3(0, 0, 10)).AddComponent<respawnTrigger>();
        point.button01 = respawn;
        point.button02 = giveup;
        point.zmnena = new Vector3(0, 0, 10);
        point.scena = segment1.transform;
        point.playr = player;
        // Vector3 is a struct, so rychlost keeps (0, 0, 10) however the body's velocity changes
        // later.
        point.rychlost = body.velocity;
        point.player = body;
        var timer = respawn.AddComponent<respawnbotton>();
        timer.casovacintset = 5;
        countdown = timer.sliderbar = respawn.AddComponent<Slider>();
        clicks["respawn"] = point.klik;
        clicks["giveup"] = giveup.AddComponent<buttondeath>().klik;

        var play = Shown("play").AddComponent<playscript>();
        play.buton = play.gameObject;
        play.panel = Shown("menu", true);
        play.coinbotton = Shown("freecoins");
        clicks["play"] = play.clik;
        clicks["freecoins"] = play.coinbotton.AddComponent<coinplus>().klik;

        var shopPanel = Shown("shoppanel", false);
        var shop = Shown("shop").AddComponent<shop>();
        shop.objektshop = shopPanel;
        clicks["shop"] = shop.klik;
        var close = Shown("close", true, shopPanel).AddComponent<panel>();
        close.objektshop = shopPanel;
        clicks["close"] = close.klik;
        var locks = shopPanel.AddComponent<lockscript>();
        // For each skin i from 1 to 9, the lockscript fields loc i and cloc i and the method
        // emoloc i are found by name. The lambda captures unlock, which is declared inside the
        // loop body, so each tap keeps its own method; capturing i instead would give every lambda
        // the loop's final value.
        for (int i = 0; i < 10; i++)
        {
            var skinButton = Shown("skin" + i, i == 0, shopPanel).AddComponent<vybertextury>();
            skinButton.skin = i;
            clicks["skin" + i] = skinButton.Toggle;
            // skin0 starts shown and has no lock, so it gets no lock fields and no unlock tap.
            if (i == 0) continue;
            typeof(lockscript).GetField("loc" + i).SetValue(locks, skinButton.gameObject);
            typeof(lockscript).GetField("cloc" + i).SetValue(locks, Shown("unlock" + i, true, shopPanel));
            var unlock = typeof(lockscript).GetMethod("emoloc" + i);
            clicks["unlock" + i] = () => unlock.Invoke(locks, null);
        }
        var store = Object("store").AddComponent<purchace>();
        clicks["coin500"] = store.Buy500coin;
        clicks["coin1000"] = store.Buy1000coin;
        clicks["coin5000"] = store.Buy5000coin;
        clicks["coin10000"] = store.Buy10000coin;
        Shown("coin500", true, shopPanel).AddComponent<iapmaneger>();
        Shown("coin1000", true, shopPanel).AddComponent<iapmaneger02>();
        Shown("coin5000", true, shopPanel).AddComponent<iapmaneger03>();
        Shown("coin10000", true, shopPanel).AddComponent<iapmaneger04>();

        var full = Shown("full", false);
        clicks["full"] = full.AddComponent<aktivacefull>().klik;
        var bonus = Object("bonus", new Vector3(0, 0, 150)).AddComponent<aktovaceVyhody>();
        bonus.buton03 = full;
        bonus.buton04 = giveup;
    }

    static GameObject Object(string name, Vector3 position = default)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = position;
        return gameObject;
    }

    // A button or a panel: what the screen shows.
    GameObject Shown(string name, bool active = true, GameObject parent = null)
    {
        var gameObject = Object(name);
        gameObject.SetActive(active);
        // A child counts as active only while its parent is, so everything under shoppanel stays
        // hidden from Find and Tap until the panel is shown.
        gameObject.transform.parent = parent?.transform;
        screen.Add(gameObject);
        return gameObject;
    }

    /// <summary>
    /// Skips objects that are inactive in the hierarchy and returns the first match in creation
    /// order, or null when there is none.
    /// </summary>
    public static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name && o.activeInHierarchy);

    // One frame: the physics moves each body, then Start (once, on an object's first active frame) and Update.
    public void Frame(float seconds)
    {
        // Time.Advance sets the step, so deltaTime is seconds times timeScale. At velocity (0, 0,
        // 10), a 0.02 s frame moves a body 0.2, and with timeScale 0 it moves it not at all.
        Time.Advance(seconds);
        var scene = SceneManager.objects;
        // The list of active objects is taken once per frame. An object shown or made during this
        // frame waits for the next one, and an object that is inactive now gets Start on its first
        // active frame.
        var running = scene.Where(o => o.activeInHierarchy).ToArray();
        foreach (var o in running)
            foreach (var body in o.GetComponents<Rigidbody>())
                o.transform.position += body.velocity * Time.deltaTime;
        // Start runs for the whole list before any Update. Either loop stops as soon as a message
        // reloads the scene, since the rest of the list belongs to the old scene.
        foreach (var o in running.Where(started.Add))
            if (Send(o, "Start", scene)) return;
        foreach (var o in running)
            if (Send(o, "Update", scene)) return;
    }

    // Sends the message unless the object has left the scene; tells whether the scene was loaded anew.
    static bool Send(GameObject o, string message, List<GameObject> scene)
    {
        // Activity is checked again because an earlier script in the same frame may have hidden
        // the object. LoadScene puts in a new list, so a changed reference means a reload
        // happened.
        if (o.activeInHierarchy) o.SendMessage(message);
        return scene != SceneManager.objects;
    }

    public string Wait(float seconds)
    {
        // Zero or negative seconds run no frame.
        for (float left = seconds; left > 0; left -= FrameStep)
            Frame(Math.Min(FrameStep, left));
        return null;
    }

    public string Tap(string name)
    {
        var button = Find(name);
        // A tap needs both an active object and a registered action; if either is missing, the
        // message is returned instead. Frame(0) then lets Start and Update react without any time
        // passing.
        if (button == null || !clicks.TryGetValue(name, out var click)) return "no button " + name + " on the screen";
        click();
        Frame(0);
        return null;
    }

    public string Touch(string name)
    {
        var target = Find(name);
        if (target == null) return "nothing named " + name + " to touch";
        // The player's first Collider is passed as the argument. Build adds one, and the [0] index
        // would throw without it.
        target.SendMessage("OnTriggerEnter", player.GetComponents<Collider>()[0]);
        Frame(0);
        return null;
    }

    public string Show()
    {
        var visible = screen.Where(o => o.activeInHierarchy).Select(o => o.name);
        // The coins text is appended without a space, so a text of " 1" shows as "coins 1". The
        // countdown appears only while the respawn button can be found, and a null texture gives
        // an empty skin name.
        return "score " + score.text + " | best " + best.text + " | coins" + coins.text
            + " | " + (Time.timeScale == 0 ? "paused" : "running") + " | player " + player.transform.position
            + " | skin " + skin.mainTexture?.name
            + (Find("respawn") != null ? " | countdown " + countdown.value.ToString("0.0", CultureInfo.InvariantCulture) : "")
            + "\n  on screen: " + string.Join(", ", visible);
    }

    public void Run(TextReader input)
    {
        for (string line; (line = input.ReadLine()) != null;)
        {
            // Splits on spaces only and drops empty words, so extra spaces are harmless. A blank
            // line is neither echoed nor answered.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            // A wrong word count, or a number that InvariantCulture cannot read (such as 0,5),
            // falls through to the usage message. Commands that return null print nothing after
            // the echo.
            string said = words[0] switch
            {
                "tap" when words.Length == 2 => Tap(words[1]),
                "touch" when words.Length == 2 => Touch(words[1]),
                "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) => Wait(seconds),
                "show" when words.Length == 1 => Show(),
                _ => "unknown command: " + line.Trim() + " (tap NAME, touch NAME, wait SECONDS, show)",
            };
            if (said != null) Console.WriteLine(said);
        }
    }
}
