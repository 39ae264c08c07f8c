using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Office2010.Excel;
using System;
namespace SpreadsheetLight
{
    /// <summary>
    /// The reading order for the text alignment.
    /// </summary>
    public enum SLAlignmentReadingOrderValues
    {
        /// <summary>
        /// Context-dependent reading order.
        /// </summary>
        ContextDependent,

        /// <summary>
        /// Left to right reading order.
        /// </summary>
        LeftToRight,

        /// <summary>
        /// Right to left reading order.
        /// </summary>
        RightToLeft,
    }

    /// <summary>
    /// Defines the orientation of text in Comments.
    /// </summary>
    public enum SLCommentOrientationValues
    {
        /// <summary>
        /// Text flows left to right.
        /// </summary>
        Horizontal,

        /// <summary>
        /// Text flows top to bottom.
        /// </summary>
        TopDown,

        /// <summary>
        /// Text flows bottom to top.
        /// </summary>
        Rotated270Degrees,

        /// <summary>
        /// Text flows top to bottom, but rotated 90 degrees clockwise.
        /// </summary>
        Rotated90Degrees,
    }

    /// <summary>
    /// The AutoMinMaxValue options.
    /// </summary>
    public enum SLConditionalFormatAutoMinMaxValues
    {
        /// <summary>
        /// AutoMinMax results in minimum and maximum values.
        /// </summary>
        Value,

        /// <summary>
        /// AutoMinMax results in minimum and maximum numbers.
        /// </summary>
        Number,

        /// <summary>
        /// AutoMinMax results in minimum and maximum percents.
        /// </summary>
        Percent,

        /// <summary>
        /// AutoMinMax results in minimum and maximum formulae.
        /// </summary>
        Formula,

        /// <summary>
        /// AutoMinMax results in minimum and maximum percentiles.
        /// </summary>
        Percentile,

        /// <summary>
        /// AutoMinMax results in a minimum and maximum automatically determined by the software. When you add the conditional formatting, the software adds new <see cref="SLConditionalFormatMinMaxValueStyle"/> objects.
        /// </summary>
        Automatic,
    }

    /// <summary>
    /// The ColorScaleStyle combination options.
    /// </summary>
    public enum SLConditionalFormatColorScaleValues
    {
        /// <summary>
        /// Green - Yellow - Red Color Scale.
        /// </summary>
        GreenYellowRed,

        /// <summary>
        /// Red - Yellow - Green Color Scale.
        /// </summary>
        RedYellowGreen,

        /// <summary>
        /// Blue - Yellow - Red,  Color Scale.
        /// </summary>
        BlueYellowRed,

        /// <summary>
        /// Red - Yellow - Blue Color Scale.
        /// </summary>
        RedYellowBlue,

        /// <summary>
        /// Green - White - Red Color Scale.
        /// </summary>
        GreenWhiteRed,

        /// <summary>
        /// Red - White - Green Color Scale.
        /// </summary>
        RedWhiteGreen,

        /// <summary>
        /// Blue - White - Red Color Scale.
        /// </summary>
        BlueWhiteRed,

        /// <summary>
        /// Red - White - Blue Color Scale.
        /// </summary>
        RedWhiteBlue,

        /// <summary>
        /// White - Red Color Scale.
        /// </summary>
        WhiteRed,

        /// <summary>
        /// Red - White Color Scale.
        /// </summary>
        RedWhite,

        /// <summary>
        /// Green - White Color Scale.
        /// </summary>
        GreenWhite,

        /// <summary>
        /// White - Green Color Scale.
        /// </summary>
        WhiteGreen,

        /// <summary>
        /// Yellow - Red Color Scale.
        /// </summary>
        YellowRed,

        /// <summary>
        /// Red - Yellow Color Scale.
        /// </summary>
        RedYellow,

        /// <summary>
        /// Green - Yellow Color Scale.
        /// </summary>
        GreenYellow,

        /// <summary>
        /// Yellow - Green Color Scale.
        /// </summary>
        YellowGreen,
    }

