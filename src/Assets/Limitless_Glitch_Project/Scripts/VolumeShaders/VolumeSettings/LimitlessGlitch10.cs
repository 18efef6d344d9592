/*
 * Volume override that holds an outline width clamped to 0–0.5, a fade from 0 to 1 and an optional
 * mask texture. It reports itself active only while enable is set, and never tile-compatible.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[Serializable, VolumeComponentMenu("Limitless Glitch/Glitch10")]
public class LimitlessGlitch10 : VolumeComponent, IPostProcessComponent
{
    public BoolParameter enable = new BoolParameter(false);
    [Tooltip("Outline width")]
    public ClampedFloatParameter width = new ClampedFloatParameter(0.3f, 0f, 0.5f);
    [Tooltip("Effect fade")]
    public ClampedFloatParameter fade = new ClampedFloatParameter(1, 0f, 1f);
    [Space]
    [Tooltip("Mask texture")]
    public TextureParameter mask = new TextureParameter(null);




    public bool IsActive() => enable.value;
    public bool IsTileCompatible() => false;
}
