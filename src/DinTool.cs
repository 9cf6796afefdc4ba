using System.Xml.Serialization;

namespace De.Selmerex.Source
{
    /// <summary>
    /// DinTool
    /// </summary>
    [System.Serializable]
    public struct DinTool
    {
        /// <summary>
        /// Activ
        /// </summary>
        [XmlIgnore]
        public bool Activ { get; set; }

        /// <summary>
        /// T
        /// </summary>
        public byte T { get; set; }

        /// <summary>
        /// Argb
        /// </summary>
        public int Argb { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// WorkingSpeedXY
        /// </summary>
        public double? WorkingSpeedXY { get; set; }

        /// <summary>
        /// WorkingSpeedZ
        /// </summary>
        public double? WorkingSpeedZ { get; set; }

        /// <summary>
        /// SpeedOfPullingOutTheTool
        /// </summary>
        public double? SpeedOfPullingOutTheTool { get; set; }

        /// <summary>
        /// Diameter
        /// </summary>
        public double? Diameter { get; set; }

        /// <summary>
        /// RadiusCorrection
        /// </summary>
        public RadiusCorrection RadiusCorrection { get; set; }

        /// <summary>
        /// NumberOfRevolutions
        /// </summary>
        public byte? NumberOfRevolutions { get; set; }
    }
}