    /// <summary>
    /// Data bar fill color options.
    /// </summary>
    public enum SLConditionalFormatDataBarValues
    {
        /// <summary>
        /// Blue fill color.
        /// </summary>
        Blue,

        /// <summary>
        /// Green fill color.
        /// </summary>
        Green,

        /// <summary>
        /// Red fill color.
        /// </summary>
        Red,

        /// <summary>
        /// Orange fill color.
        /// </summary>
        Orange,

        /// <summary>
        /// Light blue fill color.
        /// </summary>
        LightBlue,

        /// <summary>
        /// Purple fill color.
        /// </summary>
        Purple,
    }

    /// <summary>
    /// The MinMaxValue options.
    /// </summary>
    public enum SLConditionalFormatMinMaxValues
    {
        /// <summary>
        /// MinMax results in minimum and maximum values.
        /// </summary>
        Value,

        /// <summary>
        /// MinMax results in minimum and maximum numbers.
        /// </summary>
        Number,

        /// <summary>
        /// MinMax results in minimum and maximum percents.
        /// </summary>
        Percent,

        /// <summary>
        /// MinMax results in minimum and maximum formulae.
        /// </summary>
        Formula,

        /// <summary>
        /// MinMax results in minimum and maximum percentiles.
        /// </summary>
        Percentile
    }

    /// <summary>
    /// The value range options for conditional formatting.
    /// </summary>
    public enum SLConditionalFormatRangeValues
    {
        /// <summary>
        /// Value range is set in numerical values.
        /// </summary>
        Number,
        /// <summary>
        /// Value range is set in percentage.
        /// </summary>
        Percent,
        /// <summary>
        /// Value range is set in formulas.
        /// </summary>
        Formula,
        /// <summary>
        /// Value range is set in percentile.
        /// </summary>
        Percentile
    }

    /// <summary>
    /// Shape dash styles.
    /// </summary>
    public enum SLDashStyleValues
    {
        /// <summary>
        /// Solid.
        /// </summary>
        Solid,
        /// <summary>
        /// Short dash.
        /// </summary>
        ShortDash,
        /// <summary>
        /// Short dot.
        /// </summary>
        ShortDot,
        /// <summary>
        /// Short dash dot.
        /// </summary>
        ShortDashDot,
        /// <summary>
        /// Short dash dot dot.
        /// </summary>
        ShortDashDotDot,
        /// <summary>
        /// Dot.
        /// </summary>
        Dot,
        /// <summary>
        /// Dash.
        /// </summary>
        Dash,
        /// <summary>
        /// Long dash.
        /// </summary>
        LongDash,
        /// <summary>
        /// Dash dot.
        /// </summary>
        DashDot,
        /// <summary>
        /// Long dash dot.
        /// </summary>
        LongDashDot,
        /// <summary>
        /// Long dash dot dot.
        /// </summary>
        LongDashDotDot,
    }

    /// <summary>
    /// Summary function types.
    /// </summary>
    public enum SLDataFieldFunctionValues
    {
        /// <summary>
        /// Average.
        /// </summary>
        Average,

        /// <summary>
        /// Count.
        /// </summary>
        Count,

        /// <summary>
        /// Count Numbers.
        /// </summary>
        CountNumbers,

        /// <summary>
        /// Maximum.
        /// </summary>
        Maximum,

        /// <summary>
        /// Minimum.
        /// </summary>
        Minimum,

        /// <summary>
        /// Product.
        /// </summary>
        Product,

        /// <summary>
        /// Standard Deviation.
        /// </summary>
        StandardDeviation,

        /// <summary>
        /// Sum.
        /// </summary>
        Sum,

        /// <summary>
        /// Variance.
        /// </summary>
        Variance
    }

    /// <summary>
    /// Types of allowed input for the Data Validation utility.
    /// </summary>
    public enum SLDataValidationAllowedValues
    {
        /// <summary>
        /// Allow only whole numbers.
        /// </summary>
        WholeNumber,
        /// <summary>
        /// Allow only decimal numbers.
        /// </summary>
        Decimal,
        /// <summary>
        /// Allow only dates.
        /// </summary>
        Date,
        /// <summary>
        /// Allow only time.
        /// </summary>
        Time,
        /// <summary>
        /// Allow only text of a given length.
        /// </summary>
        TextLength
    }

