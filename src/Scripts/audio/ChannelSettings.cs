/// <summary>
/// Per-channel audio state: a mute flag and a volume that starts at full (1.0).
/// </summary>
public class ChannelSettings
{
    public bool isMuted;
    public float volume = 1.0f;
}
