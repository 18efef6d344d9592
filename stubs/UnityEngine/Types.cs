// Stand-in for the Unity engine, not Unity: the values, components, input and attributes that the scripts use.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Vector2Int
{
    public int x, y;

    public Vector2Int(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Quaternion
{
    N.Quaternion q;

    public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
    // Unity's order: z, then x, then y, in degrees.
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180) };
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

    public static Vector3 operator *(Quaternion a, Vector3 v)
    {
        N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), a.q);
        return new Vector3(r.X, r.Y, r.Z);
    }

    public override string ToString() => $"({q.X:F2}, {q.Y:F2}, {q.Z:F2}, {q.W:F2})";
}

public struct Ray
{
    public Vector3 origin, direction;

    public Ray(Vector3 origin, Vector3 direction)
    {
        this.origin = origin;
        this.direction = direction;
    }
}

public struct Color { public float r, g, b, a; public static readonly Color blue = new Color { b = 1, a = 1 }; }

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    /// <summary>
    /// Draws nothing here; Unity draws the ray in the Scene view.
    /// </summary>
    public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
}

public static class Random
{
    static System.Random random = new System.Random();
    /// <summary>
    /// Scales NextDouble, which stays below 1; Unity's float Range includes max as a possible
    /// result.
    /// </summary>
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Screen
{
    /// <summary>
    /// Fixed at 1920 by 1080 until SetResolution is called; Unity reports the real window size.
    /// </summary>
    public static int width { get; private set; } = 1920;
    public static int height { get; private set; } = 1080;

    public static void SetResolution(int width, int height, bool fullscreen)
    {
        Screen.width = width;
        Screen.height = height;
    }
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public enum KeyCode { Escape = 27 }
public static class Input { public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key); }
public class ScriptableObject : Object { }
public class Camera : Behaviour { }
public class Canvas : Behaviour { }
public class Texture : Object { }

public class RenderTexture : Texture
{
    public int width, height;
    // No GPU here: there is nothing to allocate or free.
    public void Create() { }
    public void Release() { }
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool isKinematic;
}

/// <summary>
/// Looks only on this object; Unity also searches parent objects for the Rigidbody.
/// </summary>
public class Collider : Component { public Rigidbody attachedRigidbody => GetComponent<Rigidbody>(); }
public class BoxCollider : Collider { public Vector3 size; }
public class CharacterController : Collider { public float height = 2; }

public class ControllerColliderHit
{
    public Collider collider;
    public Vector3 moveDirection;
}

public class SerializeField : Attribute { }
public class ExecuteAlways : Attribute { }
public class ExecuteInEditMode : Attribute { }
public class SpaceAttribute : Attribute { }
public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }
