namespace elroTix.MireRex.Spread.XLSXObjects
{
    /// <summary>
    /// Namespace URIs used in XmlSerializer attributes. They are constants because attribute
    /// arguments must be compile-time values.
    /// </summary>
    internal static class XLSXSchemas
    {
        /// <summary>
        /// DrawingML main namespace, written with the "a" prefix.
        /// </summary>
        internal const string XLSXAMainSchema = "http://schemas.openxmlformats.org/drawingml/2006/main";

        /// <summary>
        /// VML namespace, written with the "v" prefix.
        /// </summary>
        internal const string XLSXVMLSchema = "urn:schemas-microsoft-com:vml";

        /// <summary>
        /// Office VML namespace, written with the "o" prefix.
        /// </summary>
        internal const string OfficeVml = "urn:schemas-microsoft-com:office:office";
    }
}
