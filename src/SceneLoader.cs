/*
 * Replaces the current scene with one named scene, one method per target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    public void TerminateDemo()
    {
        SceneManager.LoadScene("Carrier");
    }

    public void LoadGame()
    {
        SceneManager.LoadScene("Game");
    }

    public void LoadSelect()
    {
        SceneManager.LoadScene("Game Select");
    }
}
