using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice
{
    internal class DTAUSExport
	{
		public DTAUSExport()
		{
		}

		//for every invoice we need an entry from club to us with the amount we have to pay
		public int CreateExport(ArrayList alPages, string sFileName) 
		{
			//delete file is exists
			if(File.Exists(sFileName))
				File.Delete(sFileName);

			// File.OpenWrite does not truncate, so the delete above stops bytes of an older,
			// longer file from trailing the new one. Code page 28591 is ISO-8859-1.
			StreamWriter sw= new StreamWriter(File.OpenWrite(sFileName), Encoding.GetEncoding(28591));
			//write datas to file

			//1. Rootrecord
			int nInvoiceNumber = DBAccess.Settings.GetInt("invoiceNumber");
			string sInvoiceReceiver = DBAccess.Settings.GetString("invoiceReceiverName").ToUpper();
			string sInvoiceBLZ = DBAccess.Settings.GetString("invoiceBlz");
			string sInvoiceAccount = DBAccess.Settings.GetString("invoiceKonto");
			string sInvoicePayReason = DBAccess.Settings.GetString("invoicePayReason");
			// Sums of club account numbers and club bank codes; both go into the E record as
			// 17-digit control totals.
			long nCheckSum = 0L;
			long nCheckSum2 = 0L;
			decimal dSum = 0m;


			// The A record is 128 characters only if the bank code has exactly 8 digits and the
			// receiver name at most 27, since PadRight never truncates.
			sw.Write("0128"); // length
			sw.Write("A"); //Record type
			sw.Write("LK"); // transaction type group
			sw.Write(sInvoiceBLZ); // our bank account
			sw.Write("00000000"); // unused
			sw.Write(sInvoiceReceiver.PadRight(27, ' ')); // our name
			// DDMMYY: day 5 of month 3 gives "0503" followed by the last two year digits.
			string date = DateTime.Now.Day.ToString("D2")+DateTime.Now.Month.ToString("D2")+DateTime.Now.Year.ToString().Substring(2, 2); //date of entry in file
			sw.Write(date); //DateOfInvoice
			sw.Write("    "); //unused

			//fill the account with zeros until entrylength == 10
			while(sInvoiceAccount.Length < 10)
				sInvoiceAccount = "0" + sInvoiceAccount;
			sw.Write(sInvoiceAccount); //our account number
			sw.Write("0000000000"); //unused
			sw.Write("                                               "); //unused

			sw.Write("1");

			sw.Flush();

			//2. write invoice data
			//write an entry for every club
			//alter internal invoice counter
			int nMembersWritten = 0;
			for(int i = 0; i < alPages.Count; i++) 
			{
				InvoicePage ip = (InvoicePage)alPages[i];

				//DTAUS-Datei erstellen, aber nur wenn VID nicht unter Verein gelistet
				if (!DB_Clubs.PaysManual(ip.Club.VID))
				{
					nMembersWritten++;
					sw.Write("0187"); //length
					sw.Write("C");	//invoice record
					sw.Write(sInvoiceBLZ);	// Bank code of payee
					// Written unpadded, so it must have 8 digits. long.Parse throws on empty or
					// non-digit text and ends the export halfway.
					sw.Write(ip.Club.BankData.BankCode);
					nCheckSum2 += long.Parse(ip.Club.BankData.BankCode);
					sw.Write(ip.Club.BankData.AccountNo.PadLeft(10, '0'));	// Account Number of payee
					nCheckSum += long.Parse(ip.Club.BankData.AccountNo);
					sw.Write("0000000000000"); //unused
					sw.Write("05"); // entry text
					sw.Write("000");  // reserved
					sw.Write(" "); // new consortial invoice number
					sw.Write("00000000000"); //unused
					sw.Write(sInvoiceBLZ); // our bank code
					sw.Write(sInvoiceAccount.PadLeft(10, '0')); //our account number
					// Nine integer and two decimal digits, with the point removed, give 11 digits
					// in cents: 12.5 becomes "00000001250".
					sw.Write(ip.Sum().ToString("000000000.00", CultureInfo.InvariantCulture).Replace(".", "")); //amount to transfer
					dSum += ip.Sum();
					sw.Write("   "); //filler
					string sClubOwner = ip.Club.BankData.Owner.ToUpper().Replace("+", " "); //ignore + signs --> ' '
					if(sClubOwner.Length > 27)
						sClubOwner = sClubOwner.Substring(0, 27);

					sw.Write(sClubOwner.PadRight(27, ' ')); //name of club account owner
					sw.Write("        "); // unused
					sw.Write(sInvoiceReceiver.PadRight(27, ' ')); //name of invoice receiver
					//payreason (max 27 chars)
					//use club specific text
					//[VEREINSNR] = club specific number
					//[DATUM] = date of file (DDMMYY)
					//[NUMMER] = invoice number

					string sPayReason = sInvoicePayReason;
					// Placeholders are expanded before the length check, so the 27-character limit
					// applies to the final text.
					sPayReason = sPayReason.Replace("[VEREINSNR]", ip.Club.VID.ToString());
					sPayReason = sPayReason.Replace("[DATUM]", date);
					sPayReason = sPayReason.Replace("[NUMMER]", nInvoiceNumber.ToString());
					sPayReason = sPayReason.ToUpper();
					sPayReason = sPayReason.PadRight(27, ' ');

					// PadRight never shortens, so only an expanded text over 27 characters gets
					// here. The header and earlier records stay in the file.
					if(sPayReason.Length > 27) 
					{
						sw.Flush();
						sw.Close();
						sw.Dispose();
						
						return -1; //Verwendungszweck zu lang
					}
				
					sw.Write(sPayReason); //payreason
					sw.Write("1");
					sw.Write("  "); // unused
					sw.Write("00");
					sw.Write("".PadRight(58, ' '));
					sw.Write("".PadRight(11, ' '));
					sw.Flush();
				}

				// Counts every page, including manual payers, so a club's number depends on its
				// page position, not on how many records were written.
				nInvoiceNumber++;
			}

			
			//write transaction sum
			//
			//you may check the sum of the exchanged account numbers or the sum of exchanged bank codes for better accuracy
			sw.Write("0128"); // length
			sw.Write("E");	// last record
			sw.Write("     ");
			sw.Write(nMembersWritten.ToString("D7")); // number of payees
			sw.Write("0000000000000");//unused
			sw.Write(nCheckSum.ToString("D17"));
			sw.Write(nCheckSum2.ToString("D17"));
			// Eleven integer digits give a 13-digit total in cents: 1234.5 becomes
			// "0000000123450".
			sw.Write(dSum.ToString("00000000000.00", CultureInfo.InvariantCulture).Replace(".",""));
			// Closes the E record at 128 characters.
			sw.Write("".PadRight(51, ' '));
			sw.Flush();
			sw.Close();
			sw.Dispose();
			return 1;
		}

	}
}
