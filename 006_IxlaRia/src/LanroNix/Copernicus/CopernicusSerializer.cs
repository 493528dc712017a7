/*
 * Wraps BinaryFormatter in two static helpers that write an object graph to a stream and read one
 * back, each call using a new formatter.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lanronix.Copernicus
{
	public class CopernicusSerializer
	{
		public static void serialize(Stream stream, object obj) 
		{
			IFormatter formatter = new BinaryFormatter();
			formatter.Serialize(stream, obj);
		}

		public static object deserialize(Stream stream)
		{
			IFormatter formatter = new BinaryFormatter();
			return formatter.Deserialize(stream);
		}
	}
}
