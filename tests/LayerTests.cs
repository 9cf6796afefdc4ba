/*
 * Fills layers with position packets from the Packet helper and checks their bounds: per layer
 * from UpdateMinMax, across layers from the static totals, and after SetToZ0. Min and Max are read
 * only after UpdateMinMax has run on the layer.
 */
using System.Collections.Generic;
using De.Selmerex.Source;
using Xunit;

namespace De.Selmerex.Source.Tests
{
    public class LayerTests
    {
        /// <summary>
        /// Turns coordinates and the down flag into the byte packet that a Layer list holds;
        /// PosEditorTests uses it too.
        /// </summary>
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
            // This pen-up point lies beyond all the others, so a bound of 100, -100 or -50 would
            // show it had been counted.
            vLayer.List.Add(Packet(100, -100, -50, false));
            vLayer.List.Add(Packet(1, 2, 3, true));
            vLayer.List.Add(Packet(4, -1, 5, true));
            vLayer.UpdateMinMax();
            Assert.Equal(new double[] { 1, -1, 3 }, new[] { vLayer.Min.X, vLayer.Min.Y, vLayer.Min.Z });
            Assert.Equal(new double[] { 4, 2, 5 }, new[] { vLayer.Max.X, vLayer.Max.Y, vLayer.Max.Z });
        }

        [Fact]
        public void Totals_SpanAllLayersAndLeaveEachLayerAlone()
        {
            Layer vFirst = new Layer(Layer.SourceType.Drawing2D, 0);
            vFirst.List.Add(Packet(1, 2, 0, true));
            vFirst.List.Add(Packet(3, 4, 1, true));
            Layer vSecond = new Layer(Layer.SourceType.Drawing2D, 1);
            vSecond.List.Add(Packet(-5, 3, -1, true));
            vSecond.List.Add(Packet(0, 9, 0, true));
            vFirst.UpdateMinMax();
            vSecond.UpdateMinMax();
            List<Layer> vLayers = new List<Layer> { vFirst, vSecond };

            // Per axis the totals take the extreme layer bound, so the minimum mixes X -5 and Z -1
            // from the second layer with Y 2 from the first; an empty list gives null.
            PointD3D vMin = Layer.GetMinXYTotal(vLayers);
            PointD3D vMax = Layer.GetMaxXYTotal(vLayers);
            Assert.Equal(new double[] { -5, 2, -1 }, new[] { vMin.X, vMin.Y, vMin.Z });
            Assert.Equal(new double[] { 3, 9, 1 }, new[] { vMax.X, vMax.Y, vMax.Z });
            Assert.Equal(new double[] { 1, 2, 0 }, new[] { vFirst.Min.X, vFirst.Min.Y, vFirst.Min.Z });
            Assert.Equal(new double[] { 3, 4, 1 }, new[] { vFirst.Max.X, vFirst.Max.Y, vFirst.Max.Z });
            Assert.Null(Layer.GetMinXYTotal(new List<Layer>()));
            Assert.Null(Layer.GetMaxXYTotal(new List<Layer>()));
        }

        /// <summary>
        /// The rows trace the expectation: Z 2 and 5 become -3 and 0, and -7 and -2 become -5 and
        /// 0, while -1 and 4, on both sides of zero, stay as they are. In each row the first packet
        /// has the lower Z, so it must carry the new minimum.
        /// </summary>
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
