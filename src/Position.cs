/*
 * Packs a position into a byte packet and reads it back: up to five axis values, an output mask, a
 * line index, a wait, a speed, a spindle speed, a cutter-compensation code and edit flags. The
 * packet starts with a three-byte flag mask. Set reads that mask and takes one payload per set bit
 * in a fixed order. ToByteArray writes the same bits and payloads in the same order, so the two
 * methods must change together. Down, pause and M00 are flag-only bits kept in Content, while
 * every other value is a nullable field where null means absent; GetTitle and ToString print
 * aligned text columns.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;

namespace De.Selmerex.Source
{
	/// <summary>
	/// Summary description for Position.
	/// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct Position
    {
        /// <summary>
        /// Length of the flag mask that leads every packet; payload bytes start right after it.
        /// </summary>
        public const byte C_ContentLength = 3;
        /// <summary>
        /// Holds the flag bytes as last read or set; the down, pause and M00 bits live only here,
        /// so a position built through the properties alone reads as not down. A copy of the
        /// struct shares the array, so each flag change writes to a fresh copy of it.
        /// </summary>
        private Byte[] Content;//C_ContentLength
        private float? myX;
        private float? myY;
        private float? myZ;
        private float? myA;
        private float? myB;
        /// <summary>
        /// Bitmask of C_Commands1 values, changed through Set(C_Commands1, bool).
        /// </summary>
        private uint? myOutput;
        private Int32? myIndexOfLine;
        private uint? myWait;
        private float? mySpeed;
        private uint? mySpindleSpeed;
        /// <summary>
        /// Null after SetG40, 1 after SetG41 and 2 after SetG42.
        /// </summary>
        private byte? myG4142;
        /// <summary>
        /// Bit 0 is the selection flag used by Select and IsSelected.
        /// </summary>
        private ushort? myEditCommands;

        #region Position
        public float? X{get{return myX;}set{myX = value;}}
        public float? Y{get{return myY;}set{myY = value;}}
        public float? Z{get{return myZ;}set{myZ = value;}}
        public float? A{get{return myA;}set{myA = value;}}
        public float? B{get{return myB;}set{myB = value;}}
        public uint? Output{get{return myOutput;}set{myOutput = value;}}
        public Int32? IndexOfLine{get{return myIndexOfLine ;}set{myIndexOfLine = value;}}
        public uint? Wait{get{return myWait ;}set{myWait  = value;}}
        public float? Speed{get{return mySpeed  ;}set{mySpeed = value;}}
        public uint? SpindleSpeed{get{return mySpindleSpeed ;}set{mySpindleSpeed = value;}}
        public byte? G4142{get{return myG4142 ;}set{myG4142 = value;}}
        public ushort? EditCommands{get{return myEditCommands;}set{myEditCommands = value;}}



        /// <summary>
        /// Reads only the mask and the X and Y payloads from the start of aBytes. The BitArray
        /// covers the whole array, but only bits 0 and 1 are tested, so Z and the later fields keep
        /// their old values. Content still takes the first three bytes, so down, pause and M00
        /// follow the packet.
        /// </summary>
        public void SetXYDown(byte[] aBytes)
        {
            BitArray BitA = new BitArray(aBytes);
            int StartIndex = 0;

            Content = new byte[C_ContentLength];
            for (int i = 0; i < C_ContentLength; i++) Content[i] = aBytes[i];
            StartIndex = C_ContentLength;
            if (BitA.Get(0)) { X = BitConverter.ToSingle(aBytes, StartIndex); StartIndex += 4; } else X = null;
            if (BitA.Get(1)) { Y = BitConverter.ToSingle(aBytes, StartIndex); StartIndex += 4; } else Y = null;


        }

        public void Set(byte[] aBytes)
        {
            Set(aBytes, 0);
        }

        /// <summary>
        /// Decodes a packet starting at aStartIndex. Bit n of the three-byte mask (bit 0 is the low
        /// bit of the first byte) says whether field n's payload follows, and payloads are read in
        /// bit order, each moving StartIndex on by its size. Every absent field is set to null, so
        /// nothing survives from before. Example: mask bytes 3,0,0 followed by eight bytes give X
        /// and Y, and Z through EditCommands become null. aBytes must hold the mask and each
        /// flagged payload, or BitConverter throws.
        /// </summary>
        public void Set(byte[] aBytes, int aStartIndex)
        {
            BitArray BitA = new BitArray(new byte[] { aBytes[aStartIndex], aBytes[aStartIndex + 1], aBytes[aStartIndex + 2] });
            int StartIndex = 0;
        
            // Copying the mask keeps the payload-free bits 5 (down), 12 (pause) and 17 (M00),
            // which IsDown, IsPause and IsM00 read later.
            Content = new byte[C_ContentLength];
            for (int i = 0; i < C_ContentLength; i++) Content[i] = aBytes[aStartIndex + i];
            StartIndex = C_ContentLength + aStartIndex;
            if (BitA.Get(0)) { X = BitConverter.ToSingle(aBytes, StartIndex); StartIndex += 4; } else X = null;
            if (BitA.Get(1)) { Y = BitConverter.ToSingle(aBytes, StartIndex); StartIndex += 4; } else Y = null;
            if (BitA.Get(2)) { Z = BitConverter.ToSingle(aBytes, StartIndex); StartIndex += 4; } else Z = null;
            if (BitA.Get(3)) { A = BitConverter.ToSingle(aBytes, StartIndex); StartIndex += 4; } else A = null;
            if (BitA.Get(4)) { B = BitConverter.ToSingle(aBytes, StartIndex); StartIndex += 4; } else B = null;
            if (BitA.Get(6)) { Output = BitConverter.ToUInt32(aBytes, StartIndex); StartIndex += 4; } else Output = null;
            if (BitA.Get(7)) { IndexOfLine = BitConverter.ToInt32(aBytes, StartIndex); StartIndex += 4; } else IndexOfLine = null;
            if (BitA.Get(9)) { Wait = BitConverter.ToUInt32(aBytes, StartIndex); StartIndex += 4; } else Wait = null;
            if (BitA.Get(10)) { Speed = BitConverter.ToSingle(aBytes, StartIndex); StartIndex += 4; } else Speed = null;
            if (BitA.Get(11)) { SpindleSpeed = BitConverter.ToUInt32(aBytes, StartIndex); StartIndex += 4; } else SpindleSpeed = null;
            // G4142 is a single raw byte, so the offset moves on by one, not four.
            if (BitA.Get(13)) { G4142 = aBytes[StartIndex]; StartIndex += 1; } else G4142 = null;
            // EditCommands is read as a two-byte value.
            if (BitA.Get(14)) { EditCommands = BitConverter.ToUInt16(aBytes, StartIndex); StartIndex += 2; } else EditCommands = null;
        }

        /// <summary>
        /// Encodes the non-null fields into a packet that Set reads back. Each field adds its bit
        /// to the mask and copies its payload to Pos, in the order Set reads them. Each flag is
        /// added once to a byte that starts at zero, so += acts as a bitwise OR. Example: with only
        /// X=1 and Y=2 set, the mask is 3,0,0 and eight payload bytes follow, eleven bytes in all.
        /// </summary>
        public byte[] ToByteArray()
        {
            // 48 bytes fit the mask and every payload at once: 3 for the mask, 40 for the ten
            // four-byte values, 1 for G4142 and 4 for EditCommands.
            byte[] Packet = new byte[48];
            short Pos = C_ContentLength;

            if (X != null)
            {
                Packet[0] += 1;
                byte[] Byte = BitConverter.GetBytes((float)X);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }
            if (Y != null)
            {
                Packet[0] += 2;
                byte[] Byte = BitConverter.GetBytes((float)Y);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }
            if (Z != null)
            {
                Packet[0] += 4;
                byte[] Byte = BitConverter.GetBytes((float)Z);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }
            if (A != null)
            {
                Packet[0] += 8;
                byte[] Byte = BitConverter.GetBytes((float)A);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }
            if (B != null)
            {
                Packet[0] += 16;
                byte[] Byte = BitConverter.GetBytes((float)B);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }
            // Down comes from Content rather than a field and sets bit 5 with no payload.
            if (this.IsDown())
            {
                Packet[0] += 32;
            }

            if (Output != null)
            {
                Packet[0] += 64;
                byte[] Byte = BitConverter.GetBytes((uint)Output);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }
            if (IndexOfLine != null)
            {
                Packet[0] += 128;
                byte[] Byte = BitConverter.GetBytes((Int32)IndexOfLine);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }
            if (Wait != null)
            {
                // Wait uses bit 9 (2 in the second byte), matching Set's read order.
                Packet[1] += 2;
                byte[] Byte = BitConverter.GetBytes((uint)Wait);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }
            if (Speed != null)
            {
                Packet[1] += 4;
                byte[] Byte = BitConverter.GetBytes((float)Speed);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }
            if (SpindleSpeed != null)
            {
                Packet[1] += 8;
                byte[] Byte = BitConverter.GetBytes((uint)SpindleSpeed);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }
            // Pause is bit 12 (16 in the second byte) and, like down, carries no payload.
            if (this.IsPause())
            {
                Packet[1] += 16;
            }
            // The M00 flag is bit 17 (2 in the third byte) and has no payload.
            if (this.IsM00())
            {
                Packet[2] += 2;
            }
            // G4142's bit 13 lies between SpindleSpeed and EditCommands, so its single byte goes
            // at this point in the payload order, as Set expects.
            if (G4142 != null)
            {
                Packet[1] += 32;
                Packet[Pos] = (byte)G4142;
                Pos ++;
            }
            if (EditCommands != null)
            {
                Packet[1] += 64;
                byte[] Byte = BitConverter.GetBytes((ushort)EditCommands);
                System.Buffer.BlockCopy(Byte, 0, Packet, Pos, Byte.Length);
                Pos += 4;
            }

            // The packet is trimmed to the bytes used, so its length depends on which fields are
            // present; a position with nothing set gives only the three zero mask bytes.
            byte[] Result = new byte[Pos];
            Array.Copy(Packet, Result, Pos);
            return Result;
        }




        /// <summary>
        /// Clearing the code means ToByteArray writes neither bit 13 nor its byte.
        /// </summary>
        public void SetG40()
        {
            G4142 = null;
        }



        /// <summary>
        /// Stores 1, which ToByteArray writes as the single G4142 byte.
        /// </summary>
        public void SetG41()
        {
            G4142 = 1;
        }

        /// <summary>
        /// Stores 2, the other value the single G4142 byte can carry here.
        /// </summary>
        public void SetG42()
        {
            G4142 = 2;
        }


        /// <summary>
        /// Turns one output bit on or off in Output. Turning a bit on when Output is null starts
        /// the mask with just that bit. Turning a bit off when Output is null leaves it null, so no
        /// Output payload goes into the packet. When Output already has a value, the change goes
        /// through BitNr.Or or BitNr.Reset.
        /// </summary>
        public void Set(C_Commands1 aOutput, bool aOn)
        {
            if (aOn)
            {
                if (Output == null)
                {
                    Output = (uint)aOutput;
                }
                else
                {
                    Output = BitNr.Or((uint)aOutput, (uint)Output);
                }
            }
            else
            {
                if (Output != null)
                {
                    Output = BitNr.Reset((uint)aOutput, (uint)Output);
                }
            }

        }

        /// <summary>
        /// Sets three axes and, when aDown is true, the down flag. With aDown false an existing
        /// down flag is left as it was, not cleared.
        /// </summary>
        public void Set(float aX, float aY, float aZ, bool aDown)
        {
            X = aX;
            Y = aY;
            Z = aZ;
            if (aDown) SetDown();
        }

        /// <summary>
        /// A, B and all flags keep their current values.
        /// </summary>
        public void Set(float aX, float aY, float aZ)
        {
            X = aX;
            Y = aY;
            Z = aZ;
        }

        /// <summary>
        /// Z, A, B and all flags keep their current values.
        /// </summary>
        public void Set(float aX, float aY)
        {
            X = aX;
            Y = aY;
        }

        public void SetXY(PointF aPointF)
        {
            X = aPointF.X;
            Y = aPointF.Y;
        }

        /// <summary>
        /// Bit 17 of the mask (2 in the third byte). A position that was never decoded or flagged
        /// has no Content and reads false.
        /// </summary>
        public bool IsM00()
        {
            if (Content != null)
            {
                if ((Content[2] & 2) == 2) return true;
            }

            return false;
        }

        /// <summary>
        /// The mask is created or cloned before it changes. Checking the bit first means repeat
        /// calls add 2 only once and never carry into the next bit.
        /// </summary>
        public void SetM00()
        {
            if (Content == null) Content = new byte[C_ContentLength];
            else Content = (byte[])Content.Clone();

            if ((Content[2] & 2) != 2) Content[2] += 2;
        }

        /// <summary>
        /// Clears the bit only when it is set; with no Content there is nothing to clear.
        /// </summary>
        public void DelM00()
        {
            if (Content != null)
            {
                Content = (byte[])Content.Clone();
                if ((Content[2] & 2) == 2) Content[2] -= 2;
            }
        }

        /// <summary>
        /// Bit 5 of the mask, 32 in the first byte.
        /// </summary>
        public bool IsDown()
        {
            if (Content != null)
            {
                if ((Content[0] & 32) == 32) return true;
            }
            return false;
        }

        /// <summary>
        /// The IsDown check after the clone adds 32 only once, so a second call changes nothing.
        /// </summary>
        public void SetDown()
        {
            if (Content == null) Content = new byte[C_ContentLength];
            else Content = (byte[])Content.Clone();

            if (!IsDown())
            {
                Content[0] += 32;
            }
        }

        /// <summary>
        /// IsDown returning true means Content is not null, so the clone and the subtraction of 32
        /// need no null check.
        /// </summary>
        public void SetUp()
        {
            if (IsDown())
            {
                Content = (byte[])Content.Clone();
                Content[0] -= 32;
            }
        }

        /// <summary>
        /// Bit 12 of the mask, 16 in the second byte.
        /// </summary>
        public bool IsPause()
        {
            if (Content != null)
            {
                if ((Content[1] & 16) == 16) return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same create-or-clone step as SetDown and adds the pause bit only once.
        /// </summary>
        public void SetPause()
        {
            if (Content == null) Content = new byte[C_ContentLength];
            else Content = (byte[])Content.Clone();
            if ((Content[1] & 16) != 16)
            {
                Content[1] += 16;
            }
        }

        /// <summary>
        /// Selection is bit 0 of EditCommands. Selecting a null value starts it at 1; when bit 0 is
        /// clear, incrementing sets only that bit, so 6 becomes 7. Deselecting decrements only when
        /// bit 0 is set, so 7 becomes 6, and a null value stays null.
        /// </summary>
        public void Select(bool aSelect)
        {
            if (aSelect)
            {
                if (EditCommands == null) EditCommands = 1;
                else if ((EditCommands & 1) != 1) EditCommands++;
            }
            else
            {
                if (EditCommands != null && (EditCommands & 1) == 1 ) EditCommands--;
            }
        }

        public bool IsSelected()
        {
            if (EditCommands != null && (EditCommands & 1) == 1)  return true;
            return false;
        }

        /// <summary>
        /// Get Title
        /// </summary>
        /// <returns></returns>
        public static string GetTitle()
        {
            // Each label is padded with dashes and then cut, so the columns start at 0, 8, 16, 24,
            // 32, 40 and 50 and the header is 60 characters wide, as a row of ToString is.
            StringBuilder TheStringBuilder = new StringBuilder();
            TheStringBuilder.Append("X -----------------------------------------");
            TheStringBuilder = TheStringBuilder.Remove(8, TheStringBuilder.Length - 8);
            TheStringBuilder.Append("Y -----------------------------------------");
            TheStringBuilder = TheStringBuilder.Remove(16, TheStringBuilder.Length - 16);
            TheStringBuilder.Append("Z -----------------------------------------");
            TheStringBuilder = TheStringBuilder.Remove(24, TheStringBuilder.Length - 24);
            TheStringBuilder.Append("A -----------------------------------------");
            TheStringBuilder = TheStringBuilder.Remove(32, TheStringBuilder.Length - 32);
            TheStringBuilder.Append("B -----------------------------------------");
            TheStringBuilder = TheStringBuilder.Remove(40, TheStringBuilder.Length - 40);
            TheStringBuilder.Append("IndexOfLine -------------------------------");
            TheStringBuilder = TheStringBuilder.Remove(50, TheStringBuilder.Length - 50);
            TheStringBuilder.Append("Down --------------------------------------");
            TheStringBuilder = TheStringBuilder.Remove(60, TheStringBuilder.Length - 60);
            return TheStringBuilder.ToString();
        }

        /// <summary>
        /// To string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Each value is followed by spaces and cut at the next column stop, so a column is at
            // most 8 characters wide (10 for the last two) and a longer value is truncated. A null
            // value appends nothing and leaves a blank column.
            StringBuilder TheStringBuilder = new StringBuilder();
            TheStringBuilder.Append(X);
            TheStringBuilder.Append("                                           ");
            TheStringBuilder = TheStringBuilder.Remove(8, TheStringBuilder.Length-8);
            TheStringBuilder.Append(Y);
            TheStringBuilder.Append("                                           ");
            TheStringBuilder = TheStringBuilder.Remove(16, TheStringBuilder.Length-16);
            TheStringBuilder.Append(Z);
            TheStringBuilder.Append("                                           ");
            TheStringBuilder = TheStringBuilder.Remove(24, TheStringBuilder.Length-24);
            TheStringBuilder.Append(A);
            TheStringBuilder.Append("                                           ");
            TheStringBuilder = TheStringBuilder.Remove(32, TheStringBuilder.Length-32);
            TheStringBuilder.Append(B);
            TheStringBuilder.Append("                                           ");
            TheStringBuilder = TheStringBuilder.Remove(40, TheStringBuilder.Length-40);
            TheStringBuilder.Append(IndexOfLine);
            TheStringBuilder.Append("                                           ");
            TheStringBuilder = TheStringBuilder.Remove(50, TheStringBuilder.Length-50);
            // Prints True or False for the down flag held in Content.
            TheStringBuilder.Append(IsDown());
            TheStringBuilder.Append("                                           ");
            TheStringBuilder = TheStringBuilder.Remove(60, TheStringBuilder.Length-60);
            return TheStringBuilder.ToString();
        }

        /// <summary>
        /// Compares all five axes, including B. Lifted == counts two nulls as equal and a null
        /// against a value as different.
        /// </summary>
        public bool CompareXYZA(Position aPosition)
        {
            if ( aPosition.X == X  && aPosition.Y == Y 
                                  && aPosition.Z == Z 
                                  && aPosition.A == A
                                  && aPosition.B == B) 
                return true;
            return false;
        }

        /// <summary>
        /// Casting the nullables throws InvalidOperationException when X or Y is null, so both must
        /// be set.
        /// </summary>
        public PointF GetPointF()
        {
            return new PointF((float)X, (float)Y);
        }

        /// <summary>
        /// Has the same precondition as GetPointF and widens both values to double.
        /// </summary>
        public PointD GetPointD()
        {
            return new PointD((double)X, (double)Y);
        }
        #endregion
    }
}
