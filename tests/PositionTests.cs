/*
 * Checks Position as a packet. It tests that ToByteArray and Set carry every value and flag
 * across, also from an offset inside a larger buffer, and that outputs and flag bits are set and
 * cleared one at a time. It also checks the column layout of ToString against GetTitle, the two
 * converter classes and PointD.
 */
using De.Selmerex.Source;
using Xunit;

namespace De.Selmerex.Source.Tests
{
    public class PositionTests
    {
        [Fact]
        public void Packet_RoundTripsEveryFieldAndFlag()
        {
            Position vIn = new Position();
            vIn.Set(1.5f, -2, 3, true);
            vIn.A = 4;
            vIn.B = 5;
            vIn.Output = 0x301;
            vIn.IndexOfLine = 17;
            vIn.Wait = 250;
            vIn.Speed = 1200.5f;
            vIn.SpindleSpeed = 18000;
            vIn.SetG42();
            vIn.Select(true);
            vIn.SetPause();
            vIn.SetM00();
            byte[] vBytes = vIn.ToByteArray();
            // Nine spare bytes in front make the packet start at offset 9, which checks that Set
            // reads relative to the given offset.
            byte[] vBuffer = new byte[vBytes.Length + 9];
            vBytes.CopyTo(vBuffer, 9);

            Position vOut = new Position();
            vOut.Set(vBytes);
            Position vFromOffset = new Position();
            vFromOffset.Set(vBuffer, 9);
            foreach (Position vPos in new[] { vOut, vFromOffset })
            {
                Assert.True(vPos.CompareXYZA(vIn));
                Assert.Equal(new object[] { vIn.Output, vIn.IndexOfLine, vIn.Wait, vIn.Speed, vIn.SpindleSpeed, vIn.G4142 },
                    new object[] { vPos.Output, vPos.IndexOfLine, vPos.Wait, vPos.Speed, vPos.SpindleSpeed, vPos.G4142 });
                Assert.True(vPos.IsSelected());
                Assert.True(vPos.IsDown());
                Assert.True(vPos.IsPause());
                Assert.True(vPos.IsM00());
            }

            Position vXY = new Position();
            // SetXYDown is expected to take X, Y and the down, pause and M00 flags from the
            // packet.
            vXY.SetXYDown(vBytes);
            Assert.Equal(1.5f, vXY.X);
            Assert.Equal(-2f, vXY.Y);
            Assert.True(vXY.IsDown());
            Assert.True(vXY.IsPause());
            Assert.True(vXY.IsM00());
        }

        [Fact]
        public void Outputs_TurnOffOnlyTheGivenOne()
        {
            Position vPos = new Position();
            // Clearing an output on a position that has none leaves Output null rather than zero.
            vPos.Set(C_Commands1.SpindleOn, false);
            Assert.Null(vPos.Output);
            vPos.Set(C_Commands1.SpindleOn, true);
            vPos.Set(C_Commands1.Relay10, true);
            // Output works as a bit set: clearing SpindleOn leaves Relay10 as the only value.
            vPos.Set(C_Commands1.SpindleOn, false);
            Assert.Equal((uint)C_Commands1.Relay10, vPos.Output);
        }

        [Fact]
        public void Flags_RepeatedCallsDoNotCarryIntoOtherBits()
        {
            // Setting a flag twice must leave it set without touching any other bit, so each
            // setter is expected to set its bit rather than add to it or toggle it.
            Position vPos = new Position();
            vPos.SetPause();
            vPos.SetPause();
            vPos.SetM00();
            vPos.SetM00();
            vPos.Select(true);
            vPos.Select(true);
            Assert.False(vPos.IsDown());
            // The copy is changed but vPos is not, so assigning a Position copies its value.
            Position vCopy = vPos;
            vCopy.SetDown();
            Assert.False(vPos.IsDown());
            vPos.SetDown();
            vPos.SetDown();
            vPos.SetUp();
            vPos.DelM00();
            vPos.Select(false);
            Assert.Equal(new[] { false, true, false, false }, new[] { vPos.IsDown(), vPos.IsPause(), vPos.IsM00(), vPos.IsSelected() });

            byte[] vBytes = vPos.ToByteArray();
            // PosEditor.Pause on the raw bytes follows the same rule: setting pause leaves the
            // down bit clear, and clearing it twice leaves pause clear.
            PosEditor.Pause(vBytes, true);
            Assert.False(PosEditor.IsDown(vBytes));
            PosEditor.Pause(vBytes, false);
            PosEditor.Pause(vBytes, false);
            Assert.False(PosEditor.IsPause(vBytes));
        }

