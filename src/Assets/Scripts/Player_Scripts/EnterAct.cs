/*
 * Latches ESC to true on an Escape press; nothing here resets it.
 */
using UnityEngine;

public class EnterAct : MonoBehaviour
{
    public Camera camera;
    public bool PauseInputs;
    public bool ESC;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ESC = true;
        }
    }
}
