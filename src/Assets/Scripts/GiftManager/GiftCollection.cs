using System.Collections.Generic;

public class GiftCollection
{
	public GiftDescription description;
	public List<string> userIds = new List<string>();

	public GiftCollection(GiftDescription description)
	{
		this.description = description;
	}
}
