/*
 * Holds the latest GameManager as current and loads Player additively on Start. LoadLevel queues
 * an unload of a loaded LevelGenerator before a fresh additive load. LevelComplete passes the
 * static CurrentPlayer to OnLevelComplete listeners.
 */
using UnityEngine;
using Leviathan.Scenes;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager current { get; private set; }
    public static GameObject CurrentPlayer;
    public static int CurrentLevel;

    public event System.Action<GameObject> OnLevelComplete;

    private void Awake()
    {
        current = this;
    }

    void Start()
    {
        LeviathanSceneManager.LoadAdditiveScene("Player");
    }

    public void LoadLevel()
    {
        if (SceneManager.GetSceneByName("LevelGenerator").isLoaded)
        {
            SceneManager.UnloadSceneAsync("LevelGenerator");
        }
        LeviathanSceneManager.LoadAdditiveScene("LevelGenerator");
    }

    public void LevelComplete()
    {
        OnLevelComplete?.Invoke(CurrentPlayer);
    }
}
