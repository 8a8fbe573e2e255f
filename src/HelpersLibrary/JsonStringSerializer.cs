/*
 * Wraps DataContractJsonSerializer to turn a JSON string into an object of a reference type.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace SocialNetworkApp.HelpersLibrary
{
	/// <summary>
	/// Serializes and deserializes objects into/from JSON string
	/// </summary>
	public static class JsonStringSerializer
	{
		/// <summary>
		/// Deserializes the specified json.
		/// </summary>
		/// <typeparam name="T">type of object to deserialize from</typeparam>
		/// <param name="strData">The current json.</param>
		/// <returns>T new object type of T</returns>
		public static T Deserialize<T>(string strData) where T : class
		{
			try {
				var deserializer = new DataContractJsonSerializer(typeof(T));
				// The text is handed to the serializer as UTF-8 bytes.
				byte[] data = Encoding.UTF8.GetBytes(strData);
				var memStream = new MemoryStream(data);
				// Yields null rather than throwing when the result is not a T.
				T ret = deserializer.ReadObject(memStream) as T;
				memStream.Dispose();
				return ret;
			}
			catch (Exception ex) {
				// Any failure, including a null input string, surfaces as a plain Exception that
				// carries only the original message.
				throw new Exception(ex.Message);
			}
		}
	}
}