    /// <summary>
    /// Comparison operators for data validation
    /// </summary>
    public enum SLDataValidationSingleOperandValues
    {
        /// <summary>
        /// Equals.
        /// </summary>
        Equal,
        /// <summary>
        /// Not Equals.
        /// </summary>
        NotEqual,
        /// <summary>
        /// Greater than.
        /// </summary>
        GreaterThan,
        /// <summary>
        /// Less than.
        /// </summary>
        LessThan,
        /// <summary>
        /// Greater than or Equal.
        /// </summary>
        GreaterThanOrEqual,
        /// <summary>
        /// Less than or Equal.
        /// </summary>
        LessThanOrEqual,
    }

    /// <summary>
    /// Missing is 0, so a field of this type that is never assigned reads as Missing. The explicit
    /// numbers stay the same if members are reordered.
    /// </summary>
    enum SLEntriesItemsType
    {
        Missing = 0,
        Number = 1,
        Error = 2,
        String = 3
    }

    /// <summary>
    /// Types of five items of icon sets.
    /// </summary>
    public enum SLFiveIconSetValues
    {
        /// <summary>
        /// Arrows ranges from colored up arrow, colored-sided-up arrow, colored sideways arrow, colored-sided-down arrow, colored-downward arrow.
        /// </summary>
        FiveArrows,
        /// <summary>
        /// Arrows ranges from up arrow, gray-sided-up arrow, gray sideways arrow, gray-sided-down arrow, downward arrow.
        /// </summary>
        FiveArrowsGray,
        /// <summary>
        /// Ranges from 0 to 4 small colored light up.
        /// </summary>
        FiveBoxes,
        /// <summary>
        /// Quarters ranging from 0% to 25% to 50% to 75% to 100% quarter circles.
        /// </summary>
        FiveQuarters,
        /// <summary>
        /// Ranges from 0 to 5 half filled stars.
        /// </summary>
        FiveRating
    }

    /// <summary>
    /// Types of four items of icon sets.
    /// </summary>
    public enum SLFourIconSetValues
    {
        /// <summary>
        /// Arrows ranges from colored up arrow, colored sideways arrow, colored-sided-down arrow, colored-downward arrow.
        /// </summary>
        FourArrows,
        /// <summary>
        /// Arrows ranges from gray up arrow, gray sideways arrow, gray-sided-down arrow, downward arrow.
        /// </summary>
        FourArrowsGray,
        /// <summary>
        /// Ranges from 0 to 3 half filled stars.
        /// </summary>
        FourRating,
        /// <summary>
        /// Ranges from 1 red bar, 2 red bars, 3 red bars, 3 bars.
        /// </summary>
        FourRedToBlack,
        /// <summary>
        /// Traffic lights, from red, yellow, light green, green light ranges.
        /// </summary>
        FourTrafficLights
    }

