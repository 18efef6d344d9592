/*
 * Pushes any non-kinematic rigidbody the character controller runs into, with a push strength
 * scaled from the player's weight.
 */
using UnityEngine;

public class charPhysics : MonoBehaviour
{
    private Player Player;
    private float pushPower;
    float applyPhysics = 50f;
    bool physicsOn;
    private void Start()
    {
        Player = GetComponent<Player>();
    }


    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Weight bands around the threshold of 50: a weight of 60 gives 60/10 = 6, a weight of 30
        // (at least 25) gives 30/20 = 1.5, and a weight of 20 gives 20/30 ≈ 0.67.
        if (Player.Weight >= applyPhysics)
        {
            
            pushPower = Player.Weight / 10f;
            physicsOn = true;
        }
        else if (Player.Weight >= applyPhysics / 2) 
        {
            
            pushPower = Player.Weight / 20f;
            physicsOn = true;
        }
        else
        {
            pushPower = Player.Weight / 30f;
            physicsOn = true;
        }

        if (physicsOn)
        {
            Rigidbody body = hit.collider.attachedRigidbody;

            if (body == null || body.isKinematic)
            {
                return;
            }

            // Hits made while moving mostly downward, such as standing on an object, do not push
            // it.
            if (hit.moveDirection.y < -0.3f)
            {
                return;
            }

            Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);

            body.velocity = pushDir * pushPower;
        }
    }

}
