// Stand-in for Unity's physics queries and the board's renderers: Physics.Raycast against
// BoxColliders (a box from the transform's position, scale and the collider's size; layer masks
// honoured; nearest hit first) and inert Renderer/MeshRenderer/SpriteRenderer/
// SkinnedMeshRenderer/Rigidbody/ParticleSystem holders. Nothing is simulated or drawn.
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public partial class Collider : Component
    {
        public bool enabled = true;
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public partial class Rigidbody : Component { }

    public partial class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SkinnedMeshRenderer : Renderer { }
    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public partial class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static partial class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float best = float.MaxValue;
            foreach (BoxCollider box in Engine.AllGameObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.GetComponents<BoxCollider>()).Where(b => b.enabled))
            {
                Vector3 half = Vector3.Scale(box.transform.lossyScale, box.size) * 0.5f;
                Vector3 c = box.transform.position + Vector3.Scale(box.transform.lossyScale, box.center);
                if (!Slab(ray.origin.x, ray.direction.x, c.x - half.x, c.x + half.x, out float n1, out float f1)
                    || !Slab(ray.origin.y, ray.direction.y, c.y - half.y, c.y + half.y, out float n2, out float f2)
                    || !Slab(ray.origin.z, ray.direction.z, c.z - half.z, c.z + half.z, out float n3, out float f3)) continue;
                float near = Mathf.Max(0f, Mathf.Max(n1, Mathf.Max(n2, n3))), far = Mathf.Min(f1, Mathf.Min(f2, f3));
                if (near > far || near > maxDistance || near >= best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = box, distance = near, point = ray.origin + ray.direction * near };
            }
            return hitInfo.collider != null;
        }

        private static bool Slab(float origin, float direction, float min, float max, out float near, out float far)
        {
            if (direction == 0f) { near = float.MinValue; far = float.MaxValue; return origin >= min && origin <= max; }
            float a = (min - origin) / direction, b = (max - origin) / direction;
            near = Mathf.Min(a, b); far = Mathf.Max(a, b);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public partial class Graphic
    {
        public Material material;
    }
}
