/*
 * Deep-copies an object by round-tripping it through BinaryFormatter in a memory stream; every
 * object it references must be serializable too.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace de.allalia.Libraries.Utils
{
	/// <summary>
	/// Util-Klasse zum Klonen von Objekten
	/// </summary>
	public class CloneUtil
	{
		public static T Clone<T>(T serializableObject) where T : class
		{
			// Tests only the declared type T, not the runtime type or the types of its fields.
			if (! typeof(T).IsSerializable)
			{
				throw new Exception(
					"A non serializable object cannot be cloned!");
			}
			//Serializieren
			IFormatter serializer = new BinaryFormatter();
			Stream serialization = new MemoryStream();

			Object serializedObject = null;

			using(serialization)
			{
				serializer.Serialize(serialization, serializableObject);
				// Rewind, since writing left the position at the end.
				serialization.Seek(0, SeekOrigin.Begin);
				serializedObject = serializer.Deserialize(serialization);
				serialization.Close();
			}
			return serializedObject as T;
		}
	}
}
