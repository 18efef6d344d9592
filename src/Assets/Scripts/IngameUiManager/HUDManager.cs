/*
 * Waits until GameManager has a current player, then caches its Player and has PlayerSettingMenu
 * gather references.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour
{
    public Player player_ref;

    void Update()
    {
        if (player_ref == null && GameManager.CurrentPlayer != null)
        {
            player_ref = GameManager.CurrentPlayer.GetComponent<Player>();
            GetComponent<PlayerSettingMenu>().getRefs();
        }
    }
}
