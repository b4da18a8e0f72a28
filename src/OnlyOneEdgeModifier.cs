using UnityEngine;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// ProceduralImage modifier, which rounds only the corners of one edge
/// </summary>
[ModifierID("Only One Edge")]
public class OnlyOneEdgeModifier : ProceduralImageModifier
{
    [SerializeField]
    private float radius = 0;

    [SerializeField]
    private ProceduralImageEdge side;

    public float Radius
    {
        get { return this.radius; }
        set { this.radius = value; }
    }

    /// <summary>
    /// The side, where the rounding will be done
    /// </summary>
    public ProceduralImageEdge Side
    {
        get { return this.side; }
        set { this.side = value; }
    }

    public override Vector4 CalculateRadius(Rect imageRect)
    {
        // Each edge rounds the two corners it touches in the top-left, top-right, bottom-right,
        // bottom-left order. For example, Right fills components 1 and 2.
        switch (side)
        {
            case ProceduralImageEdge.Top:
                return new Vector4(radius, radius, 0, 0);
            case ProceduralImageEdge.Right:
                return new Vector4(0, radius, radius, 0);
            case ProceduralImageEdge.Bottom:
                return new Vector4(0, 0, radius, radius);
            case ProceduralImageEdge.Left:
                return new Vector4(radius, 0, 0, radius);
            default:
                // This is only reached for a value outside the four members, and it leaves every
                // corner square.
                return new Vector4(0, 0, 0, 0);
        }
    }

    /// <summary>
    /// enumerator for the four sides of any Rect
    /// </summary>
    public enum ProceduralImageEdge
    {
        /// <summary>
        /// Unity serializes enum fields by their integer value, so reordering these members changes
        /// the side stored in existing assets.
        /// </summary>
        Top,
        Bottom,
        Left,
        Right
    }
}
