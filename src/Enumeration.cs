namespace De.Selmerex.Source
{
    /// <summary>
    /// ArcDetail
    /// </summary>
    public enum ArcDetail
    {
        /// <summary>
        /// Low
        /// </summary>
        Low,

        /// <summary>
        /// Medium
        /// </summary>
        Medium,

        /// <summary>
        /// High
        /// </summary>
        High,

        /// <summary>
        /// VeryHigh
        /// </summary>
        VeryHigh
    }

    /// <summary>
    /// C_Commands1
    /// </summary>
    public enum C_Commands1 : uint
    {
        /// <summary>
        /// Spindle
        /// </summary>
        SpindleOn = 1,

        /// <summary>
        /// Pump
        /// </summary>
        PumpOn = 2,

        /// <summary>
        /// Relay3
        /// </summary>
        Relay3 = 4,

        /// <summary>
        /// Relay4
        /// </summary>
        Relay4 = 8,

        /// <summary>
        /// Relay5
        /// </summary>
        Relay5 = 16,

        /// <summary>
        /// Relay6
        /// </summary>
        Relay6 = 32,

        /// <summary>
        /// Relay7
        /// </summary>
        Relay7 = 64,

        /// <summary>
        /// Relay8
        /// </summary>
        Relay8 = 128,

        /// <summary>
        /// Relay10
        /// </summary>
        Relay10 = 256,

        /// <summary>
        /// Relay11
        /// </summary>
        Relay11 = 512,

        /// <summary>
        /// Relay12
        /// </summary>
        Relay12 = 1024,

        /// <summary>
        /// Relay13
        /// </summary>
        Relay13 = 2048,

        /// <summary>
        /// Relay14
        /// </summary>
        Relay14 = 4096,

        /// <summary>
        /// Relay15
        /// </summary>
        Relay15 = 8192,

        /// <summary>
        /// Relay16
        /// </summary>
        Relay16 = 16384,

        /// <summary>
        /// Relay17
        /// </summary>
        Relay17 = 32768
    }

    /// <summary>
    /// RadiusType
    /// </summary>
    public enum RadiusType
    {
        /// <summary>
        /// Inside
        /// </summary>
        Inside,

        /// <summary>
        /// External
        /// </summary>
        External,

        /// <summary>
        /// Right
        /// </summary>
        Right,

        /// <summary>
        /// Left
        /// </summary>
        Left
    }
}
