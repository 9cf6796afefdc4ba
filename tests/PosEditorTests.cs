/*
 * Exercises the static PosEditor helpers that read and change single fields of a packet in place,
 * and the instance methods that trim pen-up entries from a layer's ends and shift all its points.
 * The packets come from Position and LayerTests.Packet.
 */
using System.Collections.Generic;
using De.Selmerex.Source;
using Xunit;

namespace De.Selmerex.Source.Tests
{
    public class PosEditorTests
    {
        [Fact]
        public void Getters_ReadEachValueAndSettersKeepTheRest()
        {
            Position vPos = new Position();
            vPos.Set(1.5f, 2, 3, true);
            vPos.A = 4;
            vPos.SetPause();
            vPos.SetM00();
            List<byte[]> vList = new List<byte[]> { vPos.ToByteArray() };
            Assert.Equal(new float?[] { 1.5f, 2, 3, 4 },
                new[] { PosEditor.GetX(vList[0]), PosEditor.GetY(vList[0]), PosEditor.GetZ(vList[0]), PosEditor.GetA(vList[0]) });

            // Each setter changes the list entry at the given index. The asserts below show that
            // the other axes and the down, pause, selected and M00 flags keep their values, and
            // that AddX and AddY add to the stored value: 10+1 and 20-1.
            PosEditor.SetX(vList, 0, 10);
            PosEditor.SetY(vList, 0, 20);
            PosEditor.SetZ(vList, 0, 30);
            PosEditor.SetA(vList, 0, 40);
            PosEditor.AddX(vList, 0, 1);
            PosEditor.AddY(vList, 0, -1);
            PosEditor.Select(vList, 0, true);
            Assert.Equal(new float?[] { 11, 19, 30, 40 },
                new[] { PosEditor.GetX(vList[0]), PosEditor.GetY(vList[0]), PosEditor.GetZ(vList[0]), PosEditor.GetA(vList[0]) });
            Assert.True(PosEditor.IsDown(vList[0]));
            Assert.True(PosEditor.IsPause(vList[0]));
            Assert.True(PosEditor.IsSelected(vList[0]));
            vPos.Set(vList[0]);
            Assert.True(vPos.IsM00());

            Position vEmpty = new Position();
            vEmpty.Y = 5;
            byte[] vYOnly = vEmpty.ToByteArray();
            // Axes that were never assigned read back as null, so a packet keeps track of which
            // values it holds.
            Assert.Equal(new float?[] { null, 5, null, null },
                new[] { PosEditor.GetX(vYOnly), PosEditor.GetY(vYOnly), PosEditor.GetZ(vYOnly), PosEditor.GetA(vYOnly) });
        }

        [Fact]
        public void RemovePU_DropsPenUpEntriesAtBothEnds()
        {
            Layer vLayer = new Layer(Layer.SourceType.Drawing2D, 0);
            vLayer.List.Add(LayerTests.Packet(0, 0, 0, false));
            vLayer.List.Add(LayerTests.Packet(1, 1, 0, true));
            vLayer.List.Add(LayerTests.Packet(2, 2, 0, false));
            vLayer.List.Add(LayerTests.Packet(3, 3, 0, true));
            vLayer.List.Add(LayerTests.Packet(4, 4, 0, false));
            vLayer.List.Add(LayerTests.Packet(5, 5, 0, false));
            PosEditor vEditor = new PosEditor();
            // X 0 at the front and X 4 and 5 at the back are the pen-up ends; the pen-up entry at
            // X 2 sits between pen-down ones and is kept.
            vEditor.RemoveFirstPU(vLayer);
            vEditor.RemoveLastPU(vLayer);
            Assert.Equal(new float?[] { 1, 2, 3 }, vLayer.List.ConvertAll(PosEditor.GetX));

            // Move adds its two values to every X and Y: 1, 2, 3 become 11, 12, 13, and 1, 2, 3
            // become 0, 1, 2.
            vEditor.Move(vLayer, 10, -1);
            Assert.Equal(new float?[] { 11, 12, 13 }, vLayer.List.ConvertAll(PosEditor.GetX));
            Assert.Equal(new float?[] { 0, 1, 2 }, vLayer.List.ConvertAll(PosEditor.GetY));

            Layer vFirst = new Layer(Layer.SourceType.Drawing2D, 0);
            Layer vLast = new Layer(Layer.SourceType.Drawing2D, 0);
            foreach (Layer vUp in new[] { vFirst, vLast })
            {
                vUp.List.Add(LayerTests.Packet(0, 0, 0, false));
                vUp.List.Add(LayerTests.Packet(1, 1, 0, false));
            }
            // With no pen-down entry at all, each trim empties the list.
            vEditor.RemoveFirstPU(vFirst);
            vEditor.RemoveLastPU(vLast);
            Assert.Empty(vFirst.List);
            Assert.Empty(vLast.List);
        }
    }
}
