/*
 * Converts the HorizontalAlignment, VerticalAlignment and BorderStyle values used by Range into
 * the Open XML values that SLStyle takes. Range calls these before it writes alignment into its
 * Style or sets the borders cell by cell. Each method is a switch, and any value it does not match
 * falls back to a default instead of throwing.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using SpreadsheetLight;

namespace de.allalia.Libraries.OfficeExport.Excel
{
    internal class EnumTranslation
    {
        internal static HorizontalAlignmentValues TranslateHorizontalAlignment(HorizontalAlignment alignment)
        {
            switch (alignment)
            {
                case HorizontalAlignment.Left:
                    return HorizontalAlignmentValues.Left;
                case HorizontalAlignment.Center:
                    return HorizontalAlignmentValues.Center;
                case HorizontalAlignment.Right:
                    return HorizontalAlignmentValues.Right;
                case HorizontalAlignment.Fill:
                    return HorizontalAlignmentValues.Fill;
            }
            // A value not matched above, such as an int cast to the enum, becomes Left here.
            return HorizontalAlignmentValues.Left;
        }

        internal static VerticalAlignmentValues TranslateVerticalAlignment(VerticalAlignment alignment)
        {
            switch (alignment)
            {
                case VerticalAlignment.Top:
                    return VerticalAlignmentValues.Top;
                case VerticalAlignment.Center:
                    return VerticalAlignmentValues.Center;
                case VerticalAlignment.Bottom:
                    return VerticalAlignmentValues.Bottom;
                case VerticalAlignment.Justify:
                    return VerticalAlignmentValues.Justify;
            }
            // Unmatched values become Top, so a vertical alignment is always set.
            return VerticalAlignmentValues.Top;
        }

        internal static BorderStyleValues TranslateBorderStyle(BorderStyle borderStyle)
        {
            switch (borderStyle)
            {
                case BorderStyle.Thin:
                    return BorderStyleValues.Thin;
                case BorderStyle.Medium:
                    return BorderStyleValues.Medium;
                case BorderStyle.Thick:
                    return BorderStyleValues.Thick;
            }
            // Unmatched styles are drawn as Thin borders rather than raising an error.
            return BorderStyleValues.Thin;
        }
    }
}
