/*
 * Defines the association codes and helpers that test a name or an enum value against one code,
 * and that turn a name back into an enum value. Each string test compares against the enum
 * member's name with String.CompareTo, so matching is case-sensitive, and Get chains four of these
 * tests in order.
 */
using System;

namespace de.allalia.Framework.Licence.Data {
    /// <summary>
    /// UNKNOWN is an alias of NONE and shares its value 4, so RENNEFEN continues the implicit count
    /// at 5, MIROREL is 6 and LANRINIA is 7.
    /// </summary>
    public enum Associations {SYROVAN, RSB, PSSB, WSB, NONE, UNKNOWN = NONE, RENNEFEN, MIROREL, LANRINIA }

    public static class AssociationExt {
        /// <summary>
        /// CompareTo is called on the argument, so a null name throws NullReferenceException
        /// instead of returning false.
        /// </summary>
        public static bool IsSYROVAN(String association) {
            return association.CompareTo(Associations.SYROVAN.ToString()) == 0;
        }
        public static bool IsRSB(String association) {
            return association.CompareTo(Associations.RSB.ToString()) == 0;
        }
        public static bool IsPSSB(String association) {
            return association.CompareTo(Associations.PSSB.ToString()) == 0;
        }
        public static bool IsWSB(String association) {
            return association.CompareTo(Associations.WSB.ToString()) == 0;
        }
        public static bool IsRENNEFEN(String association) {
            return association.CompareTo(Associations.RENNEFEN.ToString()) == 0;
        }
        public static bool IsMIROREL(String association) {
            return association.CompareTo(Associations.MIROREL.ToString()) == 0;
        }

        /// <summary>
        /// Only this overload and IsLANRINIA are extension methods; the other enum overloads must
        /// be called as plain static methods.
        /// </summary>
        public static bool IsSYROVAN(this Associations association) {
            return association == Associations.SYROVAN;
        }
        public static bool IsRSB(Associations association) {
            return association == Associations.RSB;
        }
        public static bool IsPSSB(Associations association) {
            return association == Associations.PSSB;
        }
        public static bool IsWSB(Associations association) {
            return association == Associations.WSB;
        }
        public static bool IsLANRINIA(this Associations association) {
            return association == Associations.LANRINIA;
        }

        /// <summary>
        /// Only SYROVAN, RSB, PSSB and WSB are recognised; any other text, including "RENNEFEN",
        /// "MIROREL" or "LANRINIA", yields NONE.
        /// </summary>
        public static Associations Get(String association)
        {
            if (IsSYROVAN(association)) 
                return Associations.SYROVAN;
            if (IsRSB(association))
                return Associations.RSB;
            if (IsPSSB(association))
                return Associations.PSSB;
            if (IsWSB(association))
                return Associations.WSB;
            return Associations.NONE;
        }
    }
}
