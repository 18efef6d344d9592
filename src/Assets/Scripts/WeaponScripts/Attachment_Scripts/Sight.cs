/*
 * Stores its attachment point's position once in Start, after the base Awake has found that point.
 * Each frame it rebuilds a ray from sightDot that points against its forward axis, and draws it as
 * a 100-unit debug line.
 */
using UnityEngine;

public class Sight : GunAttachment
{
    public float sightPosOffest = 0.3f;

    public Vector3 attachmentPos { get; private set; }

    public Transform sightDot;

    public Ray sightRay;

    private void Start()
    {
        attachmentPos = attachmentLocation.position;
    }

    // Update is called once per frame
    void Update()
    {
        sightRay = new Ray( sightDot.position, -sightDot.forward);
        Debug.DrawRay(sightRay.origin, sightRay.direction * 100, Color.blue);
    }
}
