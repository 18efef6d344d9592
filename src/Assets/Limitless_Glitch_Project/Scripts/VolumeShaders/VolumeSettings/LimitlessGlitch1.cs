/*
 * Declares a volume setting that reports itself active only through its enable flag, with a
 * multiplier clamped to -2 through 2.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[Serializable, VolumeComponentMenu("Limitless Glitch/Glitch1")]
public class Limitless_Glitch1 : VolumeComponent, IPostProcessComponent
{
    public BoolParameter enable = new BoolParameter(false);
    [Tooltip("Effect multiplier")]
    public ClampedFloatParameter bMultiplier = new ClampedFloatParameter(0f, -2f, 2f);


    public bool IsActive() => enable.value;
    public bool IsTileCompatible() => false;
}
