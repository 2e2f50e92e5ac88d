namespace SVGImporter.Utils { 
	/// <summary>
	/// Stroke linejoin attribute.
	/// </summary>
	public enum StrokeLineJoin {
		miter,
		miterClip,
		round,
		bevel,
	}
}
