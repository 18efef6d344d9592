/*
 * Resizes a serialized RenderTexture when enabled and whenever the screen height changes. In auto
 * mode it uses the screen size; otherwise it uses the fixed resolution field.
 */
using UnityEngine;

public class RenderTextureAutoResolution : MonoBehaviour
{
    [SerializeField] RenderTexture texture;
    [SerializeField] Vector2Int resolution = new Vector2Int(0, 0);
    [SerializeField] bool autoResolution = true;
    void OnEnable()
    {
        ChangeRes();
    }

    void FixedUpdate()
    {
        if (autoResolution && Screen.height != texture.height)
        {
            ChangeRes();
        }
    }

    void ChangeRes()
    {
        if (texture == null) return;
        // Release frees the texture's GPU memory, so the new width and height take effect when
        // Create runs.
        texture.Release();
        texture.width = autoResolution ? Screen.width : resolution.x;
        texture.height = autoResolution ? Screen.height : resolution.y;
        if (autoResolution)
        {
            resolution = new Vector2Int(Screen.width, Screen.height);
        }
        texture.Create();
    }
}
