using System.IO;
using UnityEngine;

public class LocalDataStorage : DataStorage {
	public LocalDataStorage() {
	}

	private string GetPath(string name) {
		return Path.Combine(Application.persistentDataPath, name);
	}

	public override void WriteAllBytes(string name, byte[] bytes) {
		SSFile.WriteAllBytes(GetPath(name), bytes);
	}

	public override void WriteAllLines(string name, string[] lines) {
		SSFile.WriteAllLines(GetPath(name), lines);
	}

	public override string[] ReadAllLines(string name) {
		string path = GetPath(name);
		if (!File.Exists(path)) {
			return null;
		}
		return SSFile.ReadAllLines(path);
	}

	public override byte[] ReadAllBytes(string name) {
		string path = GetPath(name);
		if (!File.Exists(path)) {
			return null;
		}
		return SSFile.ReadAllBytes(path);
	}

	public override void Delete(string name) {
		string path = GetPath(name);
		if (File.Exists(path)) {
			File.Delete(path);
		}
	}
}
