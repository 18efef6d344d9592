/*
 * Drives a loading slider during level generation. When the LevelGenerator scene loads, it binds
 * to LevelManager.current; then each physics step copies the generated size into the slider and
 * picks a status line from the percentage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class loadingBar : MonoBehaviour
{
    LevelManager levelManager;
    Slider LoadingBar;

    [SerializeField] Text loadingtext;

    bool canLoad;
    // Start is called before the first frame update
    void Start()
    {
        SceneManager.sceneLoaded += StartLoadingBar;
        
        LoadingBar = GetComponent<Slider>();
    }

    void OnDestroy()
    {
        SceneManager.sceneLoaded -= StartLoadingBar;
    }

    void StartLoadingBar(Scene scene, LoadSceneMode loadSceneMode)
    {
       if(scene.name == "LevelGenerator")
        {
            levelManager = LevelManager.current;
            
            LoadingBar.maxValue = levelManager.MapSize + levelManager.CountOfPoints;
            LoadingBar.value = 0;
            canLoad = true;
        }
    }


    void FixedUpdate()
    {
      if(canLoad)
      {
            // The maximum is read again every step, so changes to MapSize or CountOfPoints during
            // generation move the target.
            LoadingBar.maxValue = levelManager.MapSize + levelManager.CountOfPoints;
            LoadingBar.value = levelManager.CurrentSize;
            
            loadingUI();
            
       }  
    }

    void loadingUI()
    {
        // The value is truncated to an int; for example, 30 of 120 gives 25, which selects the
        // second message.
        int val = (int)((LoadingBar.value / LoadingBar.maxValue)*100);

       if( val < 20)
        {
            loadingtext.text = "Uploading Narual Synapsis...";
        }
        // Values of exactly 20, 50 or 80, or of 99 and above, match no branch and keep the
        // previous text.
        if (val > 20 && val <50)
        {
            loadingtext.text = "Pairing nervous System...";
        }if (val > 50 && val < 80)
        {
            loadingtext.text = "Securing Connection...";
        }if (val > 80 && val < 99)
        {
            loadingtext.text = "F.I.V.R Connection Complete...";
        }



    }
}
