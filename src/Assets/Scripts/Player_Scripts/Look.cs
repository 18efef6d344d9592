/*
 * Holds three look and camera flags; only clampLook defaults to true.
 */
using UnityEngine;

public class Look : MonoBehaviour
{
    public bool isLookOn, isCamOn, clampLook = true;
}
