using System;
using System.Xml;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Periodic
{
    /// <summary>
    /// Represents a wavelet from a periodic channel. This wavelet class allows for an encapsulation
    /// of data with periodicity rather than having to specify a starting and ending time for each 
    /// data point.
    /// </summary>
    [Serializable]
    public class PeriodicWavelet : Wavelet
    {
        #region Variables
        /// <summary>
        /// This list may be shared with a caller, through the list constructor or the PeriodicData
        /// setter; AddData then changes the caller's list too.
        /// </summary>
        List<float> data;
        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor for this object.
        /// </summary>
        /// <param name="start">Time at which to set this wavelet to start</param>
        public PeriodicWavelet(DateTime start)
            : base(start)
        {
            // This constructor always leaves data as an empty list, never null.
            data = new List<float>();
        }

        /// <summary>
        /// Alternative wavelet constructor that takes an existing list of periodic values and uses
        /// the pass-by reference to incorporate that list into this object. There is no copying or 
        /// assignment of values. 
        /// </summary>
        /// <param name="start">Start time of the wavelet</param>
        /// <param name="periodicData">Periodic data values for the wavelet.</param>
        public PeriodicWavelet(DateTime start, List<float> periodicData)
            : base(start)
        {
            // The list is stored by reference, not copied; a null argument stays null and makes
            // later AddData calls throw NullReferenceException.
            data = periodicData;
        }

        /// <summary>
        /// Related to the "by reference" constructor, this is the "by value" constructor that starts at the midpoint
        /// of an existing array and takes values that are that far out, before a copying them into the constructed
        /// periodic wavelet object, rather than passing in the values by reference
        /// </summary>
        /// <param name="startTime">Start time to assign to the object on construction</param>
        /// <param name="periodicData">Reference to a set of periodic data</param>
        /// <param name="start">Start "point" within the wavelet at which point to start grabbing offset values</param>
        /// <param name="len">Number of values to grab from the </param>
        public PeriodicWavelet(DateTime startTime, List<float> periodicData, int start, int len)
            : base(startTime)
        {
            data = new List<float>();
            // Copies periodicData[start] through periodicData[start + len - 1]. start + len beyond
            // Count makes the list indexer throw, and len <= 0 gives an empty wavelet.
            for (int i = 0; i < len; i++)
            {
                data.Add(periodicData[start + i]);
            }
        }

        /// <summary>
        /// Constructor for periodic wavelets which need to convert from bytes to real values, most commonly
        /// acceptable for updating legacy code
        /// </summary>
        /// <param name="start">Start time of the wavelet</param>
        /// <param name="periodicData">Periodic data values for the wavelet.</param>
        /// <param name="signed">True if this wavelet should be signed, false if it is unsigned</param>
        public PeriodicWavelet(DateTime start, List<byte> periodicData, bool signed)
            : base(start)
        {
            this.data = new List<float>();
            if (signed)
            {
                foreach (byte b in periodicData)
                {
                    // The cast reinterprets the bits as two's complement: 0x7F becomes 127, 0x80
                    // becomes -128 and 0xFF becomes -1.
                    sbyte thisByte = (sbyte)b;
                    this.data.Add(thisByte);
                }
            }
            else
            {
                foreach (byte b in periodicData)
                {
                    // Unsigned bytes keep their 0-255 value, so 200 becomes 200.0.
                    this.data.Add(b);
                }
            }
        }

        /// <summary>
        /// By-value (not by-reference) constructor for byte values, which copies the values specified into a 
        /// returned array rather than the by-reference version of this constructor, which handles byte
        /// arrays, but passes the array in by reference.
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="periodicData"></param>
        /// <param name="start"></param>
        /// <param name="len"></param>
        /// <param name="signed"></param>
        public PeriodicWavelet(DateTime startTime, List<byte> periodicData, int start, int len, bool signed)
            : base(startTime)
        {
            this.data = new List<float>();
            for (int i = 0; i < len; i++)
            {
                if (signed)
                {
                    // Same two's-complement conversion as the whole-list constructor, applied only
                    // to the selected range.
                    sbyte thisByte = (sbyte)periodicData[start + i];
                    this.data.Add(thisByte);
                }
                else
                {
                    this.data.Add(periodicData[start + i]);
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Sets and gets the periodic data structure (up to 2 ^ 32 points)
        /// </summary>
        public List<float> PeriodicData
        {
            get { return data; }
            // Replaces the list reference without copying, and null is accepted.
            set { data = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds data to the existing, constructed wavelet
        /// </summary>
        /// <param name="newData">Float list of new values to add</param>
        public void AddData(List<float> newData)
        {
            // Appends in order; if data is shared, the caller's list grows as well.
            data.AddRange(newData);
        }

        /// <summary>
        /// Copies values from the passed array into the constructed wavelet's internal data array
        /// </summary>
        /// <param name="newData">floating point array of new data to add</param>
        /// <param name="start">starting point in the passed array to start copying data from</param>
        /// <param name="len">length of data to copy</param>
        public void AddData(List<float> newData, int start, int len)
        {
            for (int i = 0; i < len; i++)
            {
                // Same bounds rule as the range constructor: start + len must not exceed
                // newData.Count.
                data.Add(newData[start + i]);
            }
        }


        /// <summary>
        /// Overload for an array of bytes
        /// </summary>
        /// <param name="newData"></param>
        /// <param name="signed"></param>
        public void AddData(List<byte> newData, bool signed)
        {
            if (signed)
            {
                foreach (byte b in newData)
                {
                    // 0xFF is added as -1, matching the signed byte constructor.
                    sbyte thisByte = (sbyte)b;
                    this.data.Add(thisByte);
                }
            }
            else
            {
                foreach (byte b in newData)
                {
                    this.data.Add(b);
                }
            }
        }

        /// <summary>
        /// Adds bytes to the wavelet data
        /// </summary>
        /// <param name="newData">array of new bytes</param>
        /// <param name="start">starting point in the data array to start copying into the wavelet data array</param>
        /// <param name="len">length of bytes of data to copy</param>
        /// <param name="signed">indicates if the wavelet is signed</param>
        public void AddData(List<byte> newData, int start, int len, bool signed)
        {
            for (int i = 0; i < len; i++)
            {
                if (signed)
                {
                    // Signed conversion is applied to each element of the selected range only.
                    sbyte thisByte = (sbyte)newData[start + i];
                    this.data.Add(thisByte);
                }
                else
                {
                    this.data.Add(newData[start + i]);
                }
            }
        }
        #endregion

        #region IXmlDebug Members
        public override XmlNode ToXml(XmlDocument document)
        {
            XmlElement el = document.CreateElement("PeriodicWavelet");
            // "s" gives the sortable yyyy-MM-ddTHH:mm:ss form, with no fractional seconds or time
            // zone.
            el.SetAttribute("Start", this.Start.ToString("s"));
            XMLUtility.ToXmlData<float>(document, el, this.PeriodicData, false);
            return el;
        }

        #endregion
    }
}
