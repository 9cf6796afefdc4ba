/*
 * Declares seven static P/Invoke imports from the native library cstring.dll, each marshalling
 * strings as ANSI. DToStr returns its text through a ref string; the others return a float,
 * double, int or short. A call throws at runtime if the DLL or entry point cannot be loaded.
 */
using System.Runtime.InteropServices; // needed for importing

namespace De.Selmerex.Source
{
	public class DllString
	{
		[DllImport("cstring.dll", CharSet = CharSet.Ansi)]
		public static extern void DToStr(double aValue, ref string aOut);
		[DllImport("cstring.dll", CharSet = CharSet.Ansi)]
		public static extern float StrToF(string aString);
		[DllImport("cstring.dll", CharSet = CharSet.Ansi)]
		public static extern double StrToD(string aString);
		[DllImport("cstring.dll", CharSet = CharSet.Ansi)]
		public static extern int StrToL(string aString);
		[DllImport("cstring.dll", CharSet = CharSet.Ansi)]
		public static extern short StrLastI();
		[DllImport("cstring.dll", CharSet = CharSet.Ansi)]
		public static extern short StrStr(string aString, string aSubString);
		[DllImport("cstring.dll", CharSet = CharSet.Ansi)]
		public static extern short StrChr(string aString, char aChr);
	}
}
