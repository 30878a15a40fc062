public enum AudioChannelType
{
	Music,
	Environment,
	Character,
	UI_Menu,
	UI_Collect
}
