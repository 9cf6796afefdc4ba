/*
 * Reads an ASCII text file line by line in one of two modes. ReadLine streams through a
 * StreamReader, while ReadPLine loads the whole file into a buffer once and splits it there. Both
 * track progress in Position and leave the last line in Current. Open always resets Position to 0.
 */
using System;
using System.IO;
using System.Text;

namespace De.Selmerex.Source
{
	public class TxtFile
	{
		private string myFileString;
		private string myLine;
		private FileInfo myFileInfo;

		private StreamReader myFile;
		private char[] myBuffer;
		private long myPosition;
		StringBuilder myStringBuilder = new StringBuilder();

		public TxtFile(string aFileString)
		{
			myFileString = aFileString;
			myFileInfo = new FileInfo(myFileString);
		}

		/// <summary>
		/// Sizes the buffer by the file's byte length, which fits because ASCII decodes one char
		/// per byte. The reader is closed in every case.
		/// </summary>
		public char[] ReadToEnd()
		{
			try
			{
				this.Open();
				char[] vChar = new char[myFileInfo.Length];
				myFile.Read(vChar, 0, (int)myFileInfo.Length);
				return vChar;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				this.Close();
			}
		}
		/// <summary>
		/// Reopens the file on each call, so it always returns the first aBytes chars, or the whole
		/// file if it is shorter. Position ends equal to the count read.
		/// </summary>
		public char[] Read(int aBytes)
		{
			try
			{
				this.Open();
				char[] vChars = null;
				if (myFileInfo.Length < aBytes)
				{
					vChars = new char[myFileInfo.Length];
					myFile.Read(vChars, 0, (int)myFileInfo.Length);
				}
				else
				{
					vChars = new char[aBytes];
					myFile.Read(vChars, 0, aBytes);
				}
				myPosition += vChars.Length;
				return vChars;
			}
			catch (IOException ex)
			{
				throw ex;
			}
			finally
			{
				this.Close();
			}
		}
		/// <summary>
		/// Skips any run of CR and LF and ends a line at the next one. For the text ab, CR, LF, CR,
		/// LF, cd, two calls return ab and then cd.
		/// </summary>
		public bool ReadPLine()
		{
			if (myBuffer == null)
			{
				try
				{
					this.myBuffer = this.ReadToEnd();
					this.myPosition = 0;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			myStringBuilder.Remove(0, myStringBuilder.Length);
			while (myPosition < myBuffer.Length)
			{
				if (myBuffer[myPosition] == '\r' || myBuffer[myPosition] == '\n')
				{
					if (myStringBuilder.Length > 0)
					{
						myPosition++;
						break;
					}
				}
				else
				{
					myStringBuilder.Append(myBuffer[myPosition]);
				}
				myPosition++;
			}
			myLine = myStringBuilder.ToString();
			// Returns false only when the buffer is used up and no characters were collected.
			if (myPosition + 1 >= myBuffer.Length && myStringBuilder.Length == 0)
			{
				return false;
			}
			return true;
		}
		public bool ReadLine()
		{
			try
			{
				if (myFile == null)
				{
					this.Open();
				}
				myLine = myFile.ReadLine();
				if (myLine == null)
				{
					this.Close();
					this.myPosition = myFileInfo.Length;
					return false;
				}
				// Counts two characters for every line ending, so Position matches the file offset
				// only for CR LF endings.
				myPosition += myLine.Length + 2;
				return true;
			}
			catch (IOException ex)
			{
				throw ex;
			}
		}

		public Int64 Position
		{
			get
			{
				return myPosition;
			}
			set
			{
				myPosition = value;
			}
		}
		public Int64 Length
		{
			get
			{
				if (myBuffer != null)
					return myBuffer.Length;
				return myFileInfo.Length;
			}
		}
		public string Current
		{
			get
			{
				return myLine;
			}
		}
		/// <summary>
		/// Clamped so it never exceeds the file length.
		/// </summary>
		public Int64 Counter
		{
			get
			{
				if (myPosition >= myFileInfo.Length)
					return myFileInfo.Length;
				else
					return myPosition;
			}
		}

		private void Open()
		{
			myFile = new StreamReader(myFileString, Encoding.ASCII);
			myPosition = 0;
		}
		public void Close()
		{
			if (myFile != null)
			{
				myFile.Close();
				myFile = null;
			}
		}

		/// <summary>
		/// The next ReadPLine reloads the file and starts again from position 0.
		/// </summary>
		public void ClearPLineBuffer()
		{
			this.myBuffer = null;
			myStringBuilder.Remove(0, myStringBuilder.Length);
		}

	}
}
