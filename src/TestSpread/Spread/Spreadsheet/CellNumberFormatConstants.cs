namespace TestSpread.Spread.Spreadsheet
{
    /// <summary>
    /// Constants for cell number format type.
    /// </summary>
    public static class CellNumberFormatConstants
    {
        /// <summary>
        /// Used to display small or large monetary values.
        /// </summary>
        public static readonly string ACCOUNTING = "_-R$ * #.##0,00_-;-R$ * #.##0,00_-;_-R$ * \"-\"??_-;_-@_-";

        /// <summary>
        /// Used for display of monetary values where exchange rates must be taken into account.
        /// </summary>
        public static readonly string CURRENCY_EN_US = "$ #.##0,00";

        /// <summary>
        /// Used for display of monetary values where exchange rates must be taken into account.
        /// </summary>
        public static readonly string CURRENCY_PT_BR = "R$ #.##0,00";

        /// <summary>
        /// Show dates as well as times. Uses the mm/dd/yyyy hh:mm:ss format.
        /// </summary>
        public static readonly string DATE_AND_TIME_EN_US = "mm/dd/yyyy hh:mm:ss;@";

        /// <summary>
        /// Show dates as well as times. Uses the dd/mm/aaaa hh:mm:ss format.
        /// </summary>
        public static readonly string DATE_AND_TIME_PT_BR = "dd/mm/aaaa hh:mm:ss;@";

        /// <summary>
        /// To display dates in any day-month-year format. Uses the mm/dd/yyyy format.
        /// </summary>
        public static readonly string DATE_EN_US = "mm/dd/yyyy";

        /// <summary>
        /// To display dates in any day-month-year format. Uses the dd/mm/aaaa format.
        /// </summary>
        public static readonly string DATE_PT_BR = "dd/mm/aaaa";

        /// <summary>
        /// One-digit denominator with the whole part split off, e.g. 1.25 shows as "1 1/4".
        /// </summary>
        public static readonly string FRACTION = "# ?/?";

        /// <summary>
        /// Written as is into the format code, not as the built-in General format.
        /// </summary>
        public static readonly string GENERAL = "Geral";

        /// <summary>
        /// Two decimals with a comma separator, e.g. 3.14159 shows as "3,14".
        /// </summary>
        public static readonly string NUMBER = "0,00";

        /// <summary>
        /// The value is scaled by 100, e.g. 0.125 shows as "12,50%".
        /// </summary>
        public static readonly string PERCENTAGE = "0,00%";

        /// <summary>
        /// Two-decimal mantissa with a signed two-digit exponent, e.g. 1234 shows as "1,23E+03".
        /// </summary>
        public static readonly string SCIENTIFIC = "0,00E+00";

        /// <summary>
        /// To display dates in any day-month-year format. Uses the mm/dd/yy format.
        /// </summary>
        public static readonly string SHORT_DATE_EN_US = "mm/dd/yy;@";

        /// <summary>
        /// To display dates in any day-month-year format. Uses the dd/mm/aa format.
        /// </summary>
        public static readonly string SHORT_DATE_PT_BR = "dd/mm/aa;@";

        /// <summary>
        /// Used to track list and database values.
        /// </summary>
        public static readonly string SPECIAL = "00000";

        /// <summary>
        /// Shows the cell content as entered text, with no number formatting.
        /// </summary>
        public static readonly string TEXT = "@";

        /// <summary>
        /// Show hours, minutes, and AM or PM using the h:mm:ss AM/PM format.
        /// </summary>
        public static readonly string TIME = "[$-F400]h:mm:ss AM/PM";

        /// <summary>
        /// Show hours, minutes, and AM or PM using the h:mm:ss AM/PM format.
        /// </summary>
        public static readonly string TIME_AM_PM = "[$-409]h:mm:ss AM/PM;@";

        /// <summary>
        /// Show date with day of week. Uses the dddd, mmmm dd, yyyy format.
        /// </summary>
        public static readonly string WEEK_AND_DATE_EN_US = "[$-F800]dddd, mmmm dd, yyyy";

        /// <summary>
        /// Show date with day of week. Uses the dddd, mmmm dd, aaaa format.
        /// </summary>
        public static readonly string WEEK_AND_DATE_PT_BR = "[$-F800]dddd, mmmm dd, aaaa";
    }
}
