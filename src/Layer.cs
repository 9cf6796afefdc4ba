/*
 * A layer holds a list of encoded position records plus display settings, and tracks the bounds of
 * its down positions. UpdateMinMax decodes every record through Position and widens Min and Max.
 * SetToZ0 uses those bounds to shift Z, and the static helpers merge bounds across several layers.
 * Edits made through PosEditor do not touch the bounds, so they are current only after
 * UpdateMinMax has run.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
namespace De.Selmerex.Source
{
	[Serializable]
	public class Layer
	{
		public Layer(SourceType aSource, Int32 aLine)
		{
			mySource = aSource;
			myLine = aLine;
			Txx = 0;
			myDiameter = -1;
		}
		/// <summary>
		/// Unlike the two-argument constructor, this one leaves Diameter at its default of 0 rather
		/// than -1.
		/// </summary>
		public Layer(SourceType aSource, Int32 aLine, Int32 aTxx)
		{
			mySource = aSource;
			myLine = aLine;
			Txx = aTxx;
		}
		public Layer(SourceType aSource, Int32 aLine, Int32 aTxx, Double aDiameter)
		{
			mySource = aSource;
			myLine = aLine;
			Txx = aTxx;
			myDiameter = aDiameter;
		}
		#region Member
		private bool myEnabled = true;
		private Color myColor = Color.Black;
		private string myText = "";
		/// <summary>
		/// A false flag means that bound has no value yet, so the next down coordinate on that axis
		/// seeds it whatever its size.
		/// </summary>
		private Boolean myFirstXMin;
		private Boolean myFirstXMax;
		private Boolean myFirstYMin;
		private Boolean myFirstYMax;
		private Boolean myFirstZMin;
		private Boolean myFirstZMax;
		private SourceType mySource;
		private int myTxx;
		private Double myDiameter;
		private Int32 myLine;
		private System.Collections.Generic.List<byte[]> myRList;
		private List<byte[]> myList = new List<byte[]>();
		/// <summary>
		/// The getters return these live objects, so a caller that changes Min or Max changes the
		/// layer's bounds.
		/// </summary>
		private PointD3D myMin = new PointD3D();
		private PointD3D myMax = new PointD3D();
		#endregion
		#region Property
		public bool Enabled
		{
			get
			{
				return myEnabled;
			}
			set
			{
				myEnabled = value;
			}
		}
		public Color Color
		{
			get
			{
				return myColor;
			}
			set
			{
				myColor = value;
			}
		}
		public SourceType Source
		{
			get
			{
				return mySource;
			}
			set
			{
				mySource = value;
			}
		}
		public string Text
		{
			get
			{
				return myText;
			}
			set
			{
				myText = value;
			}
		}
		public Int32 Txx
		{
			get
			{
				return myTxx;
			}
			set
			{
				myTxx = value;
			}
		}
		public Double Diameter
		{
			get
			{
				return myDiameter;
			}
		}
		public Int32 Line
		{
			get
			{
				return myLine;
			}
		}
		public List<byte[]> RList
		{
			get
			{
				return myRList;
			}
			set
			{
				myRList = value;
			}
		}
		public List<byte[]> List
		{
			get
			{
				return myList;
			}
			set
			{
				myList = value;
			}
		}
		public PointD3D Min
		{
			get
			{
				return myMin;
			}
		}
		public PointD3D Max
		{
			get
			{
				return myMax;
			}
		}
		#endregion

		/// <summary>
		/// Clearing the flags lets the first down record seed each bound. A layer with no down
		/// records keeps its old Min and Max values.
		/// </summary>
		public void UpdateMinMax()
		{
			myFirstXMin = false;
			myFirstYMax = false;
			myFirstYMin = false;
			myFirstXMax = false;
			myFirstZMin = false;
			myFirstZMax = false;

			Position vPoint = new Position();
			for (int a = 0; a < myList.Count; a++)
			{
				vPoint.Set(myList[a]);
				this.UpdateMinMax(vPoint);
			}
		}
		/// <summary>
		/// Only down positions count, and a missing axis leaves its bounds alone. Called without
		/// the reset, it widens the existing bounds: with Min.X 2 and Max.X 5, a down point at X 7
		/// gives Max.X 7 and leaves Min.X at 2.
		/// </summary>
		public void UpdateMinMax(Position aPosition)
		{
			if (aPosition.IsDown())
			{
				if (aPosition.X != null && (aPosition.X < this.Min.X || !myFirstXMin))
				{
					myMin.X = aPosition.X.Value;
					myFirstXMin = true;
				}
				if (aPosition.X != null && (aPosition.X > this.Max.X || !myFirstXMax))
				{
					myMax.X = aPosition.X.Value;
					myFirstXMax = true;
				}
				if (aPosition.Y != null && (aPosition.Y < this.Min.Y || !myFirstYMin))
				{
					myMin.Y = aPosition.Y.Value;
					myFirstYMin = true;
				}
				if (aPosition.Y != null && (aPosition.Y > this.Max.Y || !myFirstYMax))
				{
					myMax.Y = aPosition.Y.Value;
					myFirstYMax = true;
				}
				if (aPosition.Z != null && (aPosition.Z < this.Min.Z || !myFirstZMin))
				{
					myMin.Z = aPosition.Z.Value;
					myFirstZMin = true;
				}
				if (aPosition.Z != null && (aPosition.Z > this.Max.Z || !myFirstZMax))
				{
					myMax.Z = aPosition.Z.Value;
					myFirstZMax = true;
				}
			}
		}

		/// <summary>
		/// Moves Z so the highest point lands on 0. Z from 2 to 5 becomes -3 to 0, and Z from -5 to
		/// -2 becomes -3 to 0. The branch is chosen from the bounds stored before the call.
		/// </summary>
		public void SetToZ0()
		{
			if (myList != null)
			{
				if (myMin.Z > 0)
				{
					UpdateMinMax();
					for (int a = 0; a < myList.Count; a++)
					{
						float? vZ = PosEditor.GetZ(myList[a]);
						if (vZ != null)
						{
							// Max is not recomputed inside the loop, so every record is shifted by
							// the same amount.
							PosEditor.SetZ(myList, a, (float)(vZ - Max.Z));
						}
					}
					UpdateMinMax();
				}
				else if (myMax.Z < 0)
				{
					UpdateMinMax();
					for (int i = 0; i < myList.Count; i++)
					{
						float? vZ = PosEditor.GetZ(myList[i]);
						if (vZ != null)
						{
							PosEditor.SetZ(myList, i, (float)(vZ - Max.Z));
						}
					}
					UpdateMinMax();
				}
			}
		}

		public enum SourceType
		{
			Drawing3D = 0, Drawing2D = 1,
		}

		#region Static Method
		/// <summary>
		/// An empty list returns null. The first layer's Min is cloned so that merging does not
		/// change that layer's own bounds.
		/// </summary>
		public static PointD3D GetMinXYTotal(List<Layer> aLayers)
		{
			PointD3D vMin = null;
			for (int a = 0; a < aLayers.Count; a++)
			{
				Layer vLayer = aLayers[a];
				if (vMin == null)
				{
					vMin = (PointD3D)vLayer.Min.Clone();
				}
				else if (vLayer.Min != null)
				{
					if (vMin.X > vLayer.Min.X)
						vMin.X = vLayer.Min.X;
					if (vMin.Y > vLayer.Min.Y)
						vMin.Y = vLayer.Min.Y;
					if (vMin.Z > vLayer.Min.Z)
						vMin.Z = vLayer.Min.Z;
				}
			}
			return vMin;
		}
		public static PointD3D GetMaxXYTotal(List<Layer> aLayers)
		{
			PointD3D vMax = null;
			for (int a = 0; a < aLayers.Count; a++)
			{
				Layer vLayer = aLayers[a];
				if (vMax == null)
				{
					vMax = (PointD3D)vLayer.Max.Clone();
				}
				else if (vLayer.Max != null)
				{
					if (vMax.X < vLayer.Max.X)
						vMax.X = vLayer.Max.X;
					if (vMax.Y < vLayer.Max.Y)
						vMax.Y = vLayer.Max.Y;
					if (vMax.Z < vLayer.Max.Z)
						vMax.Z = vLayer.Max.Z;
				}
			}
			return vMax;
		}

		#endregion

	}
}