    /// <summary>
    /// Gradient fill styles.
    /// </summary>
    public enum SLGradientShadingStyleValues
    {
        /// <summary>
        /// Horizontal from left to right.
        /// </summary>
        Horizontal1,
        /// <summary>
        /// Horizontal from right to left.
        /// </summary>
        Horizontal2,
        /// <summary>
        /// Horizontal from left and right to center.
        /// </summary>
        Horizontal3,
        /// <summary>
        /// Vertical from top to bottom.
        /// </summary>
        Vertical1,
        /// <summary>
        /// Vertical from bottom to top.
        /// </summary>
        Vertical2,
        /// <summary>
        /// Vertical from top and bottom to middle.
        /// </summary>
        Vertical3,
        /// <summary>
        /// Diagonal from top left corner to bottom right corner.
        /// </summary>
        DiagonalUp1,
        /// <summary>
        /// Diagonal from bottom right corner to top left corner.
        /// </summary>
        DiagonalUp2,
        /// <summary>
        /// Diagonal from bottom left corner and top right corner to middle.
        /// </summary>
        DiagonalUp3,
        /// <summary>
        /// Diagonal from top right corner to bottom left corner.
        /// </summary>
        DiagonalDown1,
        /// <summary>
        /// Diagonal from bottom left corner to top right corner.
        /// </summary>
        DiagonalDown2,
        /// <summary>
        /// Diagonal from top left corner and bottom right corner to middle.
        /// </summary>
        DiagonalDown3,
        /// <summary>
        /// Corner to middle, from bottom right to top left.
        /// </summary>
        Corner1,
        /// <summary>
        /// Corner to middle, from bottom left to top right.
        /// </summary>
        Corner2,
        /// <summary>
        /// Corner to middle, from top left to bottom right.
        /// </summary>
        Corner3,
        /// <summary>
        /// Corner to middle, from top right to bottom left.
        /// </summary>
        Corner4,
        /// <summary>
        /// From center to edge.
        /// </summary>
        FromCenter
    }

    /// <summary>
    /// All possible format codes for worksheet headers and footers.
    /// </summary>
    public enum SLHeaderFooterFormatCodeValues
    {
        /// <summary>
        /// Left-Aligns Characters That Follow.
        /// </summary>
        Left,

        /// <summary>
        /// Center-Aligns Characters That Follow.
        /// </summary>
        Center,

        /// <summary>
        /// Right-Aligns Characters That Follow.
        /// </summary>
        Right,

        /// <summary>
        /// Prints The Current Page Number. The number printed is 1 on the first page, not necessarily the same the page number printed with older versions.
        /// </summary>
        PageNumber,

        /// <summary>
        /// Prints The Total Number Of Pages In The Document, not necessarily the print pages.
        /// </summary>
        NumberOfPages,

        /// <summary>
        /// Prints The Current Date Formatted According To The System Locale.
        /// </summary>
        Date,

        /// <summary>
        /// Prints The Current Time.
        /// </summary>
        Time,

        /// <summary>
        /// Prints The File's Path.
        /// </summary>
        FilePath,

        /// <summary>
        /// Prints The Document File Name.
        /// </summary>
        FileName,

        /// <summary>
        /// Prints The Worksheet Name Containing the cell.
        /// </summary>
        SheetName,

        /// <summary>
        /// Resets the font name and size to the defaults.
        /// </summary>
        ResetFont,
    }

    /// <summary>
    /// None is first, so it is the default value of a field of this type.
    /// </summary>
    enum SLHeaderFooterSection
    {
        None,
        /// <summary>
        /// Odd, Even and First each have a header and a footer, matching the three
        /// SLHeaderFooterTypeValues.
        /// </summary>
        OddHeader,
        OddFooter,
        EvenHeader,
        EvenFooter,
        FirstHeader,
        FirstFooter,
    }

    /// <summary>
    /// These are the three parts of one header or footer. Left, Center and Right have the same
    /// numbers 0 to 2 as the first three members of SLHeaderFooterFormatCodeValues, but this is a
    /// separate type.
    /// </summary>
    enum SLHeaderFooterSectionValues
    {
        Left,
        Center,
        Right,
    }

    /// <summary>
    /// Header type options.
    /// </summary>
    public enum SLHeaderFooterTypeValues
    {
        /// <summary>
        /// Only for the first pages of every worksheet, or just its first page.
        /// </summary>
        First,
        /// <summary>
        /// For odd-numbered pages.
        /// </summary>
        Odd,
        /// <summary>
        /// For even-numbered pages.
        /// </summary>
        Even
    }

