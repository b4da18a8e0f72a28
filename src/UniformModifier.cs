using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// ProceduralImage modifier, which all corners have the same radius
/// </summary>
[ModifierID("Uniform")]
public class UniformModifier : ProceduralImageModifier {
    [SerializeField]
    private float radius = 0;

    public float Radius
    {
        get { return this.radius; }
        set { this.radius = value; }
    }

    /// <summary>
    /// Every corner gets the same radius whatever the rect size, with no clamping here.
    /// </summary>
    public override Vector4 CalculateRadius(Rect imageRect)
    {
        return new Vector4(radius, radius, radius, radius);
    }
}
