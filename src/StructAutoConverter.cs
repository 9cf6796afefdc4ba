using System;
using System.Runtime.InteropServices;

namespace De.Selmerex.Source
{
	/// <summary>
	/// Class to handle the Serializiation of a struct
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
			// Pinning keeps the GC from moving the array while it is read through a raw pointer.
			// aBytes must hold at least Marshal.SizeOf(Position) bytes.
			GCHandle vHandle = GCHandle.Alloc(aBytes, GCHandleType.Pinned);
			IntPtr vPointer = vHandle.AddrOfPinnedObject();
			Position vStruct = (Position)Marshal.PtrToStructure(vPointer, typeof(Position));
			vHandle.Free();
			return vStruct;
		}

		/// <summary>
		/// Serialize a struct into an array of bytes
		/// </summary>
		/// <param name="aStruct">Struct to serialize</param>
		/// <returns>Array of bytes with serialized struct</returns>
		public static byte[] GetBytes(Position aStruct)
		{
			// The array is exactly the marshalled size of Position.
			int vSize = Marshal.SizeOf(aStruct);
			byte[] vBytes = new byte[vSize];

			GCHandle vHandle = GCHandle.Alloc(vBytes, GCHandleType.Pinned);
			IntPtr vPointer = vHandle.AddrOfPinnedObject();

			// false because the fresh array holds no earlier structure whose references would need
			// releasing.
			Marshal.StructureToPtr(aStruct, vPointer, false);
			vHandle.Free();

			return vBytes;
		}
	}
}
