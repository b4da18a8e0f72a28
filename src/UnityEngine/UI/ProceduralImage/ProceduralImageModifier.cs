using UnityEngine;
using UnityEngine.UI.ProceduralImage;

namespace UnityEngine.UI.ProceduralImage
{
    /// <summary>
    /// This attribute applies to subclasses as well, so a GameObject can carry only one modifier
    /// and one source of corner radii.
    /// </summary>
    [DisallowMultipleComponent]
    public abstract class ProceduralImageModifier : MonoBehaviour 
    {
        /// <summary>
        /// Calculates the radius of each corner, the Vector4 object corresponds to the default vector in CSS
        /// The input is less or equal the size of the imageRect
        /// </summary>
        /// <param name="imageRect">the rect, that contains the image</param>
        /// <returns>the radius for each corner in the CSS order: top-left, top-right, bottom-right, bottom-left</returns>
        public abstract Vector4 CalculateRadius(Rect imageRect);

    }
}
