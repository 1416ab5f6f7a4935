using System.Globalization;

namespace ExtensionMethods
{
    /// <summary>
    /// Text forms of the export file: dates as yyyy-MM-dd and amounts with a decimal point,
    /// whatever the machine's culture.
    /// </summary>
    public static class XmlFormatExtensions
    {
        public static string ToXML(this DateTime value)
        {
            return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string ToXML(this decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
