using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// ProceduralImage modifier, which makes shape round no matter what shape its in
/// </summary>
[ModifierID("Round")]
public class RoundModifier : ProceduralImageModifier {

    public override Vector4 CalculateRadius(Rect imageRect)
    {
        //we are going to need the shortest side of the shape
        float minSize = Mathf.Min(imageRect.width, imageRect.height) * 0.5f;

        // Half the shorter side gives fully rounded short ends. For example, a 200x80 rect gets 40
        // on every corner.
        return new Vector4(minSize, minSize, minSize, minSize);
    }
}
