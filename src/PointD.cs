/*
 * Defines point classes of two, three and five doubles, each cloned memberwise, and gives PointD a
 * fixed 16-byte binary form. BitNr applies byte and uint masks. PosEditor reads and edits packed
 * position records. Byte 0 of a record holds presence flags, and floats of 4 bytes follow from
 * Position.C_ContentLength in the order X, Y, Z, A, with only the flagged ones stored. The getters
 * read these offsets directly, while the setters decode through Position, change the value and
 * write the re-encoded record back into the list slot.
 */
using System;

namespace De.Selmerex.Source
{

	[Serializable]
	public class PointD5D : System.ICloneable
	{
		#region Member
		private double myX;
		private double myY;

		private double myZ;
		private double myA;
		private double myB;
		#endregion
		#region Property
		public double X
		{
			get
			{
				return myX;
			}
			set
			{
				myX = value;
			}
		}
		public double Y
		{
			get
			{
				return myY;
			}
			set
			{
				myY = value;
			}
		}
		public double Z
		{
			get
			{
				return myZ;
			}
			set
			{
				myZ = value;
			}
		}
		public double A
		{
			get
			{
				return myA;
			}
			set
			{
				myA = value;
			}
		}
		public double B
		{
			get
			{
				return myB;
			}
			set
			{
				myB = value;
			}
		}
		#endregion
		#region Constructor


		public PointD5D()
		{
		}

		public PointD5D(double aX, double aY, double aZ, double aA, double aB)
		{
			this.myX = aX;
			this.myY = aY;
			this.myZ = aZ;
			this.myA = aA;
			this.myB = aB;
		}
		#endregion
		#region Method
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion

	}

	/// <summary>
	/// Three independent doubles, the bounds of a layer. Clone is a memberwise copy.
	/// </summary>
	[Serializable]
	public class PointD3D : System.ICloneable
	{
		#region Member
		private double myX;
		private double myY;
		private double myZ;
		#endregion
		#region Property
		public double X
		{
			get
			{
				return myX;
			}
			set
			{
				myX = value;
			}
		}
		public double Y
		{
			get
			{
				return myY;
			}
			set
			{
				myY = value;
			}
		}
		public double Z
		{
			get
			{
				return myZ;
			}
			set
			{
				myZ = value;
			}
		}
		#endregion
		#region Constructor
		public PointD3D()
		{
		}
		#endregion
		#region Method
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion

	}

	[Serializable]
	public class PointD : System.ICloneable
	{
		/// <summary>
		/// Two doubles of 8 bytes each, X first and then Y.
		/// </summary>
		public const int Length = 16;
		#region Member
		private double myX;
		private double myY;
		#endregion
		#region Property
		public double X
		{
			get
			{
				return myX;
			}
			set
			{
				myX = value;
			}
		}
		public double Y
		{
			get
			{
				return myY;

			}
			set
			{
				myY = value;
			}

		}
		#endregion
		#region Constructor


		public PointD()
		{
		}

		public PointD(double aX, double aY)
		{
			this.myX = aX;
			this.myY = aY;
		}
		/// <summary>
		/// Needs 16 bytes from aStartIndex, or BitConverter throws.
		/// </summary>
		public PointD(byte[] aBytes, int aStartIndex)
		{
			myX = System.BitConverter.ToDouble(aBytes, aStartIndex);
			myY = System.BitConverter.ToDouble(aBytes, aStartIndex += 8);
		}
		#endregion
		#region Method
		/// <summary>
		/// Uses BitConverter's platform byte order, which matches what the byte-array constructor
		/// reads.
		/// </summary>
		public byte[] ToByteArray()
		{
			byte[] vData = new byte[Length];
			int vNextValuePos = 0;

			byte[] vByte = BitConverter.GetBytes(myX);
			Buffer.BlockCopy(vByte, 0, vData, vNextValuePos, vByte.Length);

			vByte = BitConverter.GetBytes(myY);
			Buffer.BlockCopy(vByte, 0, vData, vNextValuePos + 8, vByte.Length);
			return vData;
		}

