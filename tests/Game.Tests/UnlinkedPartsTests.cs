/*
 * Starts the game once in this process with its data folder in a fresh temporary directory. It
 * steps the engine loop one frame at a time until the main panel opens, then works through panels
 * and parts in a fixed order: shop, tip, bonus words, world and level lists, the gaming panel's
 * pooled items, the gaming scene loader, and the stage advance in Prefs. Helpers find nodes by
 * transform path under a panel, read their text and visibility, and tap them. The steps share one
 * running game, so each relies on the state the earlier ones left. Console.Error is swapped for a
 * StringWriter so the game's log can be read, and the finally block restores it and deletes the
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using DG.Tweening;
using FenvaNix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state and is built to start once a process: this is the only test in the
// test process that starts the game. Its collection runs alone, after the parallel ones, since it
// also takes over Console.Error to read the game's log.
[CollectionDefinition("Game started in process", DisableParallelization = true)]
public class GameInProcess { }

[Collection("Game started in process")]
public class UnlinkedPartsTests
{
    /// <summary>
    /// Fixed step of 1/60 s used for every engine step, so a second of game time is about 60 steps.
    /// </summary>
    const float Frame = 1f / 60f;
    /// <summary>
    /// Looked up through WEntry.instance on each use, so it only works once the startup loop has
    /// created the entry.
    /// </summary>
    static WUIManager UI { get { return WEntry.instance.GetManager<WUIManager>(); } }

    static void Run(float seconds)
    {
        // Adds up whole frames until the total reaches the given time. Float rounding can add one
        // extra step, so Run(1) takes about 60 or 61 steps.
        for (float t = 0; t < seconds; t += Frame)
            EngineLoop.Step(Frame);
    }

    /// <summary>
    /// Transform.Find takes a slash-separated path relative to the panel and returns null when
    /// nothing matches. The helpers below then throw, which fails the test.
    /// </summary>
    static Transform Node(WPanel panel, string path) { return panel.transform.Find(path); }
    static string Text(WPanel panel, string path) { return Node(panel, path).GetComponent<Text>().text; }
    /// <summary>
    /// activeInHierarchy is false when any ancestor is inactive, so a node under a hidden parent
    /// counts as not shown.
    /// </summary>
    static bool Shown(WPanel panel, string path) { return Node(panel, path).gameObject.activeInHierarchy; }

    static void Tap(WPanel panel, string path)
    {
        EngineLoop.Click(Node(panel, path).gameObject);
        // One step after the click lets frame-driven results of the handler land before the next
        // assertion.
        EngineLoop.Step(Frame);
    }

    [Fact]
    public void EachUnlinkedPartOpensAndShowsWhatItsCodeSets()
    {
        // The real stream is kept so the finally block can put it back.
        TextWriter console = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        // The "N" GUID format gives 32 hex digits with no dashes, so each run gets its own empty
        // data folder.
        string data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"))).FullName;
        try
        {
            // Set before GameEntry exists, so the game reads and writes saves under the temporary
            // folder.
            EngineLoop.DataPath = data;
            new GameObject("GameEntry").AddComponent<GameEntry>();
            // Waits at most 600 frames, about 10 s, for the entry and a first panel.
            // Short-circuiting means UI is only read once the instance is not null.
            for (int i = 0; i < 600 && (WEntry.instance == null || UI.openedPanels.Count == 0); i++)
                EngineLoop.Step(Frame);
            Run(1);
            Assert.IsType<MainPanel>(UI.openedPanels.Last());

            // Shop: packs from the product sheet, remove ads, the video slot, the hidden like slot.
            UI.OpenPanel<ShopPanel>();
            ShopPanel shop = UI.GetPanel<ShopPanel>();
            // Every shop and tip path below starts under this child.
            const string ui = "GameObject_UI/";
            Assert.Equal("Shop", Text(shop, ui + "Text_title"));
            Assert.Equal(Prefs.coinNum.ToString(), Text(shop, ui + "Text_coins_box_num"));
            string[] coins = { "100", "300", "700", "1500", "4000" };
            string[] prices = { "USD 0.99", "USD 1.99", "USD 3.99", "USD 7.99", "USD 19.99" };
            // Items are numbered 1 to 5, so the expected arrays are read at i - 1.
            for (int i = 1; i <= 5; i++)
            {
                string item = ui + "GameObject_item_" + i + "/";
                Assert.Equal(coins[i - 1], Text(shop, item + "Text_price"));
                Assert.Equal(prices[i - 1], Text(shop, item + "Button_pay/Text"));
                // The old price and its red line show from item 2 on.
                Assert.Equal(i > 1, Shown(shop, item + "Text_price_old"));
                Assert.Equal(i > 1, Shown(shop, item + "Image_red_line"));
                Assert.Equal(i == 3 || i == 5, Shown(shop, item + "Image_recommend"));
            }
            Assert.Equal("550", Text(shop, ui + "GameObject_item_3/Text_price_old"));
            Assert.Equal("Remove ads", Text(shop, ui + "GameObject_item_6/Text_price"));
            Assert.Equal("USD 2.99", Text(shop, ui + "GameObject_item_6/Button_pay/Text"));
            Assert.Equal("btn_shop_green_box", Node(shop, ui + "GameObject_item_6/Button_pay").GetComponent<Button>().image.sprite.name);
            Assert.Equal("Free coins", Text(shop, ui + "GameObject_item_7/Text_price"));
            Assert.Equal("+25", Text(shop, ui + "GameObject_item_7/Button_pay/Text"));
            // Item 8 stays hidden.
            Assert.False(Shown(shop, ui + "GameObject_item_8"));

            // A pay click is reported (MagicSdk's event class is never bound, so only its log shows it)
            // and buys nothing.
            int coinsBefore = Prefs.coinNum;
            Tap(shop, ui + "GameObject_item_2/Button_pay");
            // Only the log line shows that the click was reported.
            Assert.Contains("onEvent : purchase_click_2", log.ToString());
            Assert.Equal(coinsBefore, Prefs.coinNum);

            Prefs.needShowAds = false;
            // The panel is closed and reopened so it reads needShowAds again. The same panel
            // object is reused, so the shop reference still holds.
            UI.ClosePanel<ShopPanel>();
            UI.OpenPanel<ShopPanel>();
            Assert.Equal("btn_shop_gray_box", Node(shop, ui + "GameObject_item_6/Button_pay").GetComponent<Button>().image.sprite.name);

            // No video: the video slot opens the tip with text 10047 and hides the sparkles.
            Run(1.1f);
            Tap(shop, ui + "GameObject_item_7/Button_pay");
            TipPanel tip = UI.GetPanel<TipPanel>();
            Assert.Same(tip, UI.openedPanels.Last());
            Assert.Equal(WTools.GetLanguageText(10047), Text(tip, ui + "Text_title"));
            Assert.Equal("OK", Text(tip, ui + "Button_OK/Text"));
            // The item 1 sparkle is hidden while the tip is open and shows again after OK.
            Assert.False(Shown(shop, ui + "GameObject_item_1/Image_shop_coin/jinbishanguang_Shao"));
            Tap(tip, ui + "Button_OK");
            Assert.DoesNotContain(tip, UI.openedPanels);
            Assert.True(Shown(shop, ui + "GameObject_item_1/Image_shop_coin/jinbishanguang_Shao"));
            Tap(shop, ui + "Button_Close");
            Assert.DoesNotContain(shop, UI.openedPanels);

            // Bonus words: one item a found bonus word, gone on close.
            PlayScene play = (PlayScene)WEntry.instance.GetManager<WSceneManager>().currentScene;
            // Added before the panel opens so the panel builds its list from it.
            play.condidate_thesaurus_list.Add("ACTS");
            UI.OpenPanel<BonusWordsPanel>();
            BonusWordsPanel bonus = UI.GetPanel<BonusWordsPanel>();
            Transform content = Node(bonus, ui + "Image_bonous_content/Viewport/Content");
            Assert.Equal(new[] { "ACTS" }, content.GetComponentsInChildren<Text>().Select(t => t.text));
            // The OK button's label text is checked under its own node name.
            Assert.Equal("OK", Text(bonus, ui + "Button_OK/text_bonous_count"));
            UI.ClosePanel<BonusWordsPanel>();
            // Closing the panel removes the word items it built.
            Assert.Empty(content.GetComponentsInChildren<Text>());

            // Worlds: one row a chapter; a row stores its chapter and opens the level list.
            UI.OpenPanel<SelectWorldPanel>();
            SelectWorldPanel worlds = UI.GetPanel<SelectWorldPanel>();
            Transform rows = Node(worlds, "ScrollView_World/Viewport/Content");
            // Each row shows a chapter name followed by its id. Clicking row index 2 should store
            // 30003.
            Assert.Equal(new[] { "Morning30001", "Noon30002", "Evening30003", "Night30004" },
                rows.GetComponentsInChildren<Text>().Select(t => t.text));
            EngineLoop.Click(rows.GetChild(2).Find("Button_selected").gameObject);
            Run(0.5f);
            Assert.Equal(30003, Prefs.currentMidLv);
            Assert.IsType<SelectLevelPanel>(UI.openedPanels.Last());
            Assert.DoesNotContain(worlds, UI.openedPanels);
            // Closing the level list stops its rows' tweens alone.
            Transform other = new GameObject("other").transform;
            // An unrelated 0.5 s tween. Run(0.6) outlasts it, so it reaches scale 2 only if
            // closing the level list left it running.
            other.DOScale(2, 0.5f);
            UI.ClosePanel<SelectLevelPanel>();
            Run(0.6f);
            Assert.Equal(new Vector3(2, 2, 2), other.localScale);
            UI.OpenPanel<SelectWorldPanel>();
            // Play leaves the world list and opens the home panel.
            Tap(worlds, "Button_Play");
            Assert.IsType<HomePanel>(UI.openedPanels.Last());
            Assert.DoesNotContain(worlds, UI.openedPanels);

            // Gaming panel, then the pooled parts the loaders preload.
            UI.OpenPanel<GamingPanel>();
            Assert.Equal("FPS", Text(UI.GetPanel<GamingPanel>(), "Text_fps"));
            Transform parent = UI.GetPanel<GamingPanel>().transform;
            // Each part is created directly under the gaming panel and builds its own child Text.
            Assert.Equal("Q", new ItemPan(parent, 0, "Q").gameObject.transform.Find("Text").GetComponent<Text>().text);
            Assert.Equal("Z", new GameObjectText(parent, "Z").text.text);
            ItemWord word = new ItemWord(parent, "K");
            Assert.Equal("K", word.gameObject.transform.Find("Text").GetComponent<Text>().text);
            Image bg = word.gameObject.transform.Find("Image").GetComponent<Image>();
            Assert.Equal(Color.white, bg.color);
            // Selecting a word turns its background from white to green and sets its status.
            word.setSelectedStatus();
            Assert.Equal(Color.green, bg.color);
            Assert.True(word.getStatus());

            // The gaming scene, through its loader as the framework enters the play scene.
            GamingScene gaming = WEntry.instance.GetLogic<GamingScene>();
            // Cameras that exist before the load are recorded so the one the loader adds can be
            // singled out below.
            GameObject[] cameras = EngineLoop.SceneRoots.Where(r => r.name == "GamingCamera").ToArray();
            // The loader gets the scene and level 10001 as arguments and moves to GamingState when
            // it finishes.
            WEntry.instance.gameMachine.Enter<WLoadingState>(new LoadingStateArgs(WEntry.instance.GetLogic<GamingSceneLoader>(),
                new object[] { gaming, 10001 }, typeof(GamingState), null, null));
            Run(1);
            Assert.Same(gaming, WEntry.instance.GetManager<WSceneManager>().currentScene);
            Assert.Equal("emptyscene(Clone)", gaming.sceneObject.name);
            GameObject camera = EngineLoop.SceneRoots.Single(r => r.name == "GamingCamera" && !cameras.Contains(r));
            // The new camera sits at the origin.
            Assert.Equal(Vector3.zero, camera.transform.position);

            // A replay of a stage's last level moves the selection on into the next stage.
            Prefs.curr_select_big_lv = 1001;
            Prefs.curr_select_mid_lv = 30002;
            Prefs.Cur_select_lv_Index = 6;
            Prefs.finishLevel();
            Assert.Equal(new[] { 1002, 30003, 7 }, new[] { Prefs.curr_select_big_lv, Prefs.curr_select_mid_lv, Prefs.Cur_select_lv_Index });
        }
        finally
        {
            // Restored first so later tests write to the real stream again.
            Console.SetError(console);
            // Recursive delete removes the save files the game wrote.
            Directory.Delete(data, true);
        }
    }
}
