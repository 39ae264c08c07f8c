/*
 * Draws one starter's row in the PDF layout only; the paper Print and GetPrintHeight throw
 * NotSupportedException. A starter who is not Forward, is disqualified or has Result 0 gets an N
 * marker with a small suffix, plus red lines over WKPNr, name, club and result. Any other starter
 * gets a level code, chosen from ForwardTo and the current licence, in that column. The club label
 * is shortened to fit 225 units. The result is right-aligned to end 70 units before the page
 * width. After it, a disq., V.KM, V.BM or z.Q. note may follow, depending on the starter's flags
 * and the licence type.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using PdfSharp.Drawing;
using System;
using System.Drawing;
using System.Drawing.Printing;
using de.allalia.Framework.Licence.Data;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	public class RetransmissionStarterRow:IPrintRow
	{
		private static readonly XPen redPen = new XPen(XColor.FromKnownColor(KnownColor.Red), 0.6d);
		
		private Starter2 Starter {get;set;}

		public RetransmissionStarterRow()
		{}

		public RetransmissionStarterRow(Starter2 starter)
		{
			Starter = starter;
		}


		 // html
		public int Print(XGraphics gfx, XFont f, Point p)
		{
			Point p2 = new Point(p.X + 3, p.Y);
			bool IsNA = false;
			string forwardString = "";
			// The suffix after N uses a font 2 points smaller than the row font.
			XFont halffont = new XFont(f.FontFamily.ToString(), f.Size - 2, f.Style);
			if(!this.Starter.Forward || this.Starter.Disqualification || this.Starter.Result == 0)
			{
				IsNA = true;
				gfx.DrawString("N", f, XBrushes.Black, p2.X, p2.Y); // Nicht in der Wertung
				// The suffix is chosen in this order: Disqualification first, then not Forward,
				// then Result 0.
				if(this.Starter.Disqualification)
				{
					gfx.DrawString("aD", halffont, XBrushes.Black, p2.X + 7, p2.Y);
				}
				else
				{
					if(!this.Starter.Forward)
					{
						gfx.DrawString("aS", halffont, XBrushes.Black, p2.X + 7, p2.Y); // außer Konkurrenz
					}
					else if(this.Starter.Result == 0)
					{
						gfx.DrawString("aE", halffont, XBrushes.Black, p2.X + 7, p2.Y); // ohne Ergebnis
					}
				}
			}
			else
			{
				// If ForwardTo has none of the four listed values, forwardString stays empty and
				// that column prints nothing visible.
				switch(this.Starter.ForwardTo)
				{
				case ForwardLevel.BM:
					forwardString = LicenceTypes.GetChampionshipCode(LicenceType.Bundesmeisterschaft);
					break;
				case ForwardLevel.KM:
					forwardString = LicenceTypes.GetChampionshipCode(LicenceType.Bezirksmeisterschaft);
					break;
				case ForwardLevel.LVM:
					forwardString = LicenceTypes.GetChampionshipCode(LicenceType.Landesmeisterschaft);
					break;
				case ForwardLevel.Einzelhoechstleistung:
					// Einzelhoechstleistung prints the Landesmeisterschaft code, unless the
					// licence itself is Landesmeisterschaft, in which case it prints the
					// AnschlussMenge code.
					if(LicenceHost.CurrentLicence.LicenceType != LicenceType.Landesmeisterschaft)
					{
						forwardString = LicenceTypes.GetChampionshipCode(LicenceType.Landesmeisterschaft);
					}
					else
					{
						forwardString = LicenceTypes.GetChampionshipCode(LicenceType.AnschlussMenge);
					}
					break;
				}
				// Under an IsRENNEFEN licence "Wm" replaces any level code.
				if(LicenceHost.CurrentLicence.IsRENNEFEN)
				{
					forwardString = "Wm";
				}
				gfx.DrawString(forwardString, f, XBrushes.Black, p2.X, p2.Y);
			}
			p2.X += 23;
			if(IsNA)
			{
				gfx.DrawLine(redPen, p2.X - 1, p2.Y - 3, p2.X + 1 + gfx.MeasureString(Starter.WKPNr, f).Width, p2.Y - 3);
			}
			gfx.DrawString(this.Starter.WKPNr, f, XBrushes.Black, p2);
			p2.X += 90;
			if(IsNA)
			{
				gfx.DrawLine(redPen, p2.X - 1, p2.Y - 3, p2.X + 1 + gfx.MeasureString(Starter.Name, f).Width, p2.Y - 3);
			}
			gfx.DrawString(this.Starter.Name, f, XBrushes.Black, p2);
			p2.X += 130;
			string club = this.Starter.Club.Label;
			int red = 0;
			// The club label loses one character at a time until it measures 225 units or less,
			// and red counts how many were removed.
			while(gfx.MeasureString(club, f).Width > 225)
			{
				club = club.Substring(0, club.Length - 1);
				red++;
			}
			// If only one character had to go, the full label is printed anyway. If more had to
			// go, the shortened text gets a trailing dot. Example: three removals print the label
			// minus its last three characters, followed by ".".
			if(red != 0)
			{
				if(red == 1)
				{
					club = Starter.Club.Label;
				}
				else
				{
					club += ".";
				}
			}
			if(IsNA)
			{
				gfx.DrawLine(redPen, p2.X - 1, p2.Y - 3, p2.X + 1 + gfx.MeasureString(club, f).Width, p2.Y - 3);
			}
			gfx.DrawString(club, f, XBrushes.Black, p2);
			int resultwidth = (int)gfx.MeasureString(this.Starter.Result.ToString(), f).Width;
			// The result ends at page width minus 70, and any note after it starts exactly there.
			p2.X = ((int)gfx.PageSize.Width) - 70 - resultwidth;
			if(IsNA)
			{
				gfx.DrawLine(redPen, p2.X - 1, p2.Y - 3, p2.X + 1 + gfx.MeasureString(Starter.Result.ToString(), f).Width, p2.Y - 3);
			}
			gfx.DrawString(this.Starter.Result.ToString(), f, XBrushes.Black, p2);
			p2.X = ((int)gfx.PageSize.Width) - 70;
			if(this.Starter.Disqualification)
			{
				gfx.DrawString(" disq.", f, XBrushes.Black, p2);
			}
			else
			{
				if(this.Starter.NZQ)
				{
					// The underlying int values of Renouncement and the licence type are compared.
					// On a match, a note is printed only for Bundesmeisterschaft and
					// Bezirksmeisterschaft licences; other licence types print nothing. Without a
					// match, z.Q. is printed with NZQ_ReasonID.
					if((int)this.Starter.Renouncement == (int)LicenceHost.CurrentLicence.LicenceType)
					{
						if(LicenceHost.CurrentLicence.LicenceType == LicenceType.Bundesmeisterschaft)
						{
							gfx.DrawString(" V.KM", f, XBrushes.Black, p2);
						}
						else if(LicenceHost.CurrentLicence.LicenceType == LicenceType.Bezirksmeisterschaft)
						{
							gfx.DrawString(" V.BM", f, XBrushes.Black, p2);
						}
					}
					else
					{
						gfx.DrawString(" z.Q. " + Starter.NZQ_ReasonID, f, XBrushes.Black, p2);
					}
				}
			}
			// The row advances by exactly one font height, with no extra gap.
			return p.Y + f.Height;
		}
	 // plain
		public int Print(PrintPageEventArgs pea, Font f, Point p)
		{
			throw new NotSupportedException();
		}

		public int GetPrintHeight()
		{
			throw new NotSupportedException();
		}
	}
}
