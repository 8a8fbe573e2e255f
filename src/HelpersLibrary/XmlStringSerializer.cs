/*
 * Wraps XmlSerializer to turn an XML string into an object of a reference type.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace SocialNetworkApp.HelpersLibrary
{
	/// <summary>
	/// Deserializes objects from XML string
	/// </summary>
	public static class XmlStringSerializer
	{
		/// <summary>
		/// Deserializes the specified xml.
		/// </summary>
		/// <typeparam name="T">type of object to deserialize from</typeparam>
		/// <param name="strData">The current xml.</param>
		/// <returns>T new object type of T</returns>
		public static T Deserialize<T>(string strData) where T : class
		{
			try {
				var deserializer = new XmlSerializer(typeof(T));
				var reader = new StringReader(strData);
				T ret = deserializer.Deserialize(reader) as T;
				reader.Dispose();
				return ret;
			}
			catch (Exception ex) {
				throw new Exception(ex.Message);
			}
		}
	}
}