        [Fact]
        public void ToString_PutsEachValueInItsTitleColumn()
        {
            Position vPos = new Position();
            vPos.Set(1, -2, 3, true);
            vPos.A = 4;
            vPos.B = 5;
            vPos.IndexOfLine = 17;
            string vTitle = Position.GetTitle();
            string vRow = vPos.ToString();

            string[] vLabels = { "X ", "Y ", "Z ", "A ", "B ", "Index" };
            string[] vValues = { "1", "-2", "3", "4", "5", "17" };
            // The columns are eight characters wide, from 0 to 40, and the down flag is printed as
            // True at column 50.
            int[] vColumns = { 0, 8, 16, 24, 32, 40 };
            for (int i = 0; i < vColumns.Length; i++)
            {
                Assert.Equal(vLabels[i], vTitle.Substring(vColumns[i], vLabels[i].Length));
                Assert.Equal(vValues[i], vRow.Substring(vColumns[i]).Split(' ')[0]);
            }
            Assert.Equal("True", vRow.Substring(50).Split(' ')[0]);
        }

        [Fact]
        public void StructAutoConverter_RoundTripsValuesAndFlags()
        {
            Position vIn = new Position();
            vIn.Set(1.5f, -2, 3, true);
            vIn.Output = (uint)C_Commands1.PumpOn;
            vIn.SetPause();
            // GetBytes followed by GetStruct is expected to give back the same coordinates, output
            // and flags.
            Position vOut = StructAutoConverter.GetStruct(StructAutoConverter.GetBytes(vIn));
            Assert.True(vOut.CompareXYZA(vIn));
            Assert.Equal(vIn.Output, vOut.Output);
            Assert.True(vOut.IsDown());
            Assert.True(vOut.IsPause());
        }

        [Fact]
        public void StructConverter_FillsMissingXYAndRaisesZ()
        {
            // Missing X and Y come out as 10 and 20, the first two constructor values. A Z of 4
            // comes out as 9, and a packet without Z gets 6.
            StructConverter vConverter = new StructConverter(10, 20, 1, 3, 2);
            Position vIn = new Position();
            vIn.Z = 4;
            Position vOut = vConverter.GetStruct(vIn.ToByteArray());
            Assert.Equal(10f, vOut.X);
            Assert.Equal(20f, vOut.Y);
            Assert.Equal(9f, vOut.Z);

            vIn = new Position();
            vIn.Set(5, 6);
            vOut = vConverter.GetStruct(vIn.ToByteArray());
            Assert.Equal(5f, vOut.X);
            Assert.Equal(6f, vOut.Y);
            Assert.Equal(6f, vOut.Z);
        }

        [Fact]
        public void PointD_ComesBackFromAnOffset()
        {
            // Five bytes of padding place the point at offset 5 in the buffer.
            byte[] vBuffer = new byte[5 + PointD.Length];
            System.Buffer.BlockCopy(new PointD(1.25, -7.5).ToByteArray(), 0, vBuffer, 5, PointD.Length);
            PointD vPoint = new PointD(vBuffer, 5);
            Assert.Equal(1.25, vPoint.X);
            Assert.Equal(-7.5, vPoint.Y);
        }
    }
}
