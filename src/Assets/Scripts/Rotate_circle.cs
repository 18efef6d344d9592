using UnityEngine;

public class Rotate_Cube : MonoBehaviour
{
    public Vector3 speed;
    // Update is called once per frame
    void Update()
    {
        
            // Rotates by speed degrees every frame, so the rate depends on frame rate.
            transform.Rotate(speed);
        
    }
}
