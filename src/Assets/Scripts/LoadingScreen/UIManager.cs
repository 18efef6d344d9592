/*
 * Keeps one static instance that switches the loading-screen canvases and the UI camera when
 * scenes load and when a level is completed. When the LevelGenerator scene loads, level 0 turns on
 * canvas 0 and any higher level turns on canvas 1, each with the UI camera. Completing a level
 * shows canvas 0 and hides canvas 1. setCurrentZone sets the level that these checks read,
 * disableLoadingScreen turns the camera off, and EnablePlayer passes the call on to whoever
 * subscribes to EnablePlayerTriggerControl.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class UIManager : MonoBehaviour
{
    public Canvas[] UIElements;
    public Camera UICamera;
    public static UIManager current { get; private set; }

    private void Awake()
    {
        
        // Set in Awake so that other scripts can reach this instance from their own Start or
        // Update. A later instance replaces an earlier one.
        current = this;
    }

    public event System.Action EnablePlayerTriggerControl;
    // Start is called before the first frame update
    void Start()
    {
        // Subscribed in Start, which needs GameManager.current to be assigned already. OnDestroy
        // removes both handlers.
        GameManager.current.OnLevelComplete += setUI;
        SceneManager.sceneLoaded += setUIElement;


    }

    void setUIElement(Scene scene, LoadSceneMode loadSceneMode)
    {
        Debug.Log("setting UI elements" + scene.name);
        if (scene.name == "LevelGenerator" && GameManager.CurrentLevel == 0 )
        {
            Debug.Log("UI basic On" + GameManager.CurrentLevel.ToString());
            UIElements[0].enabled = true;
            UICamera.enabled = true;
            return;
        }
        else if (scene.name == "LevelGenerator" && GameManager.CurrentLevel >=1)
        {
            Debug.Log("UI Advacned On"+ GameManager.CurrentLevel.ToString());
            UIElements[1].enabled = true;
            UICamera.enabled = true;

        }
    }
    private void OnDestroy()
    {
        GameManager.current.OnLevelComplete -= setUI;
        SceneManager.sceneLoaded -= setUIElement;
    }


    public void EnablePlayer()
    {
        EnablePlayerTriggerControl?.Invoke();
    }
    void setUI(GameObject obj)
    {
        Debug.Log("CurrentLEvel = " + GameManager.CurrentLevel.ToString());
        if (GameManager.CurrentLevel >= 0)
        {
            UICamera.enabled = true;
            UIElements[1].enabled = false;
            UIElements[0].enabled = true;
        }
    }

    public void disableLoadingScreen()
    {

    
      UICamera.enabled = false;
    }

    public void setCurrentZone(int Zone)
    {
        GameManager.CurrentLevel = Zone;
        Debug.Log("currentZone =" + GameManager.CurrentLevel.ToString());
    }

}
