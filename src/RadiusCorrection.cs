/*
 * Holds whether radius correction is on and which RadiusType applies. A new instance is on and has
 * RadiusType.Inside, the enum's first value.
 */
namespace De.Selmerex.Source
{
    /// <summary>
    /// Summary description for RadiusCorrection.
    /// </summary>
    public class RadiusCorrection
    {
        private RadiusType myRadiusType;
        /// <summary>
        /// Being a class, a RadiusCorrection held by a DinTool is shared by every copy of that
        /// struct, so a change through one copy shows in all.
        /// </summary>
        private bool myOn = true;

        /// <summary>
        /// RadiusCorrection
        /// </summary>
        public RadiusCorrection()
        {
        }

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
        /// Type
        /// </summary>
        public RadiusType RadiusType
        {
            get
            {
                return myRadiusType;
            }
            set
            {
                myRadiusType = value;
            }
        }
    }
}
