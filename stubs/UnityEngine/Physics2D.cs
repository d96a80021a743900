// Stand-in for the Unity engine, not Unity's code: 2D physics without gravity or collision
// response. Bodies move by their velocity, colliders are axis-aligned boxes, and trigger boxes send
// OnTriggerEnter2D / OnTriggerExit2D.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Impulse,
    }

    public struct RaycastHit2D
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force / mass;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual Vector2 center
        {
            get { return transform.position; }
        }

        internal virtual Vector2 half
        {
            get { return Vector2.zero; }
        }

        internal bool Overlaps(Collider2D other)
        {
            return Mathf.Abs(center.x - other.center.x) <= half.x + other.half.x
                && Mathf.Abs(center.y - other.center.y) <= half.y + other.half.y;
        }

        public bool IsTouchingLayers(int layerMask)
        {
            foreach (Collider2D other in Physics2D.Colliders())
                if (other.gameObject != gameObject && (layerMask & 1 << other.gameObject.layer) != 0 && Overlaps(other))
                    return true;
            return false;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal override Vector2 center
        {
            get { return (Vector2)transform.position + offset; }
        }

        internal override Vector2 half
        {
            get { return size / 2; }
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = System.Array.IndexOf(Engine.layerNames, name);
                if (layer >= 0)
                    mask |= 1 << layer;
            }
            return mask;
        }
    }

    public static class Physics2D
    {
        internal static List<Collider2D> Colliders()
        {
            return Engine.Live<Collider2D>().FindAll(c => c.enabled);
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (Collider2D collider in Colliders())
            {
                if ((layerMask & 1 << collider.gameObject.layer) == 0)
                    continue;
                Vector2 nearest = new Vector2(
                    Mathf.Max(collider.center.x - collider.half.x, Mathf.Min(point.x, collider.center.x + collider.half.x)),
                    Mathf.Max(collider.center.y - collider.half.y, Mathf.Min(point.y, collider.center.y + collider.half.y)));
                if (Vector2.Distance(nearest, point) <= radius)
                    return collider;
            }
            return null;
        }

        // Compares this frame's trigger overlaps with the last frame's and sends the changes to the
        // behaviours of both objects that are still there.
        internal static void SendTriggers(HashSet<(Collider2D, Collider2D)> overlaps)
        {
            List<Collider2D> colliders = Colliders();
            HashSet<(Collider2D, Collider2D)> current = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b))
                        current.Add((a, b));
                }
            foreach (var pair in new List<(Collider2D, Collider2D)>(overlaps))
                if (!current.Contains(pair))
                {
                    overlaps.Remove(pair);
                    Send(pair.Item1, pair.Item2, "OnTriggerExit2D");
                    Send(pair.Item2, pair.Item1, "OnTriggerExit2D");
                }
            foreach (var pair in current)
                if (overlaps.Add(pair))
                {
                    Send(pair.Item1, pair.Item2, "OnTriggerEnter2D");
                    Send(pair.Item2, pair.Item1, "OnTriggerEnter2D");
                }
        }

        static void Send(Collider2D to, Collider2D other, string message)
        {
            if (!to || !to.gameObject.activeInHierarchy)
                return;
            foreach (MonoBehaviour behaviour in to.GetComponents<MonoBehaviour>())
                Engine.Send(behaviour, message, other);
        }
    }
}
