/*
 * Decodes records into positions. A missing X or Y is filled with the start value, and Z is raised
 * by the sum of two offsets given at construction. A missing Z becomes start Z plus those offsets.
 */
namespace De.Selmerex.Source
{
	public class StructConverter
	{
		private float myX;
		private float myY;
		private float myZ;
		private float myZMatSize;
		private float myZMatPos;

		private Position myPosition = new Position();

		public StructConverter(float aStartX, float aStartY, float aStartZ, float aZMatSize, float aZMatPos)
		{
			myX = aStartX;
			myY = aStartY;
			myZ = aStartZ;
			myZMatSize = aZMatSize;
			myZMatPos = aZMatPos;
		}

		public Position GetStruct(byte[] aBytes)
		{
			// Every call returns the same shared Position, so the next call overwrites the earlier
			// result.
			myPosition.Set(aBytes);
			Position vPos = myPosition;


			if (vPos.X == null)
				vPos.X = myX;

			if (vPos.Y == null)
				vPos.Y = myY;

			// With start Z 1 and offsets 2 and 3, a missing Z becomes 6 and a Z of 4 becomes 9.
			if (vPos.Z == null)
				vPos.Z = myZ + myZMatPos + myZMatSize;
			else
				vPos.Z = vPos.Z + (myZMatPos + myZMatSize);
			return vPos;
		}
	}
}
