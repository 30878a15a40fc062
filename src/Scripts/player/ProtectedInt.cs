public class ProtectedInt
{
	private static System.Random random = new System.Random();

	private int key;
	private int maskedValue;
	private int checksum;

	public ProtectedInt(int value)
	{
		this.value = value;
	}

	public int value
	{
		get
		{
			return maskedValue ^ key;
		}
		set
		{
			key = random.Next();
			maskedValue = value ^ key;
			checksum = GetChecksum(value, key);
		}
	}

	public bool IsValid()
	{
		return checksum == GetChecksum(maskedValue ^ key, key);
	}

	private static int GetChecksum(int value, int key)
	{
		return ~value ^ (key * 31);
	}
}
