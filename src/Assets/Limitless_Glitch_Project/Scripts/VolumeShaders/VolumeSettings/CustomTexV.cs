/*
 * Volume override that adds an on/off switch, a texture and a fade from 0 to 1. The post-process
 * counts it as active only while enable is true.
 */
using System;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[Serializable, VolumeComponentMenu("Limitless Glitch/Custom Texture")]
public class CustomTexV : VolumeComponent, IPostProcessComponent
{
    public BoolParameter enable = new BoolParameter(false);
    public TextureParameter texture = new TextureParameter(null);
    public ClampedFloatParameter fade = new ClampedFloatParameter(1f, 0f, 1f);
    public bool IsActive() => enable.value;
    public bool IsTileCompatible() => false;
}
