// Stand-in for Unity's scene management and its UI, TextMeshPro, URP and navigation packages, not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public class Scene
    {
        public string name { get; internal set; }
        public bool isLoaded => Engine.scenes.Contains(this);
        public GameObject[] GetRootGameObjects() => Engine.objects.Where(o => o.transform.parent == null && o.scene == this).ToArray();
    }

    // Loads and unloads finish at the next frame (Engine.Frame).
    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadSceneAsync(string sceneName, LoadSceneMode mode) => Engine.pending.Add((sceneName, mode));
        public static void UnloadSceneAsync(string sceneName) => Engine.pending.Add(GetSceneByName(sceneName).isLoaded ? (sceneName, null) : throw new ArgumentException());
        public static Scene GetSceneByName(string name) => Engine.scenes.Find(s => s.name == name) ?? new Scene();
        public static void MoveGameObjectToScene(GameObject go, Scene scene) => go.loadedIn = scene;
        internal static void Loaded(Scene scene, LoadSceneMode mode) => sceneLoaded?.Invoke(scene, mode);
        internal static void Reset() => sceneLoaded = null;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        float current;

        public float value
        {
            get => current;
            // Only clamps to minValue through maxValue; unlike Unity's Slider, it raises no
            // onValueChanged event and has no wholeNumbers rounding.
            set => current = Math.Max(minValue, Math.Min(maxValue, value));
        }
    }

    public class Button : Behaviour { public bool interactable = true; }
    public class Text : Behaviour { public string text; }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour { public string text; }
}

namespace UnityEngine.Rendering
{
    public class VolumeComponentMenuAttribute : Attribute { public VolumeComponentMenuAttribute(string menu) { } }
    public class VolumeParameter<T> { public virtual T value { get; set; } }

    public class BoolParameter : VolumeParameter<bool> { public BoolParameter(bool value) => this.value = value; }
    public class TextureParameter : VolumeParameter<Texture> { public TextureParameter(Texture value) => this.value = value; }

    public class ClampedFloatParameter : VolumeParameter<float>
    {
        public float min, max;
        float current;

        public ClampedFloatParameter(float value, float min, float max)
        {
            this.min = min;
            this.max = max;
            this.value = value;
        }

        public override float value
        {
            get => current;
            set => current = Math.Clamp(value, min, max);
        }
    }

    public class VolumeComponent : ScriptableObject { public bool active = true; }

    public class VolumeProfile : ScriptableObject
    {
        public List<VolumeComponent> components = new();

        /// <summary>
        /// Adds a second component of the same type without complaint, unlike Unity, whose
        /// VolumeProfile.Add throws when that type is already present.
        /// </summary>
        public T Add<T>() where T : VolumeComponent, new()
        {
            var component = new T();
            components.Add(component);
            return component;
        }

        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            // OfType also matches subclasses of T, unlike Unity, which matches the exact type.
            component = components.OfType<T>().FirstOrDefault();
            return component != null;
        }
    }

    public class Volume : Behaviour { public VolumeProfile profile; }
    public class RenderPipelineAsset : ScriptableObject { }
    public static class GraphicsSettings { public static RenderPipelineAsset renderPipelineAsset; }
}

namespace UnityEngine.Rendering.Universal
{
    public class UniversalRenderPipelineAsset : RenderPipelineAsset { }

    public interface IPostProcessComponent
    {
        bool IsActive();
        bool IsTileCompatible();
    }
}

namespace UnityEngine.AI
{
    // No navigation here: building only records that it was built.
    public class NavMeshSurface : Behaviour
    {
        public bool built;
        public void BuildNavMesh() => built = true;
    }
}
