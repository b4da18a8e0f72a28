namespace UnityEngine.UI.ProceduralImage
{
    /// <summary>
    /// all variable we are going to need in order to make the image UI element
    /// are stored in here
    /// </summary>
    public struct ProceduralImageMaterialInfo
    {
        public float width, height, pixelWorldScale, borderWidth;
        /// <summary>
        /// Per-corner radii in the order top-left, top-right, bottom-right, bottom-left, as
        /// ProceduralImageModifier returns them.
        /// </summary>
        public Vector4 radius;

        public ProceduralImageMaterialInfo(float width, float height, float pixelWorldScale,
             Vector4 radius, float borderWidth)
        {
            this.width = width;
            this.height = height;
            this.pixelWorldScale = pixelWorldScale;
            this.radius = radius;
            this.borderWidth = borderWidth;
        }

        public override string ToString()
        {
            // In this text, pws is pixelWorldScale and bw is borderWidth.
            return string.Format("width:{0},height:{1},pws:{2},radius:{3},bw:{4}",
                width, height, pixelWorldScale, radius, borderWidth);
        }
    }
}
