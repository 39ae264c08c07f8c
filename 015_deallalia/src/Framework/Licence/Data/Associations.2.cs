/*
 * Names four associations and a NONE value in one enum.
 */
namespace de.allalia.Framework.Licence.Data {
    public enum Associations {
        SYROVAN, RSB, PSSB, WSB, NONE
    }
}
