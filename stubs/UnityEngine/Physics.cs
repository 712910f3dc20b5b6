// Stand-in for the Unity engine: colliders, raycasts, rigidbodies with gravity, trigger callbacks, FixedJoint.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
        public Vector3 relativeVelocity { get; internal set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Rigidbody2D rigidbody => collider?.attachedRigidbody;
        public Vector2 relativeVelocity { get; internal set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => Physics.BodyOf<Rigidbody>(transform);
        // Without a shape of its own: a unit box scaled by the transform.
        public virtual Bounds bounds => Physics.BoxBounds(transform, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f));
        internal virtual bool Raycast(Ray ray, out float distance) => bounds.IntersectRay(ray, out distance);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
        public override Bounds bounds => Physics.BoxBounds(transform, center, size);
        // Slab test in the box's own space (the transform keeps the ray's parameter).
        internal override bool Raycast(Ray ray, out float distance)
        {
            distance = 0f;
            Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float tmin = 0f, tmax = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
                float ci = i == 0 ? center.x : i == 1 ? center.y : center.z, hi = Math.Abs(i == 0 ? size.x : i == 1 ? size.y : size.z) / 2f;
                if (Math.Abs(di) < 1e-9f) { if (oi < ci - hi || oi > ci + hi) return false; continue; }
                float t1 = (ci - hi - oi) / di, t2 = (ci + hi - oi) / di;
                tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return false;
            }
            // A ray that starts inside the box hits here at distance 0, while Unity's raycasts do
            // not detect colliders that contain the ray's origin.
            distance = tmin;
            return true;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody => Physics.BodyOf<Rigidbody2D>(transform);
        public virtual Bounds bounds => Physics.BoxBounds(transform, new Vector3(offset.x, offset.y, 0f), new Vector3(1f, 1f, 0f));
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
        public override Bounds bounds => Physics.BoxBounds(transform, new Vector3(offset.x, offset.y, 0f), new Vector3(size.x, size.y, 0f));
    }

    public class Rigidbody : Component
    {
        internal Vector3 force;
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z), ForceMode.Force);
        public void AddForce(float x, float y, float z, ForceMode mode) => AddForce(new Vector3(x, y, z), mode);
        public void AddForce(Vector3 f, ForceMode mode)
        {
            if (mode == ForceMode.Impulse) velocity += f * (1f / mass);
            else if (mode == ForceMode.VelocityChange) velocity += f;
            else force += mode == ForceMode.Force ? f * (1f / mass) : f;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }
    }

    public class Joint : Component
    {
        Rigidbody body;
        internal Vector3 offset, lastAnchor;
        public float breakForce { get; set; } = float.PositiveInfinity;
        // Connecting keeps the body where it is now, relative to the joint.
        public Rigidbody connectedBody
        {
            get => body;
            set
            {
                body = value;
                if (value is not null) { offset = transform.InverseTransformPoint(value.position); lastAnchor = value.position; }
            }
        }
    }

    public class FixedJoint : Joint { }

    public static class Physics
    {
        static readonly Vector3 defaultGravity = new Vector3(0f, -9.81f, 0f);
        public static Vector3 gravity { get; set; } = defaultGravity;
        static readonly HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();

        internal static void Reset() { gravity = defaultGravity; Physics2D.gravity = new Vector2(0f, -9.81f); touching.Clear(); }

        internal static T BodyOf<T>(Transform t) where T : Component
        {
            for (; t is not null; t = t.parent) { var b = t.go.GetComponent<T>(); if (b is not null) return b; }
            return null;
        }

        internal static Bounds BoxBounds(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 h = size * 0.5f, min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = min * -1f;
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = t.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
            return new Bounds((min + max) * 0.5f, max - min);
        }

        static List<T> Live<T>() where T : Component
        {
            var list = new List<T>();
            foreach (var go in World.objects)
                foreach (var c in go.components) if (c is T t && !go.destroyed && go.activeInHierarchy) list.Add(t);
            return list;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            bool hit = false;
            foreach (var c in Live<Collider>())
            {
                if (!c.enabled || !c.Raycast(ray, out float d) || d > best) continue;
                best = d; hit = true;
                hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
            }
            return hit;
        }
        public static bool Raycast(Ray ray, float maxDistance) => Raycast(ray, out _, maxDistance);
        public static bool Raycast(Ray ray) => Raycast(ray, out _, float.PositiveInfinity);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance);

        // One fixed step: forces and gravity, joints, then new overlaps send their callbacks.
        internal static void Step(float dt)
        {
            foreach (var rb in Live<Rigidbody>())
            {
                if (rb.isKinematic) { rb.force = default; continue; }
                rb.velocity += (rb.force + (rb.useGravity ? gravity : default)) * dt;
                rb.force = default;
                // The body moves by its velocity with no collision response, so it passes through
                // other colliders, where Unity's solver would stop it or push it apart.
                rb.position += rb.velocity * dt;
            }
            foreach (var rb in Live<Rigidbody2D>())
            {
                if (!rb.isKinematic) rb.velocity += Physics2D.gravity * (rb.gravityScale * dt);   // a kinematic 2D body still moves by its velocity
                Vector3 p = rb.transform.position;
                rb.transform.position = new Vector3(p.x + rb.velocity.x * dt, p.y + rb.velocity.y * dt, p.z);
            }
            foreach (var j in Live<Joint>())
            {
                Rigidbody b = j.connectedBody;
                if (b is null || b.destroyed || j.destroyed) continue;
                Vector3 anchor = j.transform.TransformPoint(j.offset), pull = anchor - b.position;
                float f = b.mass * pull.magnitude / (dt * dt);
                if (f > j.breakForce)
                {
                    World.DestroyNow(j, false);
                    j.gameObject.SendMessage("OnJointBreak", f, SendMessageOptions.DontRequireReceiver);
                    continue;
                }
                if (!b.isKinematic) b.velocity = (anchor - j.lastAnchor) * (1f / dt);
                b.position = anchor;
                j.lastAnchor = anchor;
            }
            // Contacts are judged on axis-aligned bounds and send only the Enter messages; Unity
            // also sends Stay and Exit messages, which never come here, although a pair that
            // separates and touches again sends Enter again.
            Contacts(Live<Collider>(), c => c.enabled, c => c.isTrigger, c => c.attachedRigidbody is not null, c => c.bounds, false);
            Contacts(Live<Collider2D>(), c => c.enabledSelf, c => c.isTrigger, c => c.attachedRigidbody is not null, c => c.bounds, true);
        }

        static void Contacts<T>(List<T> all, Func<T, bool> on, Func<T, bool> trigger, Func<T, bool> hasBody, Func<T, Bounds> boundsOf, bool flat) where T : Component
        {
            var now = new List<(T, T)>();
            for (int i = 0; i < all.Count; i++)
            {
                if (!on(all[i])) continue;
                Bounds a = boundsOf(all[i]);
                for (int k = i + 1; k < all.Count; k++)
                {
                    if (!on(all[k]) || (!hasBody(all[i]) && !hasBody(all[k])) || ReferenceEquals(all[i].go, all[k].go)) continue;
                    Bounds b = boundsOf(all[k]);
                    if (Overlap(a, b, flat)) now.Add((all[i], all[k]));
                }
            }
            var keep = new HashSet<(Component, Component)>();
            foreach (var (x, y) in now)
            {
                keep.Add((x, y));
                if (!touching.Add((x, y))) continue;
                if (x.destroyed || y.destroyed) continue;
                bool trig = trigger(x) || trigger(y);
                Touch(x, y, trig, flat); Touch(y, x, trig, flat);
            }
            touching.RemoveWhere(p => (p.Item1 is T) && !keep.Contains(p));
        }

        static void Touch(Component self, Component other, bool trigger, bool flat)
        {
            if (self.destroyed || other.destroyed) return;
            object arg = trigger ? other : flat ? new Collision2D { collider = (Collider2D)other } : new Collision { collider = (Collider)other };
            string msg = (trigger ? "OnTriggerEnter" : "OnCollisionEnter") + (flat ? "2D" : "");
            self.gameObject.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
            // As in Unity, a collider on a child of a body also reports to the body's object.
            Component body = self is Collider c ? c.attachedRigidbody : ((Collider2D)self).attachedRigidbody;
            if (body is not null && body.gameObject != self.gameObject) body.gameObject.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
        }

        static bool Overlap(Bounds a, Bounds b, bool flat)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y
                && (flat || (amin.z <= bmax.z && bmin.z <= amax.z));
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);
    }
}
