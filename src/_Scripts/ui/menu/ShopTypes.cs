public enum ResourceType
{
	Gold,
	Gems
}

public enum Anchor
{
	CENTER
}