    /// <summary>
    /// The options for highlighting cells above or below average.
    /// </summary>
    public enum SLHighlightCellsAboveAverageValues
    {
        /// <summary>
        /// Above average.
        /// </summary>
        Above,
        /// <summary>
        /// Below average.
        /// </summary>
        Below,
        /// <summary>
        /// Equal to or above average.
        /// </summary>
        EqualOrAbove,
        /// <summary>
        /// Equal to or below average.
        /// </summary>
        EqualOrBelow,
        /// <summary>
        /// One standard deviation above.
        /// </summary>
        OneStdDevAbove,
        /// <summary>
        /// One standard deviation below.
        /// </summary>
        OneStdDevBelow,
        /// <summary>
        /// Two standard deviation above.
        /// </summary>
        TwoStdDevAbove,
        /// <summary>
        /// Two standard deviation below.
        /// </summary>
        TwoStdDevBelow,
        /// <summary>
        /// Three standard deviation above.
        /// </summary>
        ThreeStdDevAbove,
        /// <summary>
        /// Three standard deviation below.
        /// </summary>
        ThreeStdDevBelow,
    }

    /// <summary>
    /// Four types of highlight cell styles.
    /// </summary>
    public enum SLHighlightCellsStyleValues
    {
        /// <summary>
        /// Light red fill background color with dark red text font.
        /// </summary>
        LightRedFillWithDarkRedText,
        /// <summary>
        /// Yellow fill background color with dark yellow text font.
        /// </summary>
        YellowFillWithDarkYellowText,
        /// <summary>
        /// Green fill background color with dark green text foont.
        /// </summary>
        GreenFillWithDarkGreenText,
        /// <summary>
        /// Light red fill background color.
        /// </summary>
        LightRedFill,
        /// <summary>
        /// Red text font.
        /// </summary>
        RedText,
        /// <summary>
        /// Red border.
        /// </summary>
        RedBorder
    }

    /// <summary>
    /// Horizontal text align options.
    /// </summary>
    public enum SLHorizontalTextAlignmentValues
    {
        /// <summary>
        /// Text aligns to the left.
        /// </summary>
        Left,
        /// <summary>
        /// Text stretches from left edge to right edge.
        /// </summary>
        Justify,
        /// <summary>
        /// Text will be at the center.
        /// </summary>
        Center,
        /// <summary>
        /// Text aligns to the right.
        /// </summary>
        Right,
        /// <summary>
        /// Text is distributed across the width.
        /// </summary>
        Distributed
    }

    /// <summary>
    /// SLHyperlink type options.
    /// </summary>
    public enum SLHyperlinkTypeValues
    {
        /// <summary>
        /// Web address as URL.
        /// </summary>
        Url,
        /// <summary>
        /// File in hard disk as file path.
        /// </summary>
        FilePath,
        /// <summary>
        /// Hyperlink to the spreadsheet, using the format WorksheetName!CellReference.
        /// </summary>
        InternalDocumentLink,
        /// <summary>
        /// To send an email address, for use in opening the mail client.
        /// </summary>
        EmailAddress
    }

    /// <summary>
    /// This enum holds every icon set name, numbered implicitly 0 to 19 in this order. The names
    /// match SLFiveIconSetValues and SLFourIconSetValues but the numbers don't:
    /// SLFourIconSetValues.FourArrows is 0, while FourArrows here is 5. Convert between them by
    /// name, not by cast.
    /// </summary>
    enum SLIconSetValues
    {
        /// <summary>
        /// The five-item sets are 0 to 4, in the same order as SLFiveIconSetValues, so for these
        /// five a cast gives the same name.
        /// </summary>
        FiveArrows,
        FiveArrowsGray,
        FiveBoxes,
        FiveQuarters,
        FiveRating,
        /// <summary>
        /// The four-item sets start here at 5, in the same order as SLFourIconSetValues.
        /// </summary>
        FourArrows,
        FourArrowsGray,
        FourRating,
        FourRedToBlack,
        FourTrafficLights,
        /// <summary>
        /// The three-item sets start here at 10.
        /// </summary>
        ThreeArrows,
        ThreeArrowsGray,
        ThreeFlags,
        ThreeSigns,
        ThreeStars,
        ThreeSymbols,
        ThreeSymbols2,
        ThreeTrafficLights1,
        ThreeTrafficLights2,
        /// <summary>
        /// This is the last member, 19. Adding a member anywhere above shifts every later number.
        /// </summary>
        ThreeTriangles
    }
}
