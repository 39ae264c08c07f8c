/*
 * Holds a starter's shots, the print settings and the page geometry for shot-picture printing.
 * Callers fill the shots, series layout, card type and texts. CalculateSettings then turns a page
 * size into a grid, a page count and the side length of a picture. CreateShotPicObject builds an
 * XShotPic from a half-open range of Shots at that side length, and GetSeriesSum adds the ring
 * values of one series from the same list. CalculateSettings has to run first, because
 * CreateShotPicObject refuses while ShotPicSideLength is zero. Shots is read as consecutive blocks
 * of ShotsPerSerie shots, series 1 first.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.Libraries.MachineCom.data;
using PdfSharp.Drawing;

namespace de.allalia.Libraries.MachineCom.Printing
{
	public class ShotPicPrintProperties
    {
        /// <summary>
        /// Set only by CalculateSettings; the printer compares its page counter against it to
        /// decide whether another page follows.
        /// </summary>
        public int PageCount { get; private set; }
        /// <summary>
        /// Drives the grid and the page count; the printer's constructor forces it to 1 under
        /// Teiler valuation.
        /// </summary>
        public int SeriesCount { get; set; }
        public int ShotsPerSerie { get; set; }
        public int RowCount { get; private set; }
        public int ColumnCount { get; private set; }

        public List<XShot> Shots { get; set; }
        public MachineConfig.CardType CardType { get; set; }
        public ValuationTypes ValuationType { get; set; }
        public XShotPic Shotpic { get; private set; }
        public Starter2 Starter { get; set; }
        public string TmpPath { get; set; }
        public string SavePath { get; set; }
        public string Title { get; set; } = "";
        public string Organizer { get; set; } = "";
        public XImage Logo { get; set; }
        public string LicenceString { get; set; } = "";
        public string VersionString { get; set; } = "";

        /// <summary>
        /// Page width minus 60 points, which is a 30-point margin on each side, matching the
        /// printer's PageBorder.
        /// </summary>
        public int DrawZoneWidth { get; private set; }
        public int DrawZoneHeight { get; private set; }
        public int ColumnWidth { get; private set; }
        /// <summary>
        /// Reserved twice in each column's width, beside the picture, for the column of shot
        /// values.
        /// </summary>
        private const int ShotpicDataWidth = 25;

        private int iRowHeight;
        /// <summary>
        /// The drawing zone height divided by RowCount; the printer adds it to the y position of
        /// series in the lower row.
        /// </summary>
        public int RowHeight
        {
            get { return this.iRowHeight; }
        }
        private const int RowHeaderHeight = 25;

        /// <summary>
        /// Höhe des Überschriftsbereichs in Punkt
        /// </summary>
        public const int HeaderHeight = 120;

        /// <summary>
        /// Höhe des Unterschriftsbereichs in Punkt
        /// </summary>
        public const int FooterHeight = 65;

        /// <summary>
        /// Höhe des Titelbereichs in Punkt
        /// </summary>
        public const int TitleHeight = 95;

        /// <summary>
        /// Subtracted once from the drawing width when there is more than one column, and once more
        /// from each column's picture width.
        /// </summary>
        public const int ColumnDividerWidth = 10;
        private int iShotPicWidth;
        private int iShotPicHeight;
        public int ShotPicSideLength { get; private set; }

        public ShotPicPrintProperties()
        {
        }

        /// <summary>
        /// passt die ausdruckbaren Nebendependenzen an
        /// </summary>
        public void CalculateSettings(int pageHeight, int pageWidth)
        {
            #region Zeilen und Spalten

            // Gives the grid size and the page count. Above 4 series, four series fit on each page.
            switch (this.SeriesCount)
            {
                // One series gets the whole drawing zone as a single cell. Two series are stacked
                // in one column of two rows.
                case 1:
                    this.RowCount = 1;
                    this.ColumnCount = 1;
                    this.PageCount = 1;
                    break;
                case 2:
                    this.RowCount = 2;
                    this.ColumnCount = 1;
                    this.PageCount = 1;
                    break;
                // Three series use the same 2×2 grid as four, so one cell stays empty.
                case 3:
                    this.RowCount = 2;
                    this.ColumnCount = 2;
                    this.PageCount = 1;
                    break;
                case 4:
                    this.RowCount = 2;
                    this.ColumnCount = 2;
                    this.PageCount = 1;
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    this.RowCount = 2;
                    this.ColumnCount = 2;
                    this.PageCount = 2;
                    break;
                case 9:
                case 10:
                case 11:
                case 12:
                    this.RowCount = 2;
                    this.ColumnCount = 2;
                    this.PageCount = 3;
                    break;
                case 13:
                case 14:
                case 15:
                case 16:
                    this.RowCount = 2;
                    this.ColumnCount = 2;
                    this.PageCount = 4;
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                    this.RowCount = 2;
                    this.ColumnCount = 2;
                    this.PageCount = 5;
                    break;
                case 21:
                case 22:
                case 23:
                case 24:
                    this.RowCount = 2;
                    this.ColumnCount = 2;
                    this.PageCount = 6;
                    break;
                default:
                    this.RowCount = 2;
                    this.ColumnCount = 2;
                    // Rounds up to whole pages of four, e.g. 30 series give (30 + 3) / 4 = 8
                    // pages; SeriesCount 0 also lands here and gives 0 pages.
                    this.PageCount = (this.SeriesCount + 3) / 4;
                    break;
            }
            #endregion

            this.DrawZoneWidth = (int)pageWidth - 60;
            this.DrawZoneHeight = (int)pageHeight - HeaderHeight - FooterHeight - TitleHeight;

            // Worked for a 595 × 842 point page with 2 columns: DrawZoneWidth 535, ColumnWidth
            // (535 − 10) / 2 = 262, picture width 262 − 10 − 50 = 202.
            this.ColumnWidth = (DrawZoneWidth - (ColumnCount > 1 ? ColumnDividerWidth : 0)) / this.ColumnCount;
            this.iShotPicWidth = this.ColumnWidth - ColumnDividerWidth - (2 * ShotpicDataWidth);
            // Same page, 2 rows: DrawZoneHeight 842 − 280 = 562, RowHeight 281, picture height 281
            // − 25 = 256.
            this.iRowHeight = DrawZoneHeight / this.RowCount;
            this.iShotPicHeight = this.RowHeight - RowHeaderHeight;
            // Takes the smaller of the two so the square picture fits in both directions; in the
            // example above this is 202.
            this.ShotPicSideLength = this.iShotPicHeight <= this.iShotPicWidth ? this.iShotPicHeight : this.iShotPicWidth;
        }

        /// <summary>
        /// Schußbildobjekt für den gewünschten Bereich erstellen
        /// </summary>
        public bool CreateShotPicObject(int iFirstShot, int iLastShot)
        {
            // The picture is created only if there are shots, series and a known card type, and
            // only after CalculateSettings has produced a side length. On failure Shotpic keeps
            // whatever it held before.
            if (this.Shots == null || this.Shots.Count == 0 || this.SeriesCount == 0 || this.CardType == MachineConfig.CardType.Unknown || this.ShotPicSideLength == 0)
            {
                return false;
            }
            // Each successful call replaces Shotpic with a new picture, so callers must write it
            // out before the next call.
            this.Shotpic = new XShotPic(this.CardType, this.ShotPicSideLength * 2, XShotPic.OutputType.Print);
            // iLastShot is exclusive: (10, 20) adds Shots[10] to Shots[19]. A range with
            // iFirstShot ≥ iLastShot adds nothing but still returns true.
            while (iFirstShot < iLastShot)
            {
                Shotpic.AddShot(this.Shots[iFirstShot]);
                iFirstShot++;
            }
            return true;
        }

        /// <summary>
        /// berechnet die Ringesumme für eine Serie
        /// </summary>
        public string GetSeriesSum(int iSeriesNumber)
        {
            int iSeriesSum = 0;
            // Series numbers are 1-based: series 2 with 10 shots per series sums Shots[10] to
            // Shots[19].
            for (int i = (iSeriesNumber - 1) * this.ShotsPerSerie; i < (iSeriesNumber * this.ShotsPerSerie); i++)
            {
                // The int cast drops the fractional part of each value, e.g. 10.7 counts as 10.
                iSeriesSum += (int)Shots[i].Value;
            }
            return iSeriesSum.ToString();
        }
    }
}
