using System;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.invoice
{
    /// <summary>
    /// Diese Klasse enthält Eigenschaften, welche IDs von Wettkämpfen besitzt. Welche benutzt werden hängt von der aktiven Abrechnung ab
    /// </summary>
    public class InvoiceValues : IComparable
    {
        /// <summary>
        /// Kennzeichnet für eine Eigenschaft, dass sie noch nicht gesetzt wurde
        /// </summary>
        public static readonly decimal VALUE_NOT_INITED = -1;

        #region Attribute

        public int CON_ID { get; set; }
        public Decimal SingleValue { get; set; }
        public Decimal TeamValue { get; set; }

        #endregion

        #region Konstruktoren

        public InvoiceValues()
            : base()
        {
            SingleValue = VALUE_NOT_INITED;
            TeamValue = VALUE_NOT_INITED;
        }

        #endregion

        /// <summary>
        /// Prüft ob einer der beiden Werte 0 ist oder noch nicht richtig geparst wurde
        /// </summary>
        /// <returns>TRUE wenn einer der beiden Werte 0 ist oder noch nicht richtig geparst wurde. FALSE im anderen Fall</returns>
        public bool IsNullOrErronenous()
        {
            // A value of zero counts as an error in the same way as an unset value.
            return SingleValue == 0 || SingleValue == VALUE_NOT_INITED || TeamValue == 0 || TeamValue == VALUE_NOT_INITED;
        }

        /// <summary>
        /// Gibt eine String-Version des Objektes zurück
        /// </summary>
        /// <returns>Die ID des Wettkampfes als String</returns>
        public override string ToString()
        {
            return CON_ID.ToString();
        }

        #region IComparable

        /// <summary>
        /// Vergleicht zwei InvoiceValues
        /// </summary>
        /// <param name="obj">Die zu vergleichende InvoiceValues</param>
        /// <returns>Ausgang des Vergleichs</returns>
        public int CompareTo(object obj)
        {
            // Compares the IDs as text, so 10 sorts before 9; obj must be an InvoiceValues,
            // otherwise the cast throws.
            return CON_ID.ToString().CompareTo(((InvoiceValues)obj).ToString());
        }

        #endregion
    }
}
