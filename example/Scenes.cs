// The game's four scenes in build order, as Unity would load them: only the objects and links that the
// scripts use. Engine scenes are not written; the art is blank placeholder sprites.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code. Host runs these builders with waking held off, then wakes
/// the new active objects, so every field set here is in place before any Awake runs.
/// </summary>
public static class Scenes
{
    /// <summary>A fresh launch of the game: the scenes registered, Constant's channel and SimilarGames' url set when given, scene 0 loaded.</summary>
    public static void Launch(string channel = null, string gamesUrl = null)
    {
        // The tuple order is the build order, so Health is index 0 and loads first. The lambdas
        // capture channel and gamesUrl, so a later load of a scene, such as a restart of Game,
        // gets the same values again.
        Host.Register(("Health", () => HealthScene(channel)), ("First", FirstScene), ("Menu", MenuScene), ("Game", () => GameScene(gamesUrl)));
        Host.Launch();
    }

    static void HealthScene(string channel)
    {
        var node = new GameObject("RewardNode");
        var constant = node.AddComponent<Constant>();
        // With no channel given, Constant keeps its own default.
        if (channel != null) constant.sChannel = channel;
        node.AddComponent<RewardNode>();
        new GameObject("Health").AddComponent<Health>().health = new GameObject("HealthTip");
    }

    static void FirstScene()
    {
        new GameObject("First").AddComponent<First>();
        // The enum value goes to ButtonMgr's own name field, not the object's name, and picks the
        // button's kind.
        new GameObject("RewardBtn").AddComponent<ButtonMgr>().name = ButtonMgr.BTN.REWARD;
        new GameObject("OrderBtn").AddComponent<ButtonMgr>().name = ButtonMgr.BTN.ORDER;
        new GameObject("MoreBtn").AddComponent<ButtonMgr>().name = ButtonMgr.BTN.MOREGAME;
        new GameObject("PrivacyBtn").AddComponent<ButtonMgr>().name = ButtonMgr.BTN.YINSI;
        new GameObject("ServiceBtn").AddComponent<ButtonMgr>().name = ButtonMgr.BTN.KEFU;
        new GameObject("ExitBtn").AddComponent<ButtonMgr>().name = ButtonMgr.BTN.EXIT;
    }

    static void MenuScene()
    {
        // menu gets the objects it shows or hides; each is a separate active object under the name
        // the tests look up.
        var buttons = new GameObject("Menu").AddComponent<menu>();
        buttons.kf = new GameObject("Service");
        buttons.moreBtn = new GameObject("More");
        buttons.ys = new GameObject("Privacy");
        buttons.game1 = new GameObject("Game1");
        buttons.game2 = new GameObject("Game2");
        buttons.rewardBtn = new GameObject("Reward");
        new GameObject("Lang").AddComponent<ButtonClick>();
        var title = new GameObject("Title");
        title.AddComponent<Text>();
        // The tests expect this key to read 测谎仪 in zh and Lie Detector in en.
        title.AddComponent<LocalizationText>().key = "title";
        var logo = new GameObject("Logo");
        logo.AddComponent<Image>();
        var images = logo.AddComponent<LocalizationImage>();
        // Each blank sprite carries its language's name, so a test can tell which one the Logo's
        // Image holds.
        images.zh = Blank("zh");
        images.en = Blank("en");
    }

    static void GameScene(string gamesUrl)
    {
        var game = new GameObject("Game").AddComponent<buttonEvents>();
        game.orderBtn = new GameObject("Order");
        // A hidden object starts inactive, so GameObject.Find misses it until the game activates
        // it.
        game.scanner = Hidden("Scanner");
        game.buttonDown = Blank("buttonDown");
        game.buttonUp = Blank("buttonUp");
        game.buttonRefInGame = new GameObject("Button").AddComponent<Image>();
        game.buttonRefInGame.sprite = game.buttonUp;
        game.descriptorText = new GameObject("Descriptor").AddComponent<Text>();
        game.truth = Result("Truth");
        game.maybe = Result("Maybe");
        game.lie = Result("Lie");
        game.ratePanel = Hidden("Rate");
        var similar = new GameObject("SimilarGames");
        game.similarGamesPanel = similar.AddComponent<SimilarGames>();
        game.similarGamesPanel.similarGamesObject = similar.AddComponent<CanvasGroup>();
        game.similarGamesPanel.thisAnimator = similar.AddComponent<Animator>();
        game.similarGamesPanel.panelToDisplay = Hidden("SimilarPanel");
        game.similarGamesPanel.imageToDisplay = new GameObject("SimilarImage").AddComponent<Image>();
        if (gamesUrl != null) game.similarGamesPanel.url = gamesUrl;
        game.resultDia = Hidden("Result");
        // Result is inactive, and Load wakes only active objects, so DialogMgr's Awake waits until
        // Result is first shown.
        game.resultDia.AddComponent<DialogMgr>();
        game.resultText = new GameObject("ResultText").AddComponent<Text>();
    }

    static GameObject Result(string name)
    {
        var sign = new GameObject(name);
        sign.AddComponent<Image>().sprite = Blank(name);
        sign.AddComponent<Animator>();
        return sign;
    }

    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// A 1x1 sprite with nothing drawn; its name is what the tests and Program.cs show.
    /// </summary>
    static Sprite Blank(string name)
    {
        var sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }
}
