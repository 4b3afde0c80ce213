// A plain stand-in for the Unity engine, written for this game: sound, animation, lights,
// particles, materials and the camera only keep the state the scripts set; nothing is rendered or
// heard.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        [NonSerialized] public bool isPlaying;
        /// <summary>How often Play was called.</summary>
        [NonSerialized] public int playCount;

        public void Play() { isPlaying = true; playCount++; }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        [NonSerialized] public string state;

        public void Play(string stateName) { state = stateName; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class ParticleSystem : Component
    {
        [NonSerialized] public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material(string name, Color color) { this.name = name; this.color = color; }
        public Material(Material source) : this(source.name, source.color) { }
    }

    public class MeshRenderer : Component
    {
        Material[] m_Materials = new Material[0];
        [NonSerialized] bool m_Instanced;

        /// <summary>This renderer's own copies of its materials, made on first use, as Unity does.</summary>
        public Material[] materials
        {
            get
            {
                if (!m_Instanced)
                {
                    m_Materials = Array.ConvertAll(m_Materials, m => new Material(m));
                    m_Instanced = true;
                }
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = (Material[])value.Clone(); m_Instanced = false; }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;
        const float PixelHeight = 1080f;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                var go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        /// <summary>Screen pixels of an orthographic view PixelHeight high; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float half = PixelHeight / 2;
            return new Vector3(half * aspect + local.x / orthographicSize * half, half + local.y / orthographicSize * half, local.z);
        }
    }

    public struct LayerMask { }
}
