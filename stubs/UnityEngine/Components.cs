// Stand-in for the Unity engine's built-in components and assets (Camera, Physics and colliders,
// Rigidbody, renderers, materials, Animator, AudioSource, GUIText): they hold their values and do
// no rendering, sound or physics step. Only the members the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;

        /// <summary>The first active Camera on an object tagged MainCamera.</summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    /// <summary>
    /// Rays are tested against the box of each enabled collider on an active object: the
    /// transform's position, one unit scaled by localScale. A collider the ray starts inside is not hit.
    /// </summary>
    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            Vector3 d = direction.normalized;
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
            {
                Vector3 center = c.transform.position, half = c.transform.localScale * 0.5f;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = axis == 0 ? origin.x - center.x : axis == 1 ? origin.y - center.y : origin.z - center.z;
                    float dir = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                    float h = System.Math.Abs(axis == 0 ? half.x : axis == 1 ? half.y : half.z);
                    if (System.Math.Abs(dir) < 1e-7f) { miss = o < -h || o > h; continue; }
                    float t1 = (-h - o) / dir, t2 = (h - o) / dir;
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (!miss && near <= far && near > 0 && near <= maxDistance)
                    hits.Add(new RaycastHit { collider = c, distance = near });
            }
            // Hits come back sorted nearest first here; Unity's RaycastAll returns them in no
            // guaranteed order, so callers relying on the order work only in this stub.
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, maxDistance);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new Shader, even for a name that doesn't exist; Unity's Shader.Find
        /// returns null when no such shader exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Shader shader;
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>
        /// Any name is stored and read back, with no parameters declared; Unity only keeps
        /// parameters the controller defines.
        /// </summary>
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
    }

    public struct AnimatorStateInfo
    {
        private readonly string stateName;

        public AnimatorStateInfo(string stateName, float normalizedTime)
        {
            this.stateName = stateName;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }

        public bool IsName(string name) { return name == stateName; }
    }

    /// <summary>
    /// The animator's host calls these as a state is entered, played and left.
    /// </summary>
    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, since no clip ends here; in Unity it turns false when a
        /// non-looping clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }
}
