/*
 * Checks the menu-side scripts by building their objects by hand and calling them as button clicks
 * would. The title wakes into the main menu, browsing moves through three placeholder pictures and
 * stops at both ends, and starting a level passes the picture and number through LoadGameplay's
 * statics. Scene loading and quitting are also checked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void TitleScreenSwitchesToMainMenuWhenWoken()
    {
        SceneManager.LoadScene("Title");
        new GameObject().AddComponent<TitleScreen>().gameObject.SendMessage("Awake");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BrowsingShowsThePicturesInTurnAndStaysPutAtTheEnds()
    {
        LevelChangeSelected menu = Menu();
        RawImage image = menu.gameObject.GetComponent<RawImage>();

        // Going back from the first level stays at 1. The image is still null because nothing has
        // assigned it yet.
        menu.changeLevel(false);
        Assert.Equal(1, menu.getLevelNumber());
        Assert.Null(image.texture);
        menu.changeLevel(true);
        Assert.Same(menu.two, image.texture);
        // Two more nexts would pass level 3, but the menu stays on three.
        menu.changeLevel(true);
        menu.changeLevel(true);
        Assert.Same(menu.three, image.texture);
        Assert.Equal(3, menu.getLevelNumber());
        menu.changeLevel(false);
        Assert.Same(menu.two, image.texture);
    }

    [Fact]
    public void StartingALevelHandsThePictureAndNumberToGameplay()
    {
        LevelChangeSelected menu = Menu();
        LoadGameplay loadGameplay = menu.gameObject.AddComponent<LoadGameplay>();
        loadGameplay.controller = menu.gameObject;
        // Moves to level 2, so the handover can be told apart from the first picture.
        menu.changeLevel(true);

        loadGameplay.LoadScene();

        Assert.Same(menu.two, LoadGameplay.levelImage);
        Assert.Equal(2, LoadGameplay.levelNumber);
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SceneLoaderSwitchesToTheNamedScene()
    {
        new GameObject().AddComponent<SceneLoader>().LoadScene("Finished");
        Assert.Equal("Finished", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        bool quitting = false;
        System.Action onQuitting = () => quitting = true;
        Application.quitting += onQuitting;
        new GameObject().AddComponent<Quit>().quit();
        // Detaching keeps the handler from outliving this test.
        Application.quitting -= onQuitting;
        Assert.True(quitting);
    }

    private static LevelChangeSelected Menu()
    {
        GameObject gameObject = new GameObject();
        gameObject.AddComponent<RawImage>();
        LevelChangeSelected menu = gameObject.AddComponent<LevelChangeSelected>();
        // Three pictures, so level numbers run from 1 to 3.
        menu.images = 3;
        menu.one = new Texture2D(800, 600);
        menu.two = new Texture2D(800, 600);
        menu.three = new Texture2D(800, 600);
        return menu;
    }
}
