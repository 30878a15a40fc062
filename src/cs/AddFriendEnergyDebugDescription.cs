/*
 * Debug action that reads an integer "amount" attribute (0 when absent) and adds it to the local
 * player's friendEnergy on Start; a negative amount subtracts.
 */
using System.Xml.Linq;

/// <summary>
/// Add friend energy debug description.
/// </summary>
public class AddFriendEnergyDebugDescription : DebugActionDescription
{
	public int amount;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		amount = Description.ParseIntXmlAttribute(element, "amount", 0);
	}

	public override void Start()
	{
		MainController.instance.localPlayer.friendEnergy += amount;
	}
}
