using De.Selmerex.Source;
using Xunit;

namespace De.Selmerex.Source.Tests
{
    public class PositionTests
    {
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
            Position vOut = StructAutoConverter.GetStruct(StructAutoConverter.GetBytes(vIn));
            Assert.True(vOut.CompareXYZA(vIn));
            Assert.Equal(vIn.Output, vOut.Output);
            Assert.True(vOut.IsDown());
            Assert.True(vOut.IsPause());
        }

        [Fact]
        public void StructConverter_FillsMissingXYAndRaisesZ()
        {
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
            byte[] vBuffer = new byte[5 + PointD.Length];
            System.Buffer.BlockCopy(new PointD(1.25, -7.5).ToByteArray(), 0, vBuffer, 5, PointD.Length);
            PointD vPoint = new PointD(vBuffer, 5);
            Assert.Equal(1.25, vPoint.X);
            Assert.Equal(-7.5, vPoint.Y);
        }
    }
}
