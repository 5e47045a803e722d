// Stand-ins for Unity's built-in components: plain state that a run can read back, with the real math
// for Transform and a Rigidbody that the player loop moves by its velocity.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }
    public enum ForceMode { Force, Impulse }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

        /// <summary>Moves along the local axes.</summary>
        public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return position + rotation * new Vector3(x * localScale.x, y * localScale.y, z * localScale.z);
        }
    }

    /// <summary>
    /// Nothing but velocity moves this body. No gravity, drag or collisions act on it, unlike
    /// Unity's Rigidbody, which uses gravity by default.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // The change lands on velocity at once, whereas Unity applies an added force in the
            // next physics step.
            velocity += force * (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime) / mass;
        }
    }

    public class Collider : Component { }

    /// <summary>What a physics engine hands to OnCollisionEnter.</summary>
    public class Collision
    {
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Collision(Collider collider) { this.collider = collider; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null) return c;
                }
                return null;
            }
        }
    }

    public class AudioClip : Object { }
    public class Material : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public int plays;
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        public void Play() { plays++; }
        public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public class Animation : Behaviour
    {
        public string playing;
        /// <summary>
        /// This stub returns true for any name, whereas Unity's Animation.Play returns false when
        /// no clip of that name exists.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class MeshRenderer : Renderer { }
}
