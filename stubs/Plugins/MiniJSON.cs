// Stand-in for Prime31's MiniJSON and MiniJsonExtensions: a small JSON reader.
using System;
using System.Collections;
using System.Globalization;
using System.Text;

public class MiniJSON
{
	string json;
	int index;

	public static object jsonDecode(string json)
	{
		if (json == null)
		{
			return null;
		}
		MiniJSON parser = new MiniJSON();
		parser.json = json;
		try
		{
			object value = parser.ReadValue();
			parser.SkipWhite();
			return parser.index == json.Length ? value : null;
		}
		catch (Exception)
		{
			return null;
		}
	}

	void SkipWhite()
	{
		while (index < json.Length && char.IsWhiteSpace(json[index]))
		{
			index++;
		}
	}

	void Expect(char c)
	{
		SkipWhite();
		if (json[index++] != c)
		{
			throw new FormatException();
		}
	}

	bool Next(char c)
	{
		SkipWhite();
		if (json[index] != c)
		{
			return false;
		}
		index++;
		return true;
	}

	object ReadValue()
	{
		SkipWhite();
		char c = json[index];
		if (c == '{')
		{
			Hashtable table = new Hashtable();
			index++;
			if (Next('}'))
			{
				return table;
			}
			do
			{
				SkipWhite();
				string key = ReadString();
				Expect(':');
				table[key] = ReadValue();
			}
			while (Next(','));
			Expect('}');
			return table;
		}
		if (c == '[')
		{
			ArrayList list = new ArrayList();
			index++;
			if (Next(']'))
			{
				return list;
			}
			do
			{
				list.Add(ReadValue());
			}
			while (Next(','));
			Expect(']');
			return list;
		}
		if (c == '"')
		{
			return ReadString();
		}
		if (Word("true"))
		{
			return true;
		}
		if (Word("false"))
		{
			return false;
		}
		if (Word("null"))
		{
			return null;
		}
		int start = index;
		while (index < json.Length && "+-0123456789.eE".IndexOf(json[index]) >= 0)
		{
			index++;
		}
		return double.Parse(json.Substring(start, index - start), NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	bool Word(string word)
	{
		if (string.CompareOrdinal(json, index, word, 0, word.Length) != 0)
		{
			return false;
		}
		index += word.Length;
		return true;
	}

	string ReadString()
	{
		if (json[index++] != '"')
		{
			throw new FormatException();
		}
		StringBuilder builder = new StringBuilder();
		while (true)
		{
			char c = json[index++];
			if (c == '"')
			{
				return builder.ToString();
			}
			if (c == '\\')
			{
				c = json[index++];
				switch (c)
				{
					case 'b': c = '\b'; break;
					case 'f': c = '\f'; break;
					case 'n': c = '\n'; break;
					case 'r': c = '\r'; break;
					case 't': c = '\t'; break;
					case 'u':
						c = (char)int.Parse(json.Substring(index, 4), NumberStyles.HexNumber);
						index += 4;
						break;
				}
			}
			builder.Append(c);
		}
	}
}

public static class MiniJsonExtensions
{
	public static Hashtable hashtableFromJson(string json)
	{
		return MiniJSON.jsonDecode(json) as Hashtable;
	}
}
