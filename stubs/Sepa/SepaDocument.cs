// Stand-in for Subsembly.Sepa: SepaDocument, writing a direct debit initiation as an ISO 20022
// pain.008.001.02 XML document (group header, payment information, one DrctDbtTxInf per debit).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace Subsembly.Sepa
{
    public class SepaDocument
    {
        private readonly SepaMessageInfo messageInfo;
        private readonly SepaDirectDebitPaymentInitiation message;

        public SepaDocument(SepaMessageInfo messageInfo, SepaMessage message)
        {
            this.messageInfo = messageInfo;
            // Any message that is not a direct debit initiation fails this cast with an
            // InvalidCastException, while Subsembly's SepaDocument also writes credit transfer
            // initiations.
            this.message = (SepaDirectDebitPaymentInitiation)message;
        }

        /// <summary>Writes the document as UTF-8 XML to the file.</summary>
        public void WriteDocument(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                string ns = messageInfo.XmlNamespace;
                DateTime now = DateTime.Now;
                string id = now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);

                w.WriteStartDocument();
                w.WriteStartElement("Document", ns);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteStartElement("CstmrDrctDbtInitn", ns);

                w.WriteStartElement("GrpHdr", ns);
                w.WriteElementString("MsgId", ns, "MSG" + id);
                w.WriteElementString("CreDtTm", ns, now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                w.WriteElementString("NbOfTxs", ns, message.NumberOfTransactions.ToString(CultureInfo.InvariantCulture));
                w.WriteElementString("CtrlSum", ns, Amount(message.ControlSum));
                Party(w, ns, "InitgPty", message.InitiatingParty);
                w.WriteEndElement();

                int n = 0;
                foreach (SepaDirectDebitPaymentInformation p in message.PaymentInformations)
                {
                    w.WriteStartElement("PmtInf", ns);
                    w.WriteElementString("PmtInfId", ns, "PMT" + id + "-" + (++n));
                    w.WriteElementString("PmtMtd", ns, "DD");
                    if (p.BatchBooking != SepaTriState.Unspecified)
                        w.WriteElementString("BtchBookg", ns, p.BatchBooking == SepaTriState.True ? "true" : "false");
                    w.WriteElementString("NbOfTxs", ns, p.TransactionInformations.Count.ToString(CultureInfo.InvariantCulture));
                    w.WriteElementString("CtrlSum", ns, Amount(p.TransactionInformations.Sum(t => t.Amount)));
                    w.WriteStartElement("PmtTpInf", ns);
                    w.WriteStartElement("SvcLvl", ns);
                    w.WriteElementString("Cd", ns, "SEPA");
                    w.WriteEndElement();
                    w.WriteStartElement("LclInstrm", ns);
                    w.WriteElementString("Cd", ns, p.LocalInstrumentCode);
                    w.WriteEndElement();
                    w.WriteElementString("SeqTp", ns, p.SequenceType);
                    w.WriteEndElement();
                    w.WriteElementString("ReqdColltnDt", ns, p.RequestedCollectionDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                    Party(w, ns, "Cdtr", p.Creditor);
                    Account(w, ns, "CdtrAcct", p.CreditorAccountIBAN);
                    Agent(w, ns, "CdtrAgt", p.CreditorAgentBIC);
                    w.WriteElementString("ChrgBr", ns, "SLEV");

                    foreach (SepaDirectDebitTransactionInformation t in p.TransactionInformations)
                    {
                        w.WriteStartElement("DrctDbtTxInf", ns);
                        w.WriteStartElement("PmtId", ns);
                        w.WriteElementString("EndToEndId", ns, string.IsNullOrEmpty(t.EndToEndId) ? "NOTPROVIDED" : t.EndToEndId);
                        w.WriteEndElement();
                        w.WriteStartElement("InstdAmt", ns);
                        w.WriteAttributeString("Ccy", "EUR");
                        w.WriteString(Amount(t.Amount));
                        w.WriteEndElement();
                        w.WriteStartElement("DrctDbtTx", ns);
                        w.WriteStartElement("MndtRltdInf", ns);
                        w.WriteElementString("MndtId", ns, t.MandateIdentification);
                        w.WriteElementString("DtOfSgntr", ns, t.MandateDateOfSignature.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                        w.WriteEndElement();
                        w.WriteStartElement("CdtrSchmeId", ns);
                        w.WriteStartElement("Id", ns);
                        w.WriteStartElement("PrvtId", ns);
                        w.WriteStartElement("Othr", ns);
                        w.WriteElementString("Id", ns, t.CreditorSchemeIdentification);
                        w.WriteStartElement("SchmeNm", ns);
                        w.WriteElementString("Prtry", ns, "SEPA");
                        w.WriteEndElement();
                        w.WriteEndElement();
                        w.WriteEndElement();
                        w.WriteEndElement();
                        w.WriteEndElement();
                        w.WriteEndElement();
                        Agent(w, ns, "DbtrAgt", t.DebtorAgentBIC);
                        Party(w, ns, "Dbtr", t.Debtor);
                        Account(w, ns, "DbtrAcct", t.DebtorAccountIBAN);
                        if (!string.IsNullOrEmpty(t.RemittanceInformation))
                        {
                            w.WriteStartElement("RmtInf", ns);
                            w.WriteElementString("Ustrd", ns, t.RemittanceInformation);
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }

                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        private static string Amount(decimal value) => value.ToString("0.00", CultureInfo.InvariantCulture);

        private static void Party(XmlWriter w, string ns, string element, SepaPartyIdentification party)
        {
            w.WriteStartElement(element, ns);
            w.WriteElementString("Nm", ns, party.Name ?? "");
            w.WriteEndElement();
        }

        private static void Account(XmlWriter w, string ns, string element, SepaIBAN iban)
        {
            w.WriteStartElement(element, ns);
            w.WriteStartElement("Id", ns);
            w.WriteElementString("IBAN", ns, iban?.ToString() ?? "");
            w.WriteEndElement();
            w.WriteEndElement();
        }

        private static void Agent(XmlWriter w, string ns, string element, SepaBIC bic)
        {
            w.WriteStartElement(element, ns);
            w.WriteStartElement("FinInstnId", ns);
            if (bic != null) w.WriteElementString("BIC", ns, bic.ToString());
            else
            {
                w.WriteStartElement("Othr", ns);
                w.WriteElementString("Id", ns, "NOTPROVIDED");
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }
}
