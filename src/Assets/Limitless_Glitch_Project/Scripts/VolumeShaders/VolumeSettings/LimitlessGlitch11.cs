/*
 * Volume override for floating lines with an amount clamped to 0–0.02 (default 0.0021), plus a
 * line count and a speed, each 0–10 with default 1. It also takes an optional mask texture, and
 * IsActive simply mirrors enable.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[Serializable, VolumeComponentMenu("Limitless Glitch/Glitch11")]
public class LimitlessGlitch11 : VolumeComponent, IPostProcessComponent
{
    public BoolParameter enable = new BoolParameter(false);
    [Tooltip("Effect amount")]
    public ClampedFloatParameter amount = new ClampedFloatParameter(0.0021f, 0f, 0.02f);
    [Tooltip("Floating Lines Amount")]
    public ClampedFloatParameter linesAmount = new ClampedFloatParameter(1f, 0f, 10);
    [Tooltip("Lines speed")]
    public ClampedFloatParameter speed = new ClampedFloatParameter(1f, 0, 10);
    [Space]
    [Tooltip("Mask texture")]
    public TextureParameter mask = new TextureParameter(null);


    public bool IsActive() => enable.value;
    public bool IsTileCompatible() => false;
}
