/*
 * At startup, loads the UI and Startmenu scenes additively. Once the UI scene reports loaded, it
 * shows that scene's StartMenu object and turns off the UI camera and the first two UI elements.
 */
using UnityEngine;
using Leviathan.Scenes;
using UnityEngine.SceneManagement;
public class BootLoader : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {    
        LeviathanSceneManager.LoadAdditiveScene("UI");
        LeviathanSceneManager.LoadAdditiveScene("Startmenu");
        SceneManager.sceneLoaded += setStartUI;   
    }

    void setStartUI(Scene scene, LoadSceneMode loadSceneMode)
    {

        if(scene.name == "UI")
        {
            LeviathanSceneManager.getObjectFromScene("UI", "StartMenu").SetActive(true);
            UIManager.current.UICamera.enabled = false;
            // Assumes UIElements holds at least two entries.
            UIManager.current.UIElements[0].enabled = false;
            UIManager.current.UIElements[1].enabled = false;
        }

    }
}
