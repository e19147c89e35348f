/*
 * Rounds all four corners by half the image's shorter side; an 80 by 40 rect gets radius 20 on
 * every corner.
 */
using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// Represents a modifier with rounded corners
/// </summary>
[ModifierID("Round")]
public class RoundModifier : ProceduralImageModifier
{
    public override Vector4 CalculateRadius(Rect imageRect)
    {
        float min = Mathf.Min(imageRect.width / 2, imageRect.height / 2);
        return new Vector4(min, min, min, min);
    }
}
