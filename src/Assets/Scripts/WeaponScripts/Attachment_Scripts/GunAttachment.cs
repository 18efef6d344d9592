/*
 * Base class for gun attachments; it caches the AttachmentPos child in Awake for subclasses to
 * use.
 */
using Leviathan;
using UnityEngine;

public class GunAttachment : MonoBehaviour
{

    protected Transform attachmentLocation;

    private void Awake()
    {
        attachmentLocation = Find.FindChild(transform, "AttachmentPos").transform; 
    }

}
