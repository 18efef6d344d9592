/*
 * On start, passes its own GameObject to LeviathanSceneManager and caches the GameManager object.
 * SetCurrentPlayer later clones the menu's selected character into GameManager.CurrentPlayer and
 * moves the clone into the Player scene.
 */
using UnityEngine;
using Leviathan.Scenes;
using UnityEngine.SceneManagement;

public class GetUIRefrences : MonoBehaviour
{
    public GameObject GameManagerRef { get; private set;}
    // Start is called before the first frame update
    void Start()
    {
   
        LeviathanSceneManager.MarkSceneImmortalFromGameObject(gameObject);
        GameManagerRef = LeviathanSceneManager.getObjectFromScene("GameManager", "GameManager");
    }

    public void SetCurrentPlayer()
    {
        GameManager.CurrentPlayer = Object.Instantiate(MenuManager.currentSelectedChar);
        // Instantiate without a parent yields a root object, which MoveGameObjectToScene requires.
        SceneManager.MoveGameObjectToScene(GameManager.CurrentPlayer,SceneManager.GetSceneByName("Player"));
    }
}
