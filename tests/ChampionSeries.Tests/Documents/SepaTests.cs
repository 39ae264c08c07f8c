using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Subsembly.Sepa;
using Xunit;

namespace ChampionSeries.Tests.Documents
{
    /// <summary>The SEPA export builds its pain.008 message as SEPAExport.CreateExport does.</summary>
    public class SepaTests
    {
        [Fact]
        public void DirectDebitXmlHoldsTheDebitsGiven()
        {
            SepaMessageInfo messageInfo = SepaMessageInfo.Create(SepaWellKnownMessageInfos.SepaPain_008_001_2);
            var initiation = (SepaDirectDebitPaymentInitiation)messageInfo.NewMessage();
            initiation.InitiatingParty.Name = "Schützenbund";
            var info = (SepaDirectDebitPaymentInformation)initiation.NewPaymentInformation();
            info.CreditorAccountIBAN = new SepaIBAN(SepaIBAN.Capture("de89 3704 0044 0532 0130 00"));
            info.CreditorAgentBIC = new SepaBIC(SepaBIC.Capture("COBADEFFXXX"));
            info.LocalInstrumentCode = "CORE";
            info.SequenceType = "RCUR";
            info.RequestedCollectionDate = new DateTime(2026, 6, 1);
            initiation.PaymentInformations.Add(info);
            foreach (var (club, amount) in new[] { ("SV Musterdorf", 12.50m), ("SG Beispiel", 30m) })
            {
                var t = (SepaDirectDebitTransactionInformation)info.NewTransactionInformation();
                t.Debtor.Name = SepaUtil.EnforceName(club);
                t.DebtorAccountIBAN = new SepaIBAN("DE89370400440532013000");
                t.MandateIdentification = SepaUtil.EnforceIdentification("M " + club);
                t.CreditorSchemeIdentification = SepaCreditorID.Capture("DE98ZZZ09999999999");
                t.RemittanceInformation = SepaUtil.EnforceCharset("Gebühr [1]", '.');
                t.Amount = amount;
                info.TransactionInformations.Add(t);
            }

            string file = Path.Combine(Path.GetTempPath(), "cs-sepa-" + Path.GetRandomFileName() + ".xml");
            new SepaDocument(messageInfo, initiation).WriteDocument(file);
            XDocument xml = XDocument.Load(file);
            XNamespace ns = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02";
            Assert.Equal("2", xml.Descendants(ns + "GrpHdr").Single().Element(ns + "NbOfTxs").Value);
            Assert.Equal("42.50", xml.Descendants(ns + "GrpHdr").Single().Element(ns + "CtrlSum").Value);
            var debits = xml.Descendants(ns + "DrctDbtTxInf").ToList();
            Assert.Equal(new[] { "12.50", "30.00" }, debits.Select(d => d.Element(ns + "InstdAmt").Value));
            Assert.Equal("SVMusterdorf", debits[0].Descendants(ns + "MndtId").Single().Value.Substring(1));
            Assert.Equal("Gebuehr .1.", debits[0].Descendants(ns + "Ustrd").Single().Value);
            File.Delete(file);
        }

        [Theory]
        [InlineData("DE89370400440532013000", true)]
        [InlineData("DE89370400440532013001", false)]
        [InlineData("DE8937040044", false)]
        public void IbanCheckDigits(string iban, bool valid)
        {
            Assert.Equal(valid, SepaIBAN.IsValid(SepaIBAN.Capture(iban)));
        }
    }
}
