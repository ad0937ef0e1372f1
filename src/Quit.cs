/*
 * Closes the application when its quit method is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Quit : MonoBehaviour
{
    public void quit()
    {
        Application.Quit();
        
    }
}
