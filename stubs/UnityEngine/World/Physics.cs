// Stands in for Unity's layers, colliders and 2-D line casts (EdgeCollider2D segments only).
namespace UnityEngine
{
    public struct LayerMask
    {
        // Unity's built-in layers and the project's own (from 8 up).
        static readonly string[] s_Names = {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "3D Block", "Npc"
        };

        public static int NameToLayer(string name)
        {
            return string.IsNullOrEmpty(name) ? -1 : System.Array.IndexOf(s_Names, name);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>
        /// A zero-size box at the transform's position, even when disabled, in this stub; Unity
        /// gives the collider's real world bounds, and an empty box when it is disabled.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        // World-space box around the eight corners, through the transform (position, rotation, lossy scale).
        public override Bounds bounds
        {
            get
            {
                Vector3 e = size * 0.5f, lo = Vector3.zero, hi = Vector3.zero;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 c = new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z);
                    Vector3 w = transform.TransformPoint(center + c);
                    lo = i == 0 ? w : Vector3.Min(lo, w);
                    hi = i == 0 ? w : Vector3.Max(hi, w);
                }
                return new Bounds((lo + hi) * 0.5f, hi - lo);
            }
        }
    }

    public class Collider2D : Behaviour { }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float fraction;

        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics2D
    {
        const int DefaultRaycastLayers = ~(1 << 2);

        // The nearest point where the segment start→end meets an edge of an enabled EdgeCollider2D in the scene.
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit2D best = new RaycastHit2D { fraction = float.MaxValue };
            Vector2 r = end - start;
            foreach (EdgeCollider2D edge in Engine.SceneComponents<EdgeCollider2D>())
            {
                if (!edge.enabled || (layerMask & (1 << edge.gameObject.layer)) == 0 || edge.points == null) continue;
                Transform tr = edge.transform;
                for (int i = 0; i + 1 < edge.points.Length; i++)
                {
                    Vector2 a = tr.TransformPoint(edge.points[i]);
                    Vector2 b = tr.TransformPoint(edge.points[i + 1]);
                    float t;
                    if (Intersect(start, r, a, b - a, out t) && t < best.fraction)
                        best = new RaycastHit2D { collider = edge, point = start + r * t, fraction = t };
                }
            }
            return best.collider != null ? best : new RaycastHit2D();
        }

        // Segment p + t·r against segment q + u·s; t in [0,1] of the first touch.
        static bool Intersect(Vector2 p, Vector2 r, Vector2 q, Vector2 s, out float t)
        {
            t = 0f;
            float den = r.x * s.y - r.y * s.x;
            Vector2 qp = q - p;
            if (System.Math.Abs(den) < 1e-9f)
            {
                if (System.Math.Abs(qp.x * r.y - qp.y * r.x) > 1e-6f) return false;
                float rr = Vector2.Dot(r, r);
                // A cast of no length hits the edge it starts on (Unity's queries start in colliders).
                if (rr < 1e-12f) return (q + s * Mathf.Clamp01(Vector2.Dot(-qp, s) / Vector2.Dot(s, s)) - p).magnitude < 1e-4f;
                float t0 = Vector2.Dot(qp, r) / rr, t1 = Vector2.Dot(qp + s, r) / rr;
                float lo = System.Math.Max(System.Math.Min(t0, t1), 0f), hi = System.Math.Min(System.Math.Max(t0, t1), 1f);
                if (lo > hi) return false;
                t = lo;
                return true;
            }
            t = (qp.x * s.y - qp.y * s.x) / den;
            float u = (qp.x * r.y - qp.y * r.x) / den;
            const float eps = 1e-6f;
            if (t < -eps || t > 1f + eps || u < -eps || u > 1f + eps) return false;
            t = Mathf.Clamp01(t) + 0f;
            return true;
        }
    }
}
