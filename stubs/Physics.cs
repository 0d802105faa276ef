// Stand-in for the game engine's physics and camera (UnityEngine): colliders as axis-aligned
// boxes, raycasts, character-controller contacts, and a perspective camera. No physics simulation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }

        /// <summary>
        /// The box is axis-aligned and ignores the transform's rotation, unlike Unity's colliders,
        /// which turn with the object.
        /// </summary>
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(s, LocalCenter);
            Vector3 size = Vector3.Scale(s, LocalSize);
            Vector3 half = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) * 0.5f;
            min = c - half;
            max = c + half;
        }

        internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
        public CharacterController controller { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    /// <summary>Rigidbody contacts are not simulated; the type is here for the scripts' handlers.</summary>
    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    /// <summary>A capsule kept as a box of radius and height; moving it reports what it touches.</summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center = Vector3.zero;
        private HashSet<Collider> triggersInside = new HashSet<Collider>();
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, height, radius * 2f); } }
        internal override void ResetForClone() { triggersInside = new HashSet<Collider>(); }

        /// <summary>
        /// The y speed is kept and no gravity is added, unlike Unity's SimpleMove, which ignores y
        /// and applies gravity.
        /// </summary>
        public void SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime); }

        public void Move(Vector3 motion)
        {
            // The full motion is applied even into solid colliders, which are only reported,
            // unlike Unity, where the controller stops and slides along them.
            transform.position += motion;
            if (!Live) return;
            Bounds(out Vector3 min, out Vector3 max);
            foreach (var other in Physics.AllColliders())
            {
                if (other.gameObject == gameObject || Physics.Ignored(this, other)) continue;
                other.Bounds(out Vector3 omin, out Vector3 omax);
                bool touching = min.x <= omax.x && max.x >= omin.x && min.y <= omax.y && max.y >= omin.y && min.z <= omax.z && max.z >= omin.z;
                if (!other.isTrigger)
                {
                    if (touching) Physics.SendTo(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = other, controller = this });
                }
                else if (touching && triggersInside.Add(other))
                {
                    // Only entering is reported: leaving a trigger just drops it from
                    // triggersInside and sends no OnTriggerExit, unlike Unity.
                    Physics.SendTo(gameObject, "OnTriggerEnter", other);
                    Physics.SendTo(other.gameObject, "OnTriggerEnter", this);
                }
                else if (!touching) triggersInside.Remove(other);
            }
        }
    }

    public static class Physics
    {
        internal static readonly HashSet<KeyValuePair<Collider, Collider>> ignored = new HashSet<KeyValuePair<Collider, Collider>>();

        public static void IgnoreCollision(Collider a, Collider b)
        {
            ignored.Add(new KeyValuePair<Collider, Collider>(a, b));
            ignored.Add(new KeyValuePair<Collider, Collider>(b, a));
        }

        internal static bool Ignored(Collider a, Collider b) { return ignored.Contains(new KeyValuePair<Collider, Collider>(a, b)); }

        internal static List<Collider> AllColliders()
        {
            var list = new List<Collider>();
            foreach (var go in Engine.objects.ToArray())
                foreach (var c in go.components) if (c is Collider col && col.Live) list.Add(col);
            return list;
        }

        internal static void SendTo(GameObject target, string message, params object[] args)
        {
            // Disabled scripts get nothing here, unlike Unity, which sends trigger messages to
            // disabled MonoBehaviours too.
            foreach (var c in target.components.ToArray())
                if (c is MonoBehaviour m && m.isActiveAndEnabled) m.Send(message, args);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }

        /// <summary>The nearest enabled collider of an active object along the ray; one the ray starts inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (var c in AllColliders())
            {
                c.Bounds(out Vector3 min, out Vector3 max);
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                if (!Slab(origin.x, d.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
                    || !Slab(origin.z, d.z, min.z, max.z, ref near, ref far)) continue;
                if (near < 0 || near > far || near > maxDistance || near >= best) continue;
                best = near;
                hit = new RaycastHit { collider = c, distance = near, point = origin + d * near };
            }
            return hit.collider != null;
        }

        private static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return true;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;

        /// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.objects)
                    if (!go.destroyed && go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera cam && cam.enabled) return cam;
                return null;
            }
        }

        private float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
        private float Aspect { get { return (float)Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 p)
        {
            float x = (2f * p.x / Screen.width - 1f) * TanHalf * Aspect, y = (2f * p.y / Screen.height - 1f) * TanHalf;
            Vector3 dir = transform.rotation * new Vector3(x, y, 1f);
            return new Ray(transform.position + dir * nearClipPlane, dir);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((v.x / v.z / (TanHalf * Aspect) + 1f) * 0.5f * Screen.width, (v.y / v.z / TanHalf + 1f) * 0.5f * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float x = (2f * p.x / Screen.width - 1f) * TanHalf * Aspect, y = (2f * p.y / Screen.height - 1f) * TanHalf;
            return transform.position + transform.rotation * (new Vector3(x, y, 1f) * p.z);
        }
    }
}
