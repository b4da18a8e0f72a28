namespace MagneticScrollView
{
	/// <summary>
	/// Alignment of items.
	/// </summary>
	public enum Alignment
	{	
		/// <summary>
		/// Display items aligned horizontally for free scroll or left-to-right.
		/// </summary>
		Horizontal,

		/// <summary>
		///  Display items aligned vertically for free scroll or top-to-bottom.
		/// </summary>
		Vertical
	}

	/// <summary>
	/// Curvature of the layout.
	/// </summary>
	public enum Curvature
	{

		/// <summary>
		/// The layout is convex (like a belly).
		/// </summary>
		Convex = -1,		

		/// <summary>
		/// The layout is concave (like a mouth).
		/// </summary>
		Concave = 1,
	}

	/// <summary>
	/// Layout modes.
	/// </summary>
	public enum LayoutMode { 
		/// <summary>
		/// The layout moves in a circular orbit.
		/// </summary>
		Circular, 

		/// <summary>
		/// The layout moves in a linear orbit
		/// </summary>
		Linear 
	};

	/// <summary>
	/// Sign.
	/// </summary>
	public enum Sign { 
		/// <summary>
		/// Positive sign (+).
		/// </summary>
		Positive = 1,		

		/// <summary>
		/// Negative sign (-).
		/// </summary>
		Negative = -1		
	};

	/// <summary>
	/// Resize modes.
	/// </summary>
	public enum ResizeMode { 
        /// <summary>
        /// Controller will resize items to preset size. If viewers' size changed, the controller only readjustes elements and does not change sizes.
        /// </summary>
        PresetSize,		
        /// <summary>
        /// Controller will both resize items and set viewers' width to fit elements. Disables horizotal margin. (Only viewers with size divisible by item size will fit automatically)
        /// </summary>
        FitToViewport,	
        /// <summary>
        /// Controller will readjust viewers' and elements' sizes according to itemPadding and viewerOffset.
        /// </summary>
        Free			 
	};

	/// <summary>
	/// Controls a snapping methods.
	/// </summary>
	public enum SnapMode
	{
		/// <summary>
		/// Swiping action movement is equal to the finger movement.
		/// </summary>
		Swipe,

		/// <summary>
		/// Snap the layout to the nearest item.
		/// </summary>
		SnapToNearest,

		/// <summary>
		/// Enable swipe to change the target and it will snap to it.
		/// </summary>
		Both,

		/// <summary>
		/// No animation to the target at all. 
		/// </summary>
		None,
	}

	/// <summary>
	/// The speed calculated from the swiping action.
	/// </summary>
	public enum Swipe
	{
		/// <summary>
		/// Cancel is the first member, so it is the default value of any Swipe field.
		/// </summary>
		Cancel,
		Up,
		Down,
		Right,
		Left
	}
}
