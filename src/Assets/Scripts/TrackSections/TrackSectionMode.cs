namespace TrackSections
{
	public enum TrackSectionMode
	{
		Normal,
		Sliding,
		Flight
	}
}
