namespace Utils
{
	public enum TimeUnitStringFormat
	{
		Normal,
		Short,
		OneLetterAbbreviation
	}
}
