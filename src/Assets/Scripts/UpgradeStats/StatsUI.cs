/*
 * Fills seven stat sliders from the newly selected character's Player rig each time the
 * MenuManager on this GameObject raises OnCharacterChanged.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class StatsUI : MonoBehaviour
{
    public Slider[] sliders;
    MenuManager menuManager;
    public Player player;
    // Start is called before the first frame update
    void Start()
    {
        menuManager = GetComponent<MenuManager>();
        menuManager.OnCharacterChanged += OncharacterChanged;
    }

    private void OnDestroy()
    {
        menuManager.OnCharacterChanged -= OncharacterChanged;
    }
    void OncharacterChanged()
    {
        player = MenuManager.currentSelectedChar.GetComponent<Player>();
        sliders[0].value = player.Rig.Health; sliders[1].value = player.Rig.STR; sliders[2].value = player.Rig.AGL; sliders[3].value = player.Rig.INT; sliders[4].value = player.Rig.Armor;
        // The last slider shows move speed and sprint speed added together; for example, 4 plus 6
        // displays 10.
        sliders[5].value = player.Rig.BatteryCapacity; sliders[6].value = player.Rig.MoveSpeed +player.Rig.SprintSpeed;

    }
}
