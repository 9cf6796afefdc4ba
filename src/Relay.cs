/*
 * Stores a relay's on state, its number and the command strings for switching it on and off, as
 * serializable properties with no checks on their values. The parameterless constructor keeps the
 * field defaults. The two-string constructor replaces only the two command strings.
 */
using System;

namespace De.Selmerex.Source
{
    /// <summary>
    /// Relay
    /// </summary>
    [Serializable]
    public class Relay
    {
        /// <summary>
        /// Relay
        /// </summary>
        /// <param name="aRComOn"></param>
        /// <param name="aRComOff"></param>
        public Relay(string aRComOn, string aRComOff)
        {
            myRCommandOn = aRComOn;
            myRCommandOff = aRComOff;
        }

        /// <summary>
        /// Relay
        /// </summary>
        public Relay()
        {
        }

        /// <summary>
        /// Both constructors leave On false and RelayNumber 4 unless a setter changes them;
        /// RelayNumber accepts any byte.
        /// </summary>
        private bool myOn;
        private byte myRelayNumber = 4;
        /// <summary>
        /// These command strings stay in place unless the two-string constructor or the setters
        /// replace them. Neither of those rejects null or empty text.
        /// </summary>
        private string myRCommandOn = "70";
        private string myRCommandOff = "71";

        /// <summary>
        /// On
        /// </summary>
        public bool On
        {
            get
            {
                return myOn;
            }
            set
            {
                myOn = value;
            }
        }

        /// <summary>
        /// RelayNumber
        /// </summary>
        public byte RelayNumber
        {
            get
            {
                return myRelayNumber;
            }
            set
            {
                myRelayNumber = value;
            }
        }

        /// <summary>
        /// RComOn
        /// </summary>
        public string RComOn
        {
            get
            {
                return myRCommandOn;
            }
            set
            {
                myRCommandOn = value;
            }
        }

        /// <summary>
        /// RComOff
        /// </summary>
        public string RComOff
        {
            get
            {
                return myRCommandOff;
            }
            set
            {
                myRCommandOff = value;
            }
        }
    }
}
