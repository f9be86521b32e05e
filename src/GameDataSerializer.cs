/*
 * Stores serializable values in PlayerPrefs. SaveData binary-serializes the value into a memory
 * stream and writes it under the key as a Base64 string, and LoadData reverses those steps. The
 * stored object must be castable to the T it is loaded as.
 */
using System.IO;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// GameDataSerializer - serializes and deserializes game objects.
/// </summary>

public class GameDataSerializer 
{
	public static MemoryStream SerializeData<T>(T value)
	{
		var formatter = new BinaryFormatter();
		var stream = new MemoryStream();
		formatter.Serialize(stream, value);

		return stream;
	}
	
	public static T DeserializeData<T>(MemoryStream serializedValue)
	{
		var formatter = new BinaryFormatter();
		return (T)formatter.Deserialize(serializedValue);
	}

	public static void SaveData<T>(string key, T value)
	{
		var stream = SerializeData(value);
		string serializedValue = System.Convert.ToBase64String(stream.GetBuffer());
		PlayerPrefs.SetString(key, serializedValue);
	}

	public static T LoadData<T>(string key, T defaultValue)
	{
		// A missing key returns defaultValue without touching the formatter.
		if (!PlayerPrefs.HasKey(key)) return defaultValue;
		string serializedValue = PlayerPrefs.GetString(key);
		MemoryStream stream = new MemoryStream(System.Convert.FromBase64String(serializedValue));
		return DeserializeData<T>(stream);
	}
}
