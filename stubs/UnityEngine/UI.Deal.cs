// Stands in for UnityEngine.UI's Selectable colour block (the deal button reads its highlighted colour).
namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color highlightedColor;
    }

    public partial class Selectable
    {
        public ColorBlock colors = new ColorBlock { highlightedColor = new Color(0.9607843f, 0.9607843f, 0.9607843f, 1f) };
    }
}
