using Zentevik.Obtedex.TherapyDataContainers.Base;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Generic interface to represent therapy data format.
    /// The Device Format can be
    ///  - growing M2
    ///  - fixed M2 or 
    ///  - RemStar Auto SV Advanced (R1.x) etc.
    /// </summary>
    public interface IDeviceDataFormat : IXmlDebug
    {
        /// <summary>
        /// Format type of this device data
        /// </summary>
        FormatTypes Type
        {
            // Get only, so callers can read the format type through this interface but cannot
            // change it.
            get;
        }
    }
}
