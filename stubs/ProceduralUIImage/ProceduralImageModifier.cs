// Stand-in for the Procedural UI Image asset's modifier base (UnityEngine.UI.ProceduralImage): a
// modifier gives an image its four corner radii from the image's rectangle. Nothing is drawn, so
// a redraw request has nothing to rebuild.
using System;

namespace UnityEngine.UI.ProceduralImage
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ModifierID : Attribute
    {
        public string Name { get; private set; }
        public ModifierID(string name) { Name = name; }
    }

    public abstract class ProceduralImageModifier : MonoBehaviour
    {
        /// <summary>The radii of the image's four corners.</summary>
        public abstract Vector4 CalculateRadius(Rect imageRect);

        protected void SetVerticesDirty() { }
    }
}
