/*
 * Holds the mouse sensitivity and a main-menu flag that starts true.
 */
using UnityEngine;

public class FPScontroller : MonoBehaviour
{
    public float mouseSensitivity;
    public bool isInMainMenu = true;
}