		public object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion

	}

	public class BitNr
	{
		/// <summary>
		/// aBitNr is used as a mask, not an index. For masks 0 to 255, 255 minus the mask is its
		/// complement, so Reset(4, 0x0F) gives 0x0B.
		/// </summary>
		public static byte Reset(int aBitNr, byte aByte)
		{
			return (byte)(aByte & (255 - aBitNr));
		}
		public static uint Reset(uint aBitNr, uint aByte)
		{
			return (aByte & ~aBitNr);
		}

		public static byte Or(int aBitNr, byte aByte)
		{
			return (byte)(aByte | aBitNr);
		}
		public static uint Or(uint aBitNr, uint aByte)
		{
			return (aByte | aBitNr);
		}

		/// <summary>
		/// True when any bit of the mask is set in aByte.
		/// </summary>
		public static bool IsOne(int aBitValue, byte aByte)
		{
			byte vResult = (byte)(aBitValue & aByte);
			if (vResult != 0)
			{
				return true;
			}
			return false;
		}

	}

	public class PosEditor
	{
		public PosEditor()
		{

		}


		/// <summary>
		/// Strips leading records that are not down and stops at the first down record. An empty
		/// list is left unchanged.
		/// </summary>
		public void RemoveFirstPU(Layer aLayer)
		{
			for (int i = 0; i < aLayer.List.Count; i++)
			{
				if (PosEditor.IsDown(aLayer.List[i]))
					return;
				else
					aLayer.List.RemoveAt(0);
				// RemoveAt(0) shifts the list, and this decrement cancels the loop's increment so
				// index 0 is checked again.
				i--;
			}
		}
		/// <summary>
		/// Strips trailing records that are not down, working back from the end.
		/// </summary>
		public void RemoveLastPU(Layer aLayer)
		{
			int vIndex = aLayer.List.Count - 1;
			for (int i = vIndex; i >= 0; i--)
			{
				if (PosEditor.IsDown(aLayer.List[i]))
					return;
				else
					aLayer.List.RemoveAt(aLayer.List.Count - 1);
			}
		}
		/// <summary>
		/// Uses nullable addition, so a record without X or Y keeps that axis absent.
		/// </summary>
		public void Move(Layer aLayer, float aX, float aY)
		{
			for (int i = 0; i < aLayer.List.Count; i++)
			{
				PosEditor.AddX(aLayer.List, i, aX);
				PosEditor.AddY(aLayer.List, i, aY);
			}
		}



