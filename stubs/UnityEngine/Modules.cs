// Stand-in for the Unity engine, not the engine: plain sound, animation, sprite, UI, mixer,
// navigation and scene-management members, with no engine behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Keeps its parameters; a trigger reads as a set bool, as on Unity's.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value;
    }

    public class SpriteRenderer : Component { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value, minValue, maxValue;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name) => this.name = name;
        public string name { get; }
    }

    public static class SceneManager
    {
        static Scene active;

        /// <summary>The host builds the new scene's objects here.</summary>
        public static event Action<Scene> sceneLoaded;

        /// <summary>Takes effect at the end of the frame: the scene's objects are destroyed and the host builds the new one.</summary>
        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);

        public static Scene GetActiveScene() => active;

        internal static void Loaded(Scene scene)
        {
            active = scene;
            sceneLoaded?.Invoke(scene);
        }
    }
}
