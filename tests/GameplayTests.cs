/*
 * Drives GameController without the example host. A helper builds and wakes the Gameplay scene for
 * a level, and another checks that the button sits on a rectangle from that level's file. The
 * tests cover the first display, three finds ending in the Finished scene, six saves producing a
 * level file, an unknown identifier, and the shipped level files 1 to 14.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    [Fact]
    public void PlayingShowsThePictureAndTheFirstHintWithTheButtonOnItsObject()
    {
        GameController game = Play(5);

        Assert.Same(LoadGameplay.levelImage, game.levelMap.GetComponent<RawImage>().texture);
        RawImage hint = game.searchImageObject.GetComponent<RawImage>();
        RectTransform hintRect = (RectTransform)hint.transform;
        // The hint is sized to its texture's pixels. For example, identifier 2 from Play is 20 by
        // 14.
        Assert.Equal(hint.texture.width, hintRect.sizeDelta.x);
        Assert.Equal(hint.texture.height, hintRect.sizeDelta.y);
        AssertButtonOnObject(game, 5);
    }

    [Fact]
    public void FindingMovesThroughThreeObjectsThenFinishes()
    {
        GameController game = Play(9);
        // Collecting identifiers in a set checks that the three finds show three different
        // objects.
        HashSet<int> found = new HashSet<int> { AssertButtonOnObject(game, 9) };
        game.setNextImage();
        found.Add(AssertButtonOnObject(game, 9));
        game.setNextImage();
        found.Add(AssertButtonOnObject(game, 9));
        Assert.Equal(3, found.Count);
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);

        game.setNextImage();

        Assert.Equal("Finished", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SixSavesWriteALevelFileThatPlayFollows()
    {
        // Never woken, so Save needs only the button and the level number.
        GameController designer = new GameObject().AddComponent<GameController>();
        designer.button = new GameObject();
        designer.lvl = 99;
        RectTransform button = (RectTransform)designer.button.transform;
        try
        {
            for (int k = 1; k <= 6; k++)
            {
                // For example, k = 3 puts the button at 150, -60 with size 13 by 23.
                button.localPosition = new Vector3 { x = 50 * k, y = -20 * k };
                button.sizeDelta = new Vector2(10 + k, 20 + k);
                designer.Save();
            }

            List<ButtonTransform> saved = SearchObjects.Load(99).objects;
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, saved.ConvertAll(o => o.obj));
            for (int k = 1; k <= 6; k++)
            {
                Assert.Equal((50 * k, -20 * k, 10 + k, 20 + k),
                    (saved[k - 1].posX, saved[k - 1].posY, saved[k - 1].width, saved[k - 1].height));
            }
            // Play reads the file just written. Level 99 gets no hint textures, so the match falls
            // back to position alone.
            AssertButtonOnObject(Play(99), 99);
        }
        finally
        {
            // Deleting the file keeps level 99 from existing on later runs.
            File.Delete("Assets/Resources/lvl99.xml");
        }
    }

    [Fact]
    public void AnIdentifierWithNoEntryLeavesTheButtonWhereItWas()
    {
        GameController game = Play(1);
        Vector3 before = game.button.transform.localPosition;

        // 7 lies outside the identifiers 1 to 6 that the level files hold.
        game.SetTransform(7);

        Assert.Equal(before, game.button.transform.localPosition);
    }

    [Fact]
    public void EveryShippedLevelFileHasSixEntriesNumberedOneToSix()
    {
        for (int lvl = 1; lvl <= 14; lvl++)
        {
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, SearchObjects.Load(lvl).objects.ConvertAll(o => o.obj));
        }
    }

    /// <summary>
    /// Builds the Gameplay scene for a level, with a distinct hint texture for each of its six
    /// identifiers, and wakes it.
    /// </summary>
    private static GameController Play(int lvl)
    {
        GameController game = new GameObject().AddComponent<GameController>();
        game.levelMap = new GameObject();
        game.levelMap.AddComponent<RawImage>();
        game.searchImageObject = new GameObject();
        game.searchImageObject.AddComponent<RawImage>();
        game.button = new GameObject();
        for (int identifier = 1; identifier <= 6; identifier++)
        {
            // Field names are a letter from a to f followed by the level number, so identifier 3
            // on level 5 looks up c5. A level without such fields is skipped.
            System.Reflection.FieldInfo field = typeof(GameController).GetField("abcdef"[identifier - 1].ToString() + lvl);
            // Each texture gets a distinct size of 10k by 7k and is named after its identifier.
            // AssertButtonOnObject uses that name to find the hint's file entry.
            if (field != null) field.SetValue(game, new Texture2D(10 * identifier, 7 * identifier) { name = identifier.ToString() });
        }
        LoadGameplay.levelImage = new Texture2D(800, 600);
        LoadGameplay.levelNumber = lvl;
        // Makes Gameplay the active scene, so the Finished check starts from a known state.
        SceneManager.LoadScene("Gameplay");
        game.gameObject.SendMessage("Awake");
        return game;
    }

    /// <summary>
    /// Checks that the button stands on the level file's rectangle for the shown hint, or, where
    /// the level has no hint textures, on one of its rectangles; returns that entry's identifier.
    /// </summary>
    private static int AssertButtonOnObject(GameController game, int lvl)
    {
        Texture2D hint = game.searchImageObject.GetComponent<RawImage>().texture;
        RectTransform button = (RectTransform)game.button.transform;
        // posX is matched too, so when there is no hint the entry found is the one where the
        // button stands.
        ButtonTransform entry = SearchObjects.Load(lvl).objects.Find(o =>
            (hint == null || o.obj.ToString() == hint.name) && o.posX == button.localPosition.x);
        Assert.NotNull(entry);
        Assert.Equal((entry.posX, entry.posY, entry.width, entry.height),
            (button.localPosition.x, button.localPosition.y, button.sizeDelta.x, button.sizeDelta.y));
        return entry.obj;
    }
}
