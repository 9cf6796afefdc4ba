using System;

namespace De.Selmerex.Source
{
	/// <summary>
	/// Class to handle the serialization of a struct
	/// </summary>
	public static class StructAutoConverter
	{
		/// <summary>
		/// Deserialize an array of bytes into a struct
		/// </summary>
		/// <param name="aBytes">Array of bytes to deserialize</param>
		/// <returns>Struct read from the bytes</returns>
		public static Position GetStruct(byte[] aBytes)
		{
			Position vStruct = new Position();
			vStruct.Set(aBytes);
			return vStruct;
		}

		/// <summary>
		/// Serialize a struct into an array of bytes
		/// </summary>
		/// <param name="aStruct">Struct to serialize</param>
		/// <returns>Array of bytes with serialized struct</returns>
		public static byte[] GetBytes(Position aStruct)
		{
			return aStruct.ToByteArray();
		}
	}
}
