/*
 * Gives a procedural image four separately set corner radii, each clamped to half the image's
 * width and half its height.
 */
using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// Represents a modifier with free corners
/// </summary>
[ModifierID("Free")]
public class FreeModifier : ProceduralImageModifier
{
    [SerializeField]
    private Vector4 radius;
    public Vector4 Radius { get { return radius; } set { radius = value; } }

    /// <summary>
    /// Example: radius (10, 40, 0, 5) on a 60 by 50 rect becomes (10, 25, 0, 5), because half the
    /// height is 25.
    /// </summary>
    public override Vector4 CalculateRadius(Rect imageRect)
    {
        return new Vector4(
            Mathf.Min(radius.x, imageRect.width / 2, imageRect.height / 2),
            Mathf.Min(radius.y, imageRect.width / 2, imageRect.height / 2),
            Mathf.Min(radius.z, imageRect.width / 2, imageRect.height / 2),
            Mathf.Min(radius.w, imageRect.width / 2, imageRect.height / 2)
            );
    }

    /// <summary>
    /// Marks the vertices dirty when values change in the Inspector, so edited radii are redrawn.
    /// </summary>
    protected void OnValidate()
    {
        SetVerticesDirty();
    }
}
