using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// ProceduralImage modifier, which controls each corner radius independently
/// </summary>
[ModifierID("Free")]
public class FreeModifier : ProceduralImageModifier {
    [SerializeField]
    private Vector4 radius = Vector4.zero;
    
    public Vector4 Radius
    {
        get { return this.radius; }
        set { this.radius = value; }
    }

    /// <summary>
    /// Returns the stored radii unchanged. imageRect is ignored, so nothing here clamps the radii
    /// to the rect size.
    /// </summary>
    public override Vector4 CalculateRadius(Rect imageRect)
    {
        return this.radius;
    }
}
