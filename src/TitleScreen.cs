/*
 * Starts a twenty-second wait coroutine, then requests the MainMenu load in the same Awake without
 * waiting for it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TitleScreen : MonoBehaviour
{
    private void Awake()
    {
        StartCoroutine(waiter());
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
    }

    IEnumerator waiter()
    {
        yield return new WaitForSeconds(20);
    }
}
