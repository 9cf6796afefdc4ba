/*
 * Pulls a signed number out of a text line and keeps the result in fields that StrNumber,
 * FloatNumber and Index return after each call. ParseToStrNumber does the scan. The
 * ParseToFloatNumber overloads run that scan in float mode and convert the collected text with
 * DllString.StrToD. RemoveBrace drops the first bracketed part of a line.
 */
using System;

namespace De.Selmerex.Source
{
    /// <summary>
    /// StringParser
    /// </summary>
    public class StringParser
    {
        /// <summary>
        /// C_LONG
        /// </summary>
        public const int C_LONG = 0;

        /// <summary>
        /// C_FLOAT
        /// </summary>
        public const int C_FLOAT = 1;

        /// <summary>
        /// StringParser
        /// </summary>
        public StringParser()
        {
        }

        /// <summary>
        /// StrNumber and Index are reset at the start of every scan. FloatNumber keeps its previous
        /// value when a parse returns false.
        /// </summary>
        private string myStrNumber;
        private double myFloat;
        private int myIndex;

        /// <summary>
        /// Parse to str number
        /// </summary>
        /// <param name="aString"></param>
        /// <param name="aIndex"></param>
        /// <param name="aTyp"></param>
        /// <param name="aFirst"></param>
        /// <returns></returns>
        public bool ParseToStrNumber(string aString, int aIndex, int aTyp, bool aFirst)
        {
            // Collects digits, a '.' only in C_FLOAT mode, and a '+' or '-' only as the first
            // collected character. Example: "X-12.5Y" from index 1 in float mode collects "-12.5"
            // and stops at 'Y' with Index 6. A second sign or a '.' in C_LONG mode ends the
            // number.
            bool First = aFirst;
            bool NumberRead = false;
            myStrNumber = "";
            myIndex = aIndex;
            for (int t = aIndex; t < aString.Length; t++)
            {
                if (   ( aString[t] >= '0' && aString[t] <= '9') 
                    || (aString[t] == '.' && aTyp == C_FLOAT )
                    || ((aString[t] == '-' || aString[t] == '+') && myStrNumber.Length == 0)
                   )
                {
                    myStrNumber += aString[t];
                    First = true;
                    NumberRead = true;
                }
                else
                {
                    // With aFirst true, the first non-number character ends the scan even before
                    // any digit, so the number must start right at aIndex. With aFirst false,
                    // leading characters are skipped until a number begins.
                    if (First) return NumberRead;
                }
                // Index ends on the character that stopped the scan, or at the string length when
                // the text runs out.
                myIndex++;
            }
            return NumberRead;
        }

        /// <summary>
        /// StrNumber
        /// </summary>
        public string StrNumber
        {
            get
            {
                return myStrNumber;
            }
        }

        /// <summary>
        /// FloatNumber
        /// </summary>
        public double FloatNumber
        {
            get
            {
                return myFloat;
            }
        }

        /// <summary>
        /// Index
        /// </summary>
        public int Index
        {
            get
            {
                return myIndex;
            }
        }

        /// <summary>
        /// Parse to float number
        /// </summary>
        /// <param name="aString"></param>
        /// <param name="aSearchPoint"></param>
        /// <param name="aFirst"></param>
        /// <returns></returns>
        public bool ParseToFloatNumber(string aString, string aSearchPoint, bool aFirst)
        {
            // Only the first occurrence of aSearchPoint counts, and parsing starts right after it.
            // If aSearchPoint is absent, false is returned and no scan runs.
            int i = aString.IndexOf(aSearchPoint);
            if (i != -1 && ParseToStrNumber(aString, i + aSearchPoint.Length, StringParser.C_FLOAT, aFirst))
            {
                myFloat = DllString.StrToD(myStrNumber);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parse to float number
        /// </summary>
        /// <param name="aString"></param>
        /// <param name="aIndex"></param>
        /// <param name="aFirst"></param>
        /// <returns></returns>
        public bool ParseToFloatNumber(string aString, int aIndex,  bool aFirst)
        {

            if (ParseToStrNumber(aString, aIndex, StringParser.C_FLOAT, aFirst))
            {
                myFloat = DllString.StrToD(myStrNumber);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes everything from the first '(' through the first ')' after it. With no '(' or no
        /// later ')' the string comes back unchanged. Example: "G01 (cut) X5" becomes "G01  X5".
        /// </summary>
        public string RemoveBrace(string aString)
        {
            int i = aString.IndexOf('(');
            if (i != -1)
            {
                int j = aString.IndexOf(')', i);
                if (j != -1 && j > i)
                    return aString.Remove(i, j - i + 1);
            }
            return aString;
        }
    }
}
