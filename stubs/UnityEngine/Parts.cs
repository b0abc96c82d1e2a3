// Stand-in for the Unity engine (UnityEngine, UnityEngine.Audio): physics parts, sprites, particles,
// sound, materials and the screen. Nothing here simulates or draws: no gravity, no collision
// detection; the host says when a part hits something (GameObject.SendMessage).
using System.Collections.Generic;

namespace UnityEngine
{
    // Velocity stays as set: nothing simulates it.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public struct ContactPoint
    {
        public Collider thisCollider;
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
    }

    public class Sprite : Object
    {
    }

    public class ParticleSystem : Component
    {
        bool emitting;

        public bool isPlaying { get; private set; }

        public EmissionModule emission
        {
            get { return new EmissionModule { system = this }; }
        }

        public struct EmissionModule
        {
            internal ParticleSystem system;

            public bool enabled
            {
                get { return system.emitting; }
                set { system.emitting = value; }
            }
        }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            // Plays nothing, unlike Unity; only the clip's name is logged.
            Debug.Log("Sound " + clip.name);
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color GetColor(string property)
        {
            return colors.TryGetValue(property, out Color color) ? color : Color.white;
        }

        public void SetColor(string property, Color color)
        {
            colors[property] = color;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    // The device's screen, set by the host.
    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>
        /// Always true here, storing any name; Unity returns false for a name the mixer does not
        /// expose. GetFloat gives false until SetFloat ran.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }
}
