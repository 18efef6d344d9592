/*
 * Volume override that combines an enable switch, a separate stop flag, fade, an amount up to 1.5,
 * a random activation chance and a cell size, plus an optional mask texture.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[Serializable, VolumeComponentMenu("Limitless Glitch/Glitch12")]
public class LimitlessGlitch12 : VolumeComponent, IPostProcessComponent
{
    public BoolParameter enable = new BoolParameter(false);
    [Tooltip("Stops effect without disabling it. Use it in your effect manipulation script")]
    public BoolParameter stop = new BoolParameter(false);
    [Tooltip("Effect fade")]
    public ClampedFloatParameter fade = new ClampedFloatParameter(1f, 0f, 1f);
    [Tooltip("Effect amount")]
    public ClampedFloatParameter amount = new ClampedFloatParameter(1f, 0f, 1.5f);
    [Tooltip("Random effect activation for short period of time. 0  = never activate effect, 1 = endless effect")]
    public ClampedFloatParameter randomActivateAmount = new ClampedFloatParameter(0.9f, 0f, 1f);
    /// <summary>
    /// Cell size defaults to 16 and is clamped between 0 and 24.
    /// </summary>
    [Tooltip("Cell size")]
    public ClampedFloatParameter size = new ClampedFloatParameter(16f, 0f, 24f);
    [Space]
    [Tooltip("Mask texture")]
    public TextureParameter mask = new TextureParameter(null);


    public bool IsActive() => enable.value;
    public bool IsTileCompatible() => false;
}
