using System.Collections.Generic;

namespace De.Selmerex.Source
{
    /// <summary>
    /// Summary description for DinToolAdmin.
    /// </summary>
    public class DinToolAdmin
    {
        /// <summary>
        /// DinToolAdmin
        /// </summary>
        public DinToolAdmin()
        {
        }

        /// <summary>
        /// Exists
        /// </summary>
        /// <param name="aT"></param>
        /// <returns></returns>
        public bool Exists(List<DinTool> aList, int aT)
        {

            // Tool numbers are compared by value, so an int above 255 never matches a tool's byte
            // T.
            foreach (DinTool TheTool in aList)
            {
                if (TheTool.T == aT) return true;
            }
            return false;
        }

        /// <summary>
        /// Get
        /// </summary>
        /// <param name="aT"></param>
        /// <returns></returns>
        public DinTool? Get(List<DinTool> aList, int? aT)
        {
            if (aT != null)
            {
                foreach (DinTool TheTool in aList)
                {
                    if (TheTool.T == aT) return TheTool;
                }
            }
           return null;
        }
    }
}
