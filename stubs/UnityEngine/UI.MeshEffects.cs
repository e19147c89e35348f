// Part of the Unity engine stand-in: the UI mesh effects (UnityEngine.UI BaseMeshEffect and
// Shadow) with the VertexHelper that hands a graphic's triangles to them. Nothing is drawn: the
// vertices are kept as a list of triangles, so an effect's changes can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
    }
}

namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour
    {
        public virtual bool IsActive() { return enabled && gameObject.activeInHierarchy; }
    }
}

namespace UnityEngine.UI
{
    public partial class VertexHelper
    {
        private readonly List<UIVertex> triangles = new List<UIVertex>();
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(triangles); }
        public void Clear() { triangles.Clear(); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { triangles.AddRange(verts); }
    }

    public abstract partial class BaseMeshEffect : EventSystems.UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>Adds a copy of the graphic's triangles, moved by effectDistance, drawn behind them.</summary>
    public partial class Shadow : BaseMeshEffect
    {
        [SerializeField] private Vector2 m_EffectDistance = new Vector2(1f, -1f);
        public Vector2 effectDistance { get { return m_EffectDistance; } set { m_EffectDistance = value; } }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            List<UIVertex> shadow = new List<UIVertex>();
            foreach (UIVertex v in verts)
            {
                UIVertex s = v;
                s.position = new Vector3(v.position.x + effectDistance.x, v.position.y + effectDistance.y, v.position.z);
                shadow.Add(s);
            }
            vh.Clear();
            vh.AddUIVertexTriangleStream(shadow);
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
