using Newtonsoft.Json.Utilities;

namespace Newtonsoft.Json.Converters
{
    /// <summary>
    /// Specifies how dates are formatted when writing JSON text using the <see cref="IsoDateTimeConverter"/>
    /// </summary>
    public enum JsonDateTimeSerializationMode
    {
        /// <summary>
        /// Dates are written as local dates with zone information (i.e. 2012-01-01T00:00:00+00:00).
        /// </summary>
        Local,
        /// <summary>
        /// Dates are written as UTC dates (i.e. 2012-01-01T00:00:00Z).
        /// </summary>
        Utc,
        /// <summary>
        /// Dates are written without a timezone specified (i.e. 2012-01-01T00:00:00).
        /// </summary>
        Unspecified,
        /// <summary>
        /// Dates are written in their original time zone (either local or UTC).
        /// </summary>
        RoundtripKind
    }
}
