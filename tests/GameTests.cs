/*
 * Checks the game end to end through Play. Each test launches the example's scenes on a channel,
 * presses buttons by sending their messages and runs frames. It then asserts on the scene, the
 * objects found active, the texts, PlayerPrefs and the shell calls in the captured log. The stub
 * activity's reward and order flags stand in for the shell's answers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void HealthAdviceShowsThreeSecondsExceptForNoneAndOverseas()
    {
        Launch("oppo");
        Assert.True(Shown("HealthTip"));
        Assert.Equal("zh", PlayerPrefs.GetString("lang"));
        // Launch already ran 0.1 s, so 2.7 more makes 2.8 s, still in Health; 0.3 more makes 3.1 s
        // and First.
        Host.Run(2.7f);
        Assert.Equal("Health", Scene);
        Host.Run(0.3f);
        Assert.Equal("First", Scene);

        // Overseas skips the advice: First is already loaded within Launch's own 0.1 s.
        Launch("overseas");
        Assert.Equal("First", Scene);
        Assert.Equal("en", PlayerPrefs.GetString("lang"));
    }

    [Fact]
    public void SplashLeadsToMenuToGameAndBack()
    {
        Launch();
        Host.Run(3);
        Assert.Equal("First", Scene);
        Assert.Contains("shell: changeState 0\n", log.ToString());
        Assert.Contains("shell: openIcon 1\n", log.ToString());
        Press("First", "goNext");
        Assert.Equal("Menu", Scene);
        Press("Menu", "goNext");
        Assert.Equal("Game", Scene);
        Assert.True(Shown("RewardNode"));
        Press("Game", "menu");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void MenuButtonsFollowTheChannelAndReachThePlatform()
    {
        Launch("none");
        Press("First", "goNext");
        Assert.False(Shown("Service") || Shown("Privacy") || Shown("More"));
        Assert.True(Shown("Reward"));

        ToGame("oppo");
        Press("Game", "menu");
        Assert.True(Shown("Service") && Shown("Privacy") && Shown("More") && Shown("Reward"));
        Press("Menu", "clickYS");
        Press("Menu", "moreGame");
        Press("Menu", "exit");
        // A plain line naming moreGame or exit comes before the shell's own line, so the presses
        // must keep this order for the substring to match.
        Assert.Contains("shell: clickYS\nmoreGame\nshell: moreGame\nexit\nshell: exit\n", log.ToString());
    }

    [Fact]
    public void WatchedVideoRewardsThroughRewardNodeAndOffAndroidAtOnce()
    {
        ToGame();
        Press("Game", "menu");
        Press("Menu", "clickVideo");
        Assert.Contains("shell: openVideo 0\n", log.ToString());
        // The stub's openVideo answers at once with RewardSuccess to RewardNode, so within the
        // press's 0.1 s the reward is stored and the button is gone.
        Assert.False(Shown("Reward"));
        Assert.Equal(1, PlayerPrefs.GetInt("reward"));
        Press("Menu", "goNext");
        Press("Game", "menu");
        Assert.False(Shown("Reward"));

        ToGame();
        // Set after ToGame, because Launch resets the platform to Android.
        Application.platform = RuntimePlatform.LinuxEditor;
        Press("Game", "menu");
        Press("Menu", "clickVideo");
        Assert.DoesNotContain("shell: openVideo", log.ToString());
        Assert.False(Shown("Reward"));
    }

    [Fact]
    public void RoundHeldLongEnoughGivesAResultInTheDialog()
    {
        ToGame();
        Press("Game", "onButtonDown");
        Assert.True(Shown("Scanner"));
        Assert.Equal("保持按压..", TextOf("Descriptor"));
        // The 8 s after release cover the analysis before the result shows.
        Host.Run(3);
        Press("Game", "onButtonUp");
        Assert.False(Shown("Scanner"));
        Assert.Equal("分析中..", TextOf("Descriptor"));
        Host.Run(8);
        string result = TextOf("ResultText");
        Assert.Contains(result, new[] { "真实!", "或许..", "虚假!" });
        Assert.Equal(result + "\n继续按压再来一次", TextOf("Descriptor"));
        Assert.True(Shown("Result"));
        Assert.EndsWith("shell: changeState 3\n", log.ToString());
    }

    [Fact]
    public void RoundLetGoTooSoonAsksAgain()
    {
        ToGame();
        Round(held: 0.5f);
        Assert.Equal("抬起太快!\n请尝试!", TextOf("Descriptor"));
        Assert.False(Shown("Result"));
    }

    [Fact]
    public void DialogPausesClosesAndRestartsTheScene()
    {
        ToGame();
        Round();
        // At timeScale 0 Host.Run still runs frames, but Time.time stands still.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("shell: changeState 4\n", log.ToString());
        Press("Result", "close");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Result"));

        Round();
        // Kept so the restart can be shown to build a new Game object rather than reuse this one.
        var game = GameObject.Find("Game");
        Press("Result", "restart");
        Assert.Equal("Game", Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(game, GameObject.Find("Game"));
    }

    [Fact]
    public void ButtonMgrShowsEachKindByChannelRewardAndOrder()
    {
        Launch("oppo");
        Host.Run(3.1f);
        Assert.All(new[] { "RewardBtn", "OrderBtn", "MoreBtn", "PrivacyBtn", "ServiceBtn", "ExitBtn" }, name => Assert.True(Shown(name), name));
        Press("ExitBtn", "exit");
        Press("PrivacyBtn", "clickYS");
        Press("MoreBtn", "more");
        Assert.Contains("shell: exit\nclickYS\nshell: clickYS\nmoreGame\nshell: moreGame\n", log.ToString());

        Launch("vivo");
        // Set before the frames that load First, so its buttons see them.
        UnityPlayerActivity.current.reward = false;
        UnityPlayerActivity.current.order = false;
        Host.Run(3.1f);
        Assert.False(Shown("RewardBtn") || Shown("OrderBtn") || Shown("MoreBtn"));
        Assert.True(Shown("PrivacyBtn") && Shown("ServiceBtn") && Shown("ExitBtn"));

        Launch("overseas");
        Assert.False(Shown("PrivacyBtn") || Shown("ServiceBtn"));
    }

    [Fact]
    public void LanguageFlipChangesTextsAndImages()
    {
        Launch();
        Host.Run(3);
        Press("First", "goNext");
        Assert.Equal("测谎仪", TextOf("Title"));
        Press("Lang", "onChangeLangClick");
        Assert.Equal("Lie Detector", TextOf("Title"));
        Assert.Equal("en", GameObject.Find("Logo").GetComponent<Image>().sprite.name);
        Press("Lang", "onChangeLangClick");
        Assert.Equal("测谎仪", TextOf("Title"));
        Assert.Equal("zh", GameObject.Find("Logo").GetComponent<Image>().sprite.name);
    }
}
