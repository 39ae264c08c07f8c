/*
 * Holds one party's bank details and payment method as plain values; nothing here checks or
 * formats them.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.accounting
{
    public class BankData
    {
        public enum PaymentMethods
        {
            Einzug = 1,
            Ueberweisung = 2
        }

        public string Iban { get; set; }

        public string Bic { get; set; }

        public string MandateIdentification { get; set; }

        public string MandateDateOfSignature { get; set; }

        /// <summary>
        /// Defaults to Ueberweisung until set; Einzug is the only other value defined.
        /// </summary>
        public BankData.PaymentMethods PaymentMethod { get; set; } = PaymentMethods.Ueberweisung;

        public string Institution { get; set; }

        public string BankCode { get; set; }

        public string AccountNo { get; set; }

        public string Owner { get; set; }
    }
}
