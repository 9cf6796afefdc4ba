/*
 * Checks StringParser on G-code text: dropping a bracketed comment, reading numbers by letter or
 * by start index, and the effect of its first-character flag. It then checks DllString's number
 * parsing, consumed-length reporting and searching under a German culture.
 */
using System.Globalization;
using De.Selmerex.Source;
using Xunit;

namespace De.Selmerex.Source.Tests
{
    public class StringTests
    {
        [Fact]
        public void StringParser_ReadsGCodeNumbers()
        {
            StringParser vParser = new StringParser();
            string vLine = vParser.RemoveBrace("G1 X12.5 Y-3 (cut)");
            Assert.Equal("G1 X12.5 Y-3 ", vLine);
            Assert.True(vParser.ParseToFloatNumber(vLine, "X", false));
            Assert.Equal(12.5, vParser.FloatNumber);
            // Index 10 is the minus sign of Y-3; after the parse, Index is 12, the space just
            // after the number.
            Assert.True(vParser.ParseToFloatNumber(vLine, 10, false));
            Assert.Equal(-3, vParser.FloatNumber);
            Assert.Equal(12, vParser.Index);
            Assert.False(vParser.ParseToFloatNumber(vLine, "Z", false));
        }

        [Fact]
        public void StringParser_RejectedFirstCharacterStopsAFirstScan()
        {
            StringParser vParser = new StringParser();
            // Index 2 is the space before X. With the flag true the scan gives up there, and with
            // false it skips on to 12.5. C_LONG stops at the decimal point.
            Assert.False(vParser.ParseToStrNumber("G1 X12.5", 2, StringParser.C_FLOAT, true));
            Assert.True(vParser.ParseToStrNumber("G1 X12.5", 2, StringParser.C_FLOAT, false));
            Assert.Equal("12.5", vParser.StrNumber);
            Assert.True(vParser.ParseToStrNumber("G1 X12.5", 4, StringParser.C_LONG, true));
            Assert.Equal("12", vParser.StrNumber);
        }

        [Fact]
        public void DllString_CallsTheNativeLibrary()
        {
            CultureInfo vCulture = CultureInfo.CurrentCulture;
            // The de-DE culture writes decimals with a comma, yet the dotted inputs still parse,
            // so these results must not depend on the current culture, which the finally block
            // restores.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(12.5, DllString.StrToD("12.5"));
                Assert.Equal(-0.125, DllString.StrToD("  -0.125 mm"));
                // StrLastI counts the characters the last call consumed: two spaces and -0.125
                // make 8, and mm is not read.
                Assert.Equal(8, DllString.StrLastI());
                Assert.Equal(3.25f, DllString.StrToF("3.25X"));
                Assert.Equal(4, DllString.StrLastI());
                Assert.Equal(42, DllString.StrToL("42.7"));
                Assert.Equal(2, DllString.StrLastI());
                Assert.Equal(0, DllString.StrToD("X1"));
                Assert.Equal(3, DllString.StrStr("G1 X12", "X1"));
                Assert.Equal(-1, DllString.StrStr("G1 X12", "Y"));
                Assert.Equal(3, DllString.StrChr("G1 X12", 'X'));
                Assert.Equal(-1, DllString.StrChr("G1 X12", 'Z'));
                string vText = "";
                DllString.DToStr(12.5, ref vText);
                Assert.Equal("12.5", vText);
                DllString.DToStr(3, ref vText);
                Assert.Equal("3", vText);
            }
            finally
            {
                CultureInfo.CurrentCulture = vCulture;
            }
        }
    }
}
