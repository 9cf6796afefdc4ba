/*
 * Writes a temporary file with mixed line ends, then reads it by lines, by non-empty lines, by a
 * fixed count and to the end, and deletes the file afterwards.
 */
using System.Collections.Generic;
using System.IO;
using De.Selmerex.Source;
using Xunit;

namespace De.Selmerex.Source.Tests
{
    public class TxtFileTests
    {
        [Fact]
        public void Lines_ReadBothWaysWithCounterUpToLength()
        {
            string vPath = Path.GetTempFileName();
            // CR LF, LF and a lone CR each end a line, so the CR CR pair yields an empty line; the
            // file holds 25 characters in all.
            File.WriteAllText(vPath, "G1 X1\r\nG1 X2\nG1 X3\r\rG1 X4");
            try
            {
                TxtFile vFile = new TxtFile(vPath);
                Assert.Equal(25, vFile.Length);
                Assert.Equal(new[] { "G1 X1", "G1 X2", "G1 X3", "", "G1 X4" }, ReadAll(vFile, vFile.ReadLine));
                Assert.Equal(25, vFile.Position);
                // After Close a new pass starts over from the first line, and ReadPLine skips the
                // empty one.
                Assert.Equal(new[] { "G1 X1", "G1 X2", "G1 X3", "G1 X4" }, ReadAll(vFile, vFile.ReadPLine));

                vFile.ClearPLineBuffer();
                Assert.Equal("G1 X1", new string(vFile.Read(5)));
                Assert.Equal(5, vFile.Position);
                // ReadToEnd returns all 25 characters even though Position is 5.
                Assert.Equal(25, vFile.ReadToEnd().Length);
            }
            finally
            {
                File.Delete(vPath);
            }
        }

        private static List<string> ReadAll(TxtFile aFile, System.Func<bool> aRead)
        {
            List<string> vLines = new List<string>();
            long vCounter = 0;
            while (aRead())
            {
                Assert.True(aFile.Counter > vCounter);
                vCounter = aFile.Counter;
                vLines.Add(aFile.Current);
            }
            Assert.Equal(aFile.Length, vCounter);
            aFile.Close();
            return vLines;
        }
    }
}
