// Stand-in for the Unity engine, not Unity's own code: blank placeholders for cameras, rendering, sound and
// particles. They keep the state that the scripts set and draw or play nothing.
using System;

namespace UnityEngine {
    public class Camera : Behaviour {
        public bool orthographic;
    }

    public class Renderer : Component {
        public Material material = new Material();
        // Each copy of a renderer has a material of its own.
        internal override Component Copy() {
            Renderer r = (Renderer)base.Copy();
            r.material = new Material { color = material.color, shader = material.shader };
            return r;
        }
    }

    public class Material {
        public Color color = new Color(1, 1, 1);
        public Shader shader;
    }

    public class Shader : Object {
        public static Shader Find(string name) {
            return new Shader { name = name };
        }
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Component {
        public AudioClip clip;
        public bool loop;
        float level = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Kept within 0..1, as the engine does.
        /// </summary>
        public float volume {
            get { return level; }
            set { level = Math.Clamp(value, 0, 1); }
        }
        public void Play() {
            isPlaying = true;
        }
    }

    public class ParticleSystem : Component {
        public Color startColor;
        public int particleCount { get; private set; }
        public void Emit(int count) {
            particleCount += count;
        }
    }
}
