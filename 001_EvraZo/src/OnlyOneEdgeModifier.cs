/*
 * Rounds only the two corners along one chosen side of a procedural image and leaves the other two
 * square. It uses a single radius, clamped to half the image's width and half its height.
 */
using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// Represents a modifier with eq edged corners
/// </summary>
[ModifierID("Only One Edge")]
public class OnlyOneEdgeModifier : ProceduralImageModifier
{
    public enum ProceduralImageEdge
    {
        Top,
        Bottom,
        Left,
        Right
    }

    [SerializeField]
    private float radius;
    public float Radius { get { return radius; } set { radius = value; } }

    [SerializeField]
    private ProceduralImageEdge side;
    public ProceduralImageEdge Side { get { return side; } set { side = value; } }

    public override Vector4 CalculateRadius(Rect imageRect)
    {
        // Example: radius 20 on a 30 by 100 rect gives min(20, 15, 50) = 15.
        float min = Mathf.Min(Mathf.Min(radius, imageRect.width / 2), imageRect.height / 2);

        Vector4 tl, tr, bl, br;

        // An unknown side falls through default to Top. Each corner is built as a uniform vector,
        // so every component of it holds the same value.
        switch (side)
        {
            default:
            case ProceduralImageEdge.Top:
                tl = new Vector4(min, min, min, min);
                tr = new Vector4(min, min, min, min);
                bl = new Vector4(0, 0, 0, 0);
                br = new Vector4(0, 0, 0, 0);
                break;

            case ProceduralImageEdge.Bottom:
                tl = new Vector4(0, 0, 0, 0);
                tr = new Vector4(0, 0, 0, 0);
                bl = new Vector4(min, min, min, min);
                br = new Vector4(min, min, min, min);
                break;

            case ProceduralImageEdge.Left:
                tl = new Vector4(min, min, min, min);
                tr = new Vector4(0, 0, 0, 0);
                bl = new Vector4(min, min, min, min);
                br = new Vector4(0, 0, 0, 0);
                break;

            case ProceduralImageEdge.Right:
                tl = new Vector4(0, 0, 0, 0);
                tr = new Vector4(min, min, min, min);
                bl = new Vector4(0, 0, 0, 0);
                br = new Vector4(min, min, min, min);
                break;
        }

        // Packs top-left, top-right, bottom-left and bottom-right into x, y, z and w. With side
        // Left and the example above, the result is (15, 0, 15, 0).
        return new Vector4(
            tl.x,
            tr.y,
            bl.z,
            br.w
        );
    }
}
