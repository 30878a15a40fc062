using System;
using System.Xml.Linq;

public class AudioChannelVolumeDebugDescription : DebugActionDescription
{
	public AudioChannelType channel;
	public float volume;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		channel = (AudioChannelType)Enum.Parse(typeof(AudioChannelType), Description.ParseStringXmlAttribute(element, "channel", "Music"), true);
		volume = Description.ParseFloatXmlAttribute(element, "volume", 1f);
	}

	public override void Start()
	{
		Utils.AudioUtils.SetVolume(volume, channel);
	}
}
