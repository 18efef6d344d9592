/*
 * Lets the player spend a between-level budget of two stat raises followed by one stat lowering.
 * The sliders hold the working values: SpendPoint adjusts one slider, then writes all four into
 * the Player rig received through GameManager's OnLevelComplete event. Update keeps the next-zone
 * button, the +/- labels and the cursor in step with the remaining points.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
public class UpgradeUnbetweenLaod : MonoBehaviour
{
    Player Player;
    /// <summary>
    /// Points[0] counts the remaining raises and Points[1] the remaining lowerings; ResetPoints
    /// sets them to 2 and 1 on start and on every enable.
    /// </summary>
    public int[] Points = new int[2];

    [SerializeField] Button[] UpgradeButtons;
    [SerializeField] TMP_Text[] Upgradetext;
    [SerializeField] Slider[] sldr_Stats;
    [SerializeField] Button NextZone_btn;
    [SerializeField] GameObject LoadingScreen;
    string txt = "+";

    bool hidePointBtn;
    bool nextLevelLoaded;
    Scene SceneCheck;
    // Start is called before the first frame update
    void Start()
    {

        ResetPoints();
        GameManager.current.OnLevelComplete += GetPlayerStats;
    }

    private void OnDestroy()
    {
        GameManager.current.OnLevelComplete -= GetPlayerStats;
    }

    void GetPlayerStats(GameObject obj)
    {
        Player = obj.GetComponent<Player>();
        sldr_Stats[0].value = Player.Rig.STR;
        sldr_Stats[1].value = Player.Rig.Health;
        sldr_Stats[2].value = Player.Rig.AGL;
        sldr_Stats[3].value = Player.Rig.INT;
    }

    private void OnEnable()
    {
        ResetPoints();
    }
    public void ResetPoints()
    {
        Points[0] = 2;
        Points[1] = 1;
        nextLevelLoaded = false;
    }


    /// <summary>
    /// The int casts truncate fractional slider values, and writing back leaves the sliders showing
    /// the stored integers.
    /// </summary>
    void setStats()
    {
        Player.Rig.STR = (int)sldr_Stats[0].value;
        Player.Rig.Health = (int)sldr_Stats[1].value;
        Player.Rig.AGL = (int)sldr_Stats[2].value;
        Player.Rig.INT = (int)sldr_Stats[3].value;

        sldr_Stats[0].value = Player.Rig.STR;
        sldr_Stats[1].value = Player.Rig.Health;
        sldr_Stats[2].value = Player.Rig.AGL;
        sldr_Stats[3].value = Player.Rig.INT;

    }

    public void SpendPoint(int index)
    {

        // A stat already at its slider maximum costs no point. Slider also clamps its value, so a
        // 25-point health raise near the top is cut short.
        if(sldr_Stats[index].maxValue > sldr_Stats[index].value)
        {
            if (Points[0] > 0)
            {
                Points[0] -= 1;
                // Index 1 is health, which moves in steps of 25; the other stats move by 1.
                if(index == 1)
                {
                    sldr_Stats[index].value += 25;
                }
                else
                {
                    sldr_Stats[index].value += 1;
                }
              

            }

            else if (Points[0] == 0 && Points[1] > 0)
            {
                Points[1] -= 1;
                if (index == 1)
                {
                    sldr_Stats[index].value -= 25;
                }
                else
                {
                    sldr_Stats[index].value -= 1;
                }
            }
        }


        if(Points[0] == 0 && Points[1]==0)
        {
            hidePointBtn = true;
        }

        setStats();
    }


    private void Update()
    {
        // From the starting budget of 2/1, the button stays locked at 1/1 and unlocks at 0/1, so
        // leaving the lowering point unspent still allows moving on.
        if(Points[0] >0 && Points[1]>0)
        {
            NextZone_btn.interactable = false;
        }
        else
        {
            NextZone_btn.interactable = true;
        }



           if( Points[0] > 0)
        {
             
            foreach(TMP_Text text in Upgradetext)
            {
                text.text = txt;
             }
        }
           else
        {
            foreach (TMP_Text text in Upgradetext)
            {
                text.text = "-";
            }
        }
           if(UIManager.current.UICamera.enabled == true)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;

        }


    }
}
