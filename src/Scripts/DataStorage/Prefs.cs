using System;
using System.Collections.Generic;
using System.IO;

public static class Prefs {
	private const string DATA_STORAGE_KEY = "prefs";

	private const byte TYPE_BOOL = 0;
	private const byte TYPE_INT = 1;
	private const byte TYPE_STRING = 2;
	private const byte TYPE_DATETIME = 3;

	private static Dictionary<string, object> values = new Dictionary<string, object>();

	public static void Load(DataStorage dataStorage) {
		byte[] bytes = dataStorage.ReadAllBytes(DATA_STORAGE_KEY);
		if (bytes == null || bytes.Length == 0) {
			return;
		}

		using (MemoryStream stream = new MemoryStream(bytes))
		using (BinaryReader reader = new BinaryReader(stream)) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				string key = reader.ReadString();
				byte type = reader.ReadByte();
				switch (type) {
				case TYPE_BOOL:
					values[key] = reader.ReadBoolean();
					break;
				case TYPE_INT:
					values[key] = reader.ReadInt32();
					break;
				case TYPE_STRING:
					values[key] = reader.ReadString();
					break;
				case TYPE_DATETIME:
					values[key] = DateTime.FromBinary(reader.ReadInt64());
					break;
				default:
					return;
				}
			}
		}
	}

	public static void Flush(DataStorage dataStorage) {
		using (MemoryStream stream = new MemoryStream())
		using (BinaryWriter writer = new BinaryWriter(stream)) {
			writer.Write(values.Count);
			foreach (KeyValuePair<string, object> pair in values) {
				writer.Write(pair.Key);
				if (pair.Value is bool) {
					writer.Write(TYPE_BOOL);
					writer.Write((bool)pair.Value);
				}
				else if (pair.Value is int) {
					writer.Write(TYPE_INT);
					writer.Write((int)pair.Value);
				}
				else if (pair.Value is DateTime) {
					writer.Write(TYPE_DATETIME);
					writer.Write(((DateTime)pair.Value).ToBinary());
				}
				else {
					writer.Write(TYPE_STRING);
					writer.Write((string)pair.Value);
				}
			}
			writer.Flush();
			dataStorage.WriteAllBytes(DATA_STORAGE_KEY, stream.ToArray());
		}
	}

	public static void DeleteFromStorage(DataStorage dataStorage) {
		dataStorage.Delete(DATA_STORAGE_KEY);
	}

	public static void Reset() {
		values.Clear();
	}

	public static bool HasKey(string key) {
		return values.ContainsKey(key);
	}

	private static T Get<T>(string key, T defaultValue) {
		object value;
		if (values.TryGetValue(key, out value) && value is T) {
			return (T)value;
		}
		return defaultValue;
	}

	public static bool GetBool(string key, bool defaultValue = false) {
		return Get(key, defaultValue);
	}

	public static int GetInt(string key, int defaultValue) {
		return Get(key, defaultValue);
	}

	public static string GetString(string key, string defaultValue) {
		return Get(key, defaultValue);
	}

	public static DateTime GetDateTime(string key, DateTime defaultValue) {
		return Get(key, defaultValue);
	}

	public static void SetValue(string key, bool value) {
		values[key] = value;
	}

	public static void SetValue(string key, int value) {
		values[key] = value;
	}

	public static void SetValue(string key, string value) {
		if (value == null) {
			values.Remove(key);
			return;
		}
		values[key] = value;
	}

	public static void SetValue(string key, DateTime value) {
		values[key] = value;
	}
}
