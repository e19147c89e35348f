/*
 * Rounds all four corners of a procedural image by one radius, clamped to half the width and half
 * the height.
 */
using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// Represents a modifier with eq sized corners
/// </summary>
[ModifierID("Uniform")]
public class UniformModifier : ProceduralImageModifier
{
    [SerializeField]
    private float radius;
    public float Radius { get { return radius; } set { radius = value; } }
    
    public override Vector4 CalculateRadius(Rect imageRect)
    {
        // Example: radius 12 on a 20 by 100 rect becomes 10 for every corner.
        var min = Mathf.Min(Mathf.Min(radius, imageRect.width / 2), imageRect.height / 2);
        return new Vector4(min, min, min, min);
    }
}
