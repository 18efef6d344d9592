/*
 * Moves GameManager.CurrentPlayer to this spawn point whenever a level is generated or the UI
 * enables player control. If the UI camera is off, it also hands control to the player.
 */
using UnityEngine;

public class PlayerSpawnPos : MonoBehaviour
{
    private GameObject Player;

    GameObject NewPlayer;
    private void Start()
    {
        LevelManager.current.OnlevelWasGenerated += spawnPlayer;
        UIManager.current.EnablePlayerTriggerControl += spawnPlayer;

    }

    private void OnDestroy()
    {
        LevelManager.current.OnlevelWasGenerated-= spawnPlayer;
        UIManager.current.EnablePlayerTriggerControl -= spawnPlayer;
    }
    void spawnPlayer()
    {
        Player = GameManager.CurrentPlayer;
        Look look = Player.GetComponent<EnterAct>().camera.GetComponent<Look>();
        // Lifts the player by half its CharacterController height; for example, a height of 2
        // places it 1 unit above the spawn point.
        Player.transform.position = transform.position + new Vector3(0,Player.GetComponent<CharacterController>().height/2,0);
        if (!UIManager.current.UICamera.enabled)
        {
            Player.GetComponent<FPScontroller>().isInMainMenu = false;
            look.isLookOn = true;
            look.isCamOn = true;
            look.clampLook = false;
            Player.SetActive(true);
        }
        
    }


}
