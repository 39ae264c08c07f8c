namespace de.allalia.Libraries.OfficeExport.Excel
{
    /// <summary>
    /// Horizontale Ausrichtung eines Bereichs (siehe Range.SetHorizontalAlignment).
    /// </summary>
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
        Fill
    }

    /// <summary>
    /// Vertikale Ausrichtung eines Bereichs (siehe Range.SetVerticalAlignment).
    /// </summary>
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom,
        Justify
    }

    /// <summary>
    /// Linienstärke einer Umrandung (siehe Range.SetBorder).
    /// </summary>
    public enum BorderStyle
    {
        Thin,
        Medium,
        Thick
    }
}
