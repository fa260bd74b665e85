using System.IO;
using System.Runtime.Serialization;

/// <summary>
/// Writes an object to a file with a formatter, and reads it back.
/// </summary>
public class SerializeUtil
{
	/// <summary>
	/// Creates the file, or replaces it when it exists.
	/// </summary>
	public static void SerializeToFormatter(object aObj, string aFileName, IFormatter aFormatter)
	{
		using(FileStream fs = new FileStream(aFileName, FileMode.Create))
		{
			aFormatter.Serialize(fs, aObj);
		}
	}
	
	/// <summary>
	/// Returns null when the file cannot be read as a T.
	/// </summary>
	public static T DeserializeFromFormatter<T>(string aFileName, IFormatter aFormatter) where T : class
	{
		try
		{
			using(FileStream fs = new FileStream(aFileName, FileMode.Open, FileAccess.Read))
			{
				return aFormatter.Deserialize(fs) as T;
			}
		}
		catch(SerializationException)
		{
			return null;
		}
		catch(IOException)
		{
			return null;
		}
	}
}
