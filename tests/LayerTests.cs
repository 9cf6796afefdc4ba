using System.Collections.Generic;
using De.Selmerex.Source;
using Xunit;

namespace De.Selmerex.Source.Tests
{
    public class LayerTests
    {
        internal static byte[] Packet(float aX, float aY, float aZ, bool aDown)
        {
            Position vPos = new Position();
            vPos.Set(aX, aY, aZ, aDown);
            return vPos.ToByteArray();
        }

        [Fact]
        public void UpdateMinMax_IgnoresPenUpPoints()
        {
            Layer vLayer = new Layer(Layer.SourceType.Drawing3D, 0);
            vLayer.List.Add(Packet(100, -100, -50, false));
            vLayer.List.Add(Packet(1, 2, 3, true));
            vLayer.List.Add(Packet(4, -1, 5, true));
            vLayer.UpdateMinMax();
            Assert.Equal(new double[] { 1, -1, 3 }, new[] { vLayer.Min.X, vLayer.Min.Y, vLayer.Min.Z });
            Assert.Equal(new double[] { 4, 2, 5 }, new[] { vLayer.Max.X, vLayer.Max.Y, vLayer.Max.Z });
        }

        [Theory]
        [InlineData(2, 5, -3, 0)]
        [InlineData(-7, -2, -5, 0)]
        [InlineData(-1, 4, -1, 4)]
        public void SetToZ0_ShiftsTheHighestPointToZero(float aZ1, float aZ2, double aMin, double aMax)
        {
            Layer vLayer = new Layer(Layer.SourceType.Drawing3D, 0);
            vLayer.List.Add(Packet(0, 0, aZ1, true));
            vLayer.List.Add(Packet(1, 1, aZ2, true));
            vLayer.UpdateMinMax();
            vLayer.SetToZ0();
            Assert.Equal(aMin, vLayer.Min.Z);
            Assert.Equal(aMax, vLayer.Max.Z);
            Assert.Equal((float)aMin, PosEditor.GetZ(vLayer.List[0]));
        }
    }
}