		#region Static Method
		/// <summary>
		/// Bit 32 of byte 0 marks a down record.
		/// </summary>
		public static bool IsDown(byte[] aBytes)
		{
			if ((aBytes[0] & 32) == 32)
				return true;
			else
				return false;
		}
		public static bool IsPause(byte[] aBytes)
		{
			if ((aBytes[1] & 16) == 16)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Adds or subtracts 16 only when the bit differs from aPause, so it acts as a set or clear
		/// that leaves the other bits intact.
		/// </summary>
		public static void Pause(byte[] aBytes, bool aPause)
		{
			if (aPause)
			{
				if ((aBytes[1] & 16) != 16)
				{
					aBytes[1] += 16;
				}
			}
			else
			{
				if ((aBytes[1] & 16) == 16)
					aBytes[1] -= 16;
			}
		}

		/// <summary>
		/// X is the first stored float, so it sits at C_ContentLength whenever flag 1 is set.
		/// </summary>
		public static float? GetX(byte[] aBytes)
		{
			if ((aBytes[0] & 1) == 1)
			{
				return System.BitConverter.ToSingle(aBytes, Position.C_ContentLength);
			}
			return null;
		}
		public static void SetX(System.Collections.Generic.List<byte[]> aBytes, int aIndex, float aX)
		{
			Position vPos = new Position();
			vPos.Set(aBytes[aIndex]);
			vPos.X = aX;
			aBytes[aIndex] = vPos.ToByteArray();
		}
		public static void AddX(System.Collections.Generic.List<byte[]> aBytes, int aIndex, float aX)
		{
			Position vPos = new Position();
			vPos.Set(aBytes[aIndex]);
			vPos.X = vPos.X + aX;
			aBytes[aIndex] = vPos.ToByteArray();
		}
		/// <summary>
		/// Skips X's 4 bytes when X is present. With flags 3, Y is read at C_ContentLength + 4.
		/// </summary>
		public static float? GetY(byte[] aBytes)
		{
			int vIndex = Position.C_ContentLength;
			if ((aBytes[0] & 1) == 1)
			{
				vIndex += 4;
			}
			if ((aBytes[0] & 2) == 2)
			{
				return System.BitConverter.ToSingle(aBytes, vIndex);
			}
			return null;
		}
		public static void SetY(System.Collections.Generic.List<byte[]> aBytes, int aIndex, float aY)
		{
			Position vPos = new Position();
			vPos.Set(aBytes[aIndex]);
			vPos.Y = aY;
			aBytes[aIndex] = vPos.ToByteArray();
		}
		public static void AddY(System.Collections.Generic.List<byte[]> aBytes, int aIndex, float aY)
		{
			Position vPos = new Position();
			vPos.Set(aBytes[aIndex]);
			vPos.Y = vPos.Y + aY;
			aBytes[aIndex] = vPos.ToByteArray();
		}
		/// <summary>
		/// With flags 5 (X and Z), Y takes no space, so Z is read at C_ContentLength + 4.
		/// </summary>
		public static float? GetZ(byte[] aBytes)
		{
			int vIndex = Position.C_ContentLength;
			if ((aBytes[0] & 1) == 1)
			{
				vIndex += 4;
			}
			if ((aBytes[0] & 2) == 2)
			{
				vIndex += 4;
			}
			if ((aBytes[0] & 4) == 4)
			{
				return System.BitConverter.ToSingle(aBytes, vIndex);
			}
			return null;
		}
		public static void SetZ(System.Collections.Generic.List<byte[]> aBytes, int aIndex, float aZ)
		{
			Position vPos = new Position();
			vPos.Set(aBytes[aIndex]);
			vPos.Z = aZ;
			aBytes[aIndex] = vPos.ToByteArray();
		}
		/// <summary>
		/// A follows whichever of X, Y and Z are present, at up to C_ContentLength + 12.
		/// </summary>
		public static float? GetA(byte[] aBytes)
		{
			int vIndex = Position.C_ContentLength;
			if ((aBytes[0] & 1) == 1)
			{
				vIndex += 4;
			}
			if ((aBytes[0] & 2) == 2)
			{
				vIndex += 4;
			}
			if ((aBytes[0] & 4) == 4)
			{
				vIndex += 4;
			}
			if ((aBytes[0] & 8) == 8)
			{
				return System.BitConverter.ToSingle(aBytes, vIndex);
			}
			return null;
		}
		public static void SetA(System.Collections.Generic.List<byte[]> aBytes, int aIndex, float aA)
		{
			Position vPos = new Position();
			vPos.Set(aBytes[aIndex]);
			vPos.A = aA;
			aBytes[aIndex] = vPos.ToByteArray();
		}
		public static void Select(System.Collections.Generic.List<byte[]> aBytes, int aIndex, bool aSelect)
		{
			Position vPos = new Position();
			vPos.Set(aBytes[aIndex]);
			vPos.Select(aSelect);
			aBytes[aIndex] = vPos.ToByteArray();
		}
		public static bool IsSelected(byte[] aBytes)
		{
			Position vPos = new Position();
			vPos.Set(aBytes);
			return vPos.IsSelected();
		}
		#endregion

	}
}
