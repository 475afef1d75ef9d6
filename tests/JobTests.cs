// One test a job of ../shared/JOBS.md, played through the scene of the start program, with the branches each job rests on.
// The tests share the engine's static state (PlayerPrefs, Time, the running scene), so they stay in this one class and run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Each coin pack's product name, which is also its button name, paired with the coins it
    /// should add.
    /// </summary>
    static readonly (string product, int coins)[] Packs = { ("coin500", 500), ("coin1000", 1000), ("coin5000", 5000), ("coin10000", 10000) };

    /// <summary>
    /// Wipes the saved keys and sets the given ones before new Game builds the scene, so the
    /// scripts' first Start and Update see them.
    /// </summary>
    static Game NewGame(params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        return new Game();
    }

    static bool Shown(string name) => Game.Find(name) != null;
    /// <summary>
    /// The saved coin count; GetInt gives 0 for a missing key.
    /// </summary>
    static int Coins => PlayerPrefs.GetInt("coinkey");

    /// <summary>
    /// Captures whatever is written to the console during the action. The finally block puts the
    /// old writer back even when the action throws, so later tests still print.
    /// </summary>
    static string Output(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Fact]
    public void Play_starts_the_run_from_the_paused_menu()
    {
        var game = NewGame();
        Assert.Equal(0, Time.timeScale);
        game.Tap("play");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("play") || Shown("menu") || Shown("freecoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("respawnboolkey"));
    }

    [Fact]
    public void Running_scores_the_distance_keeps_the_best_and_the_camera_follows()
    {
        var game = NewGame();
        game.Tap("play");
        // Two seconds at speed 10 is 100 frames of 0.2, so z should be 20 give or take float
        // drift, which is why the check uses a range.
        game.Wait(2);
        var player = game.player.transform.position;
        Assert.InRange(player.z, 19.9f, 20.1f);
        Assert.Equal("20", game.score.text);
        Assert.Equal(player.z, PlayerPrefs.GetFloat("bestscore"));
        Assert.Equal("20", game.best.text);
        Assert.Equal(player + new Vector3(0, 3, -6), Game.Find("camera").transform.position);
    }

    [Fact]
    public void A_lower_score_never_replaces_the_best()
    {
        var game = NewGame();
        // Set after NewGame, whose Frame(0) has already run, so the run's Updates meet a best of
        // 1000 against a score near 10.
        PlayerPrefs.SetFloat("bestscore", 1000);
        game.Tap("play");
        game.Wait(1);
        Assert.Equal(1000, PlayerPrefs.GetFloat("bestscore"));
        Assert.Equal("1000", game.best.text);
    }

    [Fact]
    public void Entering_a_segment_moves_it_ahead_and_places_a_new_obstacle()
    {
        var game = NewGame();
        // segment1 starts at z 0. The test expects it at 200, and a copy of the obstacle 50
        // further on at z 250, turned by a whole number of degrees.
        game.Touch("segment1");
        var segment = Game.Find("segment1").transform.position;
        Assert.Equal(200, segment.z);
        var obstacle = Game.Find("obstacle(Clone)");
        Assert.Single(obstacle.GetComponents<deth>());
        var position = obstacle.transform.position;
        Assert.Equal((0.5f, 250f), (position.y, position.z));
        Assert.InRange(position.x, -4.2f, 4.2f);
        var turn = obstacle.transform.rotation.eulerAngles.y;
        Assert.Equal(MathF.Round(turn), turn);
        Assert.InRange(turn, -45, 44);
    }

    [Fact]
    public void A_coin_spins_while_time_runs_and_touching_it_counts_and_hides_it()
    {
        var game = NewGame();
        // While the game is paused the coin should not turn; after one second of running it should
        // stand near 100 degrees.
        game.Wait(1);
        Assert.Equal(0, Game.Find("coin").transform.rotation.eulerAngles.y);
        game.Tap("play");
        game.Wait(1);
        Assert.InRange(Game.Find("coin").transform.rotation.eulerAngles.y, 99.9f, 100.1f);
        game.Touch("coin");
        Assert.Equal(1, Coins);
        Assert.False(Shown("coin"));
        Assert.Equal(" 1", game.coins.text);
    }

    [Fact]
    public void Death_with_a_respawn_left_pauses_and_offers_it()
    {
        var game = NewGame();
        game.Tap("play");
        game.Touch("obstacle");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("respawn") && Shown("giveup"));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("respawn"), PlayerPrefs.GetInt("respawn02")));
    }

    [Fact]
    public void Respawn_takes_100_coins_puts_the_player_back_once_and_a_second_death_loads_anew()
    {
        // With 150 coins, one respawn costs 100 and leaves 50. Touching segment1 should move it to
        // z 200, and per the assert below, the respawn point to 210.
        var game = NewGame(("coinkey", 150));
        game.Tap("play");
        game.Touch("segment1");
        game.Touch("respawnpoint");
        Assert.Equal(210, Game.Find("respawnpoint").transform.position.z);
        game.Touch("obstacle");
        var body = game.player.GetComponents<Rigidbody>()[0];
        // Zeroed so that the assert below shows the respawn restoring the saved velocity of (0, 0,
        // 10).
        body.velocity = default;
        game.Tap("respawn");
        Assert.Equal(50, Coins);
        Assert.Equal(new Vector3(0, 0, 190), game.player.transform.position);
        Assert.Equal(new Vector3(0, 0, 10), body.velocity);
        Assert.False(Shown("respawn") || Shown("giveup"));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("respawn"), PlayerPrefs.GetInt("respawnboolkey")));
        Assert.Equal(1, Time.timeScale);
        var player = game.player;
        // The respawn is already spent, so this second death should reload, giving a new player
        // and showing the play button.
        game.Touch("obstacle");
        Assert.NotSame(player, game.player);
        Assert.True(Shown("play"));
    }

    [Fact]
    public void Respawn_with_fewer_than_100_coins_changes_nothing()
    {
        // One coin short of the 100 that a respawn costs.
        var game = NewGame(("coinkey", 99));
        game.Tap("play");
        game.Touch("obstacle");
        game.Tap("respawn");
        Assert.Equal(99, Coins);
        Assert.True(Shown("respawn"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("respawnboolkey"));
    }

    [Fact]
    public void The_countdown_runs_on_unscaled_time_and_loads_the_scene_anew_when_it_ends()
    {
        var game = NewGame();
        game.Tap("play");
        game.Touch("obstacle");
        // The countdown starts at 5 and must run while timeScale is 0, so after 2 seconds about 3
        // are left; 3.1 more seconds pass its end.
        game.Wait(2);
        Assert.InRange(game.countdown.value, 2.9f, 3.1f);
        var player = game.player;
        game.Wait(3.1f);
        Assert.NotSame(player, game.player);
        Assert.Equal(0, PlayerPrefs.GetInt("respawn"));
    }

    [Fact]
    public void Giving_up_loads_the_scene_anew()
    {
        var game = NewGame();
        game.Tap("play");
        game.Touch("obstacle");
        var player = game.player;
        game.Tap("giveup");
        Assert.NotSame(player, game.player);
        Assert.Equal(1, PlayerPrefs.GetInt("respawn"));
    }

    [Fact]
    public void The_shop_pauses_and_close_hides_it()
    {
        var game = NewGame();
        game.Tap("play");
        game.Tap("shop");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("shoppanel"));
        game.Tap("close");
        Assert.False(Shown("shoppanel"));
    }

    [Fact]
    public void Each_unlock_takes_its_price_only_when_affordable_and_shows_again_after_a_new_scene()
    {
        int[] prices = { 5, 100, 200, 500, 500, 500, 1000, 1000, 2000 };
        var game = NewGame();
        game.Tap("shop");
        // Each price is tried one coin short, which must be refused, and then exact, which must
        // leave 0 coins.
        for (int n = 1; n <= 9; n++)
        {
            PlayerPrefs.SetInt("coinkey", prices[n - 1] - 1);
            game.Tap("unlock" + n);
            Assert.Equal(prices[n - 1] - 1, Coins);
            Assert.False(Shown("skin" + n));
            PlayerPrefs.SetInt("coinkey", prices[n - 1]);
            game.Tap("unlock" + n);
            Assert.Equal(0, Coins);
            Assert.True(Shown("skin" + n) && !Shown("unlock" + n));
            Assert.Equal(1, PlayerPrefs.GetInt("emoun__lock" + n));
        }
        // A new Game reloads without wiping PlayerPrefs, so the unlocks saved above must still
        // show.
        game = new Game();
        game.Tap("shop");
        Assert.True(Shown("skin9") && !Shown("unlock9"));
    }

    [Fact]
    public void A_chosen_skin_dresses_the_player_and_an_unknown_one_leaves_it()
    {
        var game = NewGame(("emoun__lock3", 1));
        Assert.Equal("emo0", game.skin.mainTexture.name);
        game.Tap("shop");
        game.Tap("skin3");
        Assert.Equal(3, PlayerPrefs.GetInt("emoskin"));
        Assert.Equal("emo3", game.skin.mainTexture.name);
        // 10 is past the last texture, emo9, so the skin should stay as it was.
        PlayerPrefs.SetInt("emoskin", 10);
        game.Wait(0.1f);
        Assert.Equal("emo3", game.skin.mainTexture.name);
    }

    [Fact]
    public void Free_coins_add_500()
    {
        // 7 plus 500 gives the expected 507.
        NewGame(("coinkey", 7)).Tap("freecoins");
        Assert.Equal(507, Coins);
    }

    [Fact]
    public void A_coin_pack_answered_unpaid_adds_nothing_and_a_paid_one_adds_its_coins()
    {
        var game = NewGame();
        game.Tap("shop");
        // The store answers unpaid by default, and the test expects the printed output to name
        // OnPurchaseFailed.
        Assert.Contains("OnPurchaseFailed", Output(() => game.Tap("coin500")));
        Assert.Equal(0, Coins);
        // paid is static, so the finally block resets it to keep the other tests on unpaid
        // answers.
        UnityPurchasing.paid = true;
        try
        {
            foreach (var (product, coins) in Packs)
            {
                // Reset to 0 before each pack, so the count equals that pack's coins.
                PlayerPrefs.SetInt("coinkey", 0);
                game.Tap(product);
                Assert.Equal(coins, Coins);
            }
        }
        finally { UnityPurchasing.paid = false; }
        var store = Game.Find("store").GetComponents<purchace>()[0];
        var unknown = new PurchaseEventArgs(new Product("coin1"));
        Assert.Contains("Unrecognized product: 'coin1'", Output(() => store.ProcessPurchase(unknown)));
        // 10000 is left over from the last pack, so an unknown product must add nothing to it.
        Assert.Equal(10000, Coins);
    }

    [Fact]
    public void Each_iapmaneger_credits_its_own_product_only()
    {
        var game = NewGame();
        game.Tap("shop");
        // Every button is sent every product; only its own product should add coins.
        foreach (var (button, coins) in Packs)
            foreach (var (product, _) in Packs)
            {
                int before = Coins;
                Game.Find(button).SendMessage("OnPurchaseCompleted", new Product(product));
                Assert.Equal(before + (button == product ? coins : 0), Coins);
            }
    }

    [Fact]
    public void The_full_version_button_asks_to_open_the_store_page()
    {
        var game = NewGame();
        // The full button starts hidden; touching bonus should show it.
        game.Touch("bonus");
        Assert.StartsWith("OpenURL: https://", Output(() => game.Tap("full")));
    }

    [Fact]
    public void The_bonus_stop_pauses_and_shows_its_two_buttons()
    {
        var game = NewGame();
        game.Tap("play");
        game.Touch("bonus");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("full") && Shown("giveup"));
    }

    [Fact]
    public void posice_puts_cube1_360_ahead_of_cube_at_a_whole_x()
    {
        NewGame();
        // The fields are static and set here by hand. segment2 is at z 100, so cube1 should land
        // at 460.
        zmenaPosiceARotace.cube = Game.Find("segment2").transform;
        zmenaPosiceARotace.cube1 = Game.Find("obstacle");
        zmenaPosiceARotace.posice();
        var position = zmenaPosiceARotace.cube1.transform.position;
        Assert.Equal((0f, 460f), (position.y, position.z));
        Assert.Equal(MathF.Round(position.x), position.x);
        Assert.InRange(position.x, -4, 3);
    }
}
