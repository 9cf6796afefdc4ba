using System;
using De.Selmerex.Source;

namespace De.Selmerex.Source.Example
{
	/// <summary>
	/// Reads the G0 and G1 moves of a G-code file into a layer of position packets, then prints
	/// them with the layer's bounds before and after SetToZ0.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			TxtFile vFile = new TxtFile(args[0]);
			StringParser vParser = new StringParser();
			Layer vLayer = new Layer(Layer.SourceType.Drawing3D, 0);
			while (vFile.ReadPLine())
			{
				string vLine = vParser.RemoveBrace(vFile.Current);
				if (!vParser.ParseToFloatNumber(vLine, "G", true) || vParser.FloatNumber > 1)
					continue;
				Position vPos = new Position();
				// G1 cuts with the tool down, G0 moves with it up.
				if (vParser.FloatNumber == 1)
					vPos.SetDown();
				vPos.X = Axis(vParser, vLine, "X");
				vPos.Y = Axis(vParser, vLine, "Y");
				vPos.Z = Axis(vParser, vLine, "Z");
				vLayer.List.Add(vPos.ToByteArray());
			}

			Console.WriteLine(Position.GetTitle());
			Position vRead = new Position();
			foreach (byte[] vBytes in vLayer.List)
			{
				vRead.Set(vBytes);
				Console.WriteLine(vRead.ToString());
			}
			vLayer.UpdateMinMax();
			Console.WriteLine("Min: X {0} Y {1} Z {2}", vLayer.Min.X, vLayer.Min.Y, vLayer.Min.Z);
			Console.WriteLine("Max: X {0} Y {1} Z {2}", vLayer.Max.X, vLayer.Max.Y, vLayer.Max.Z);
			vLayer.SetToZ0();
			Console.WriteLine("After SetToZ0: Min.Z {0} Max.Z {1}", vLayer.Min.Z, vLayer.Max.Z);
		}

		/// <summary>
		/// The value after aAxis in aLine, or null where the line has no such axis.
		/// </summary>
		private static float? Axis(StringParser aParser, string aLine, string aAxis)
		{
			if (aParser.ParseToFloatNumber(aLine, aAxis, true))
				return (float)aParser.FloatNumber;
			return null;
		}
	}
}
