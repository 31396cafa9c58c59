namespace RenbeTra.Designer.Component.Interfaces
{	
	/// <summary>
	/// The DesignerHost draws shapes and trackers in the same pass.
	/// </summary>
	public enum RenderingSurfaceEnum
	{
		/// <summary>
		/// DesignerSurface: contains background and designed shapes
		/// TrackerSurface: contains selected shape's tracker
		/// PostRenderingSurface: may contains msg and/or temporary object e.g. line in progress
		/// </summary>
		DesignerSurface,
		TrackerSurface,
		PostRenderingSurface
	}
}
