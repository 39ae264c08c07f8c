// Stand-in for Subsembly.Sepa: the message objects of a SEPA direct debit initiation
// (SepaMessageInfo, SepaDirectDebitPaymentInitiation, ...PaymentInformation, ...TransactionInformation,
// SepaPartyIdentification) as the program fills them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Subsembly.Sepa
{
    public enum SepaWellKnownMessageInfos
    {
        SepaPain_008_001_2
    }

    public class SepaMessageInfo
    {
        private SepaMessageInfo(string xmlNamespace)
        {
            XmlNamespace = xmlNamespace;
        }

        internal string XmlNamespace { get; }

        public static SepaMessageInfo Create(SepaWellKnownMessageInfos messageInfo)
        {
            switch (messageInfo)
            {
                default:
                    return new SepaMessageInfo("urn:iso:std:iso:20022:tech:xsd:pain.008.001.02");
            }
        }

        /// <summary>A new, empty message of this type.</summary>
        public SepaMessage NewMessage() => new SepaDirectDebitPaymentInitiation();
    }

    public abstract class SepaMessage
    {
    }

    public class SepaPartyIdentification
    {
        public string Name { get; set; }
    }

    public class SepaDirectDebitPaymentInitiation : SepaMessage
    {
        public SepaPartyIdentification InitiatingParty { get; } = new SepaPartyIdentification();

        public List<SepaDirectDebitPaymentInformation> PaymentInformations { get; } = new List<SepaDirectDebitPaymentInformation>();

        /// <summary>A new payment information; it belongs to the message once added to PaymentInformations.</summary>
        public SepaPaymentInformation NewPaymentInformation() => new SepaDirectDebitPaymentInformation();

        /// <summary>Number of transactions of all payment informations.</summary>
        public int NumberOfTransactions => PaymentInformations.Sum(p => p.TransactionInformations.Count);

        /// <summary>Sum of the amounts of all transactions.</summary>
        public decimal ControlSum => PaymentInformations.Sum(p => p.ControlSum);
    }

    public abstract class SepaPaymentInformation
    {
    }

    public class SepaDirectDebitPaymentInformation : SepaPaymentInformation
    {
        public SepaPartyIdentification Creditor { get; } = new SepaPartyIdentification();
        public SepaIBAN CreditorAccountIBAN { get; set; }
        public SepaBIC CreditorAgentBIC { get; set; }
        public SepaTriState BatchBooking { get; set; }

        /// <summary>CORE or B2B.</summary>
        public string LocalInstrumentCode { get; set; }

        /// <summary>FRST, RCUR, OOFF or FNAL.</summary>
        public string SequenceType { get; set; }

        public DateTime RequestedCollectionDate { get; set; }

        public List<SepaDirectDebitTransactionInformation> TransactionInformations { get; } = new List<SepaDirectDebitTransactionInformation>();

        /// <summary>A new transaction; it belongs to this payment information once added to TransactionInformations.</summary>
        public SepaTransactionInformation NewTransactionInformation() => new SepaDirectDebitTransactionInformation();

        internal decimal ControlSum => TransactionInformations.Sum(t => t.Amount);
    }

    public abstract class SepaTransactionInformation
    {
    }

    public class SepaDirectDebitTransactionInformation : SepaTransactionInformation
    {
        public string CreditorSchemeIdentification { get; set; }
        public SepaPartyIdentification Debtor { get; } = new SepaPartyIdentification();
        public SepaIBAN DebtorAccountIBAN { get; set; }
        public SepaBIC DebtorAgentBIC { get; set; }
        public string MandateIdentification { get; set; }
        public DateTime MandateDateOfSignature { get; set; }
        public string RemittanceInformation { get; set; }
        public decimal Amount { get; set; }
        public string EndToEndId { get; set; }
    }
}
