/*
 * Holds the player's weight, a death flag and its own new Rig.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float Weight;
    public bool isDead;
    public Rig Rig = new Rig();
}
