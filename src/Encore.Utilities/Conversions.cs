namespace Encore.Utilities
{
    using System;

    /// <summary>
    /// Conversions between the device time formats and .NET types.
    /// </summary>
    public static class Conversions
    {
        /// <summary>
        /// Converts a time into a C time structure value, taking the time as it is (no time-zone shift).
        /// </summary>
        /// <param name="time">The time to convert.</param>
        /// <returns>The number of seconds from 1970-01-01 00:00 to the given time.</returns>
        public static uint DateTimeToCtimeStructure(DateTime time)
        {
            return (uint)(time - new DateTime(1970, 1, 1)).TotalSeconds;
        }
    }
}
