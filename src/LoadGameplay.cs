/*
 * Stores the selected level's texture and number in static fields, which outlast the scene change,
 * then loads Gameplay asynchronously.
 */
using UnityEngine;

public class LoadGameplay : MonoBehaviour
{
    public static Texture2D levelImage;
    public static int levelNumber;
    public GameObject controller;

    public void LoadScene()
    {
        levelImage = controller.GetComponent<LevelChangeSelected>().getLevel();
        levelNumber = controller.GetComponent<LevelChangeSelected>().getLevelNumber();
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Gameplay");
    }
}
