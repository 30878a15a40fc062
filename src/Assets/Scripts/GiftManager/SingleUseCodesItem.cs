using System.Collections.Generic;
using System.IO;
using Item;

public class SingleUseCodesDescription : ItemDescription
{
	public override BaseItem CreateItem()
	{
		return new SingleUseCodesItem(this);
	}
}

public class SingleUseCodesItem : BaseItem
{
	private HashSet<string> codes = new HashSet<string>();

	public SingleUseCodesItem(SingleUseCodesDescription description) : base(description)
	{
	}

	public bool IsCodeClaimed(string code)
	{
		return codes.Contains(code);
	}

	public void AddCode(string code)
	{
		codes.Add(code);
	}

	protected override void WriteSaveDataImpl(BinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);

		writer.Write(codes.Count);
		foreach (string code in codes)
		{
			writer.Write(code);
		}
	}

	protected override void ReadSaveDataImpl(BinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);

		codes.Clear();
		int count = reader.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			codes.Add(reader.ReadString());
		}
	}
}
