/*
 * Checks that entering the game saves the similar-games image and stores the date and link from a
 * fixture file, and that the similar-games panel stays hidden for three rounds and appears on the
 * fourth. It also checks that the panel blocks input until dismissed and that opening its link is
 * logged and remembered.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SimilarGamesTests : Play
{
    /// <summary>
    /// Read once for the class: the first line is the expected saved date and the second the
    /// expected link.
    /// </summary>
    static readonly string[] details = File.ReadAllLines(Path.Combine(gamesServer, "liedetector.txt"));

    [Fact]
    public void FirstGameSceneDownloadsShowsAndSavesTheImage()
    {
        ToGame();
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "similar-games.png")));
        Assert.Equal(details[0], PlayerPrefs.GetString("LastUpdatedDate"));
        Assert.Equal(details[1], PlayerPrefs.GetString("LastUpdatedLink"));
        Assert.Equal(8, GameObject.Find("SimilarImage").GetComponent<Image>().sprite.texture.width);
    }

    [Fact]
    public void FourthRoundOpensThePanelUntilItsGameIsOpened()
    {
        ToGame();
        // Each round's result screen is closed so the next round can start.
        for (int round = 1; round <= 3; round++)
        {
            Round();
            Assert.False(Shown("SimilarPanel"));
            Press("Result", "close");
        }
        Round();
        Assert.True(Shown("SimilarPanel"));
        var canvas = GameObject.Find("SimilarGames").GetComponent<CanvasGroup>();
        Assert.True(canvas.blocksRaycasts);
        Press("SimilarGames", "BackButton");
        Assert.False(canvas.blocksRaycasts);

        // Opening the store link hides the panel, even after the back button has already released
        // input.
        Press("SimilarGames", "OpenGamePlayStore");
        Assert.Contains("OpenURL " + details[1] + "\n", log.ToString());
        Assert.False(Shown("SimilarPanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("SimilarGamesShown"));
        Press("Result", "restart");
        // The clicked flag must still be set after a restart.
        Assert.True(GameObject.Find("SimilarGames").GetComponent<SimilarGames>().alreadyClicked);
    }
}
