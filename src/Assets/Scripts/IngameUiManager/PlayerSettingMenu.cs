/*
 * Shows and hides an in-game settings panel and, while it is open, turns its slider into the
 * player's mouse sensitivity. getRefs must run first: it finds the player through HUDManager and
 * caches its EnterAct and FPScontroller, and Update does nothing until Player is set. Pressing ESC
 * or calling ActivateMenu toggles the panel together with input pausing. Update then frees the
 * cursor while the panel is open, and locks it again only when the player is alive and the shared
 * UI camera is off.
 */
using Leviathan.Scenes;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSettingMenu : MonoBehaviour
{
    
    [SerializeField]
    private GameObject SettingMenu;
    [SerializeField]
    private Slider slider;

    EnterAct input;
    FPScontroller controller;
    Player Player;
    // Start is called before the first frame update
    void Start()
    {
        SettingMenu.SetActive(false);
    }

    public void getRefs()
    {
        Player = GetComponent<HUDManager>().player_ref;
        input = Player.GetComponent<EnterAct>();
        controller = Player.GetComponent<FPScontroller>();
    }


    private void FixedUpdate()
    {
        if (SettingMenu.activeSelf)
        {
            // The slider value is read as a percentage of a top sensitivity of 40, so a value of
            // 50 gives 50/100*40 = 20. It is applied on every physics step, but only while the
            // panel is showing.
            controller.mouseSensitivity = (slider.value/100 )* 40;
        }
        
    }


    public void ActivateMenu()
    {
        input.PauseInputs = !input.PauseInputs;
        SettingMenu.SetActive(!SettingMenu.activeSelf);
    }

        // Update is called once per frame
        void Update()
    {
        if(Player != null)
        {
            if (Player.gameObject.scene.name == "Player")
            {

                if (input.ESC)
                {
                    // Clearing the flag consumes the key press, so one press toggles the panel
                    // only once.
                    input.ESC = false;

                    SettingMenu.SetActive(!SettingMenu.activeSelf);
                    if (SettingMenu.activeSelf)
                    {
                        input.PauseInputs = true;
                        SettingMenu.SetActive(true);
                    }
                    else
                    {
                        input.PauseInputs = false;
                        SettingMenu.SetActive(false);
                    }

                }

                if (SettingMenu.activeSelf)
                {
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;
                }
                else
                {
                    
                    if (!Player.isDead && !SettingMenu.activeSelf && !UIManager.current.UICamera.enabled)
                    {
                        Cursor.lockState = CursorLockMode.Locked;
                    }
                }

               
            }
        }
    }
}
