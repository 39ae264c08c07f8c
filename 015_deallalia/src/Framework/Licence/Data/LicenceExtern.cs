/*
 * Flattens a LicenceFile into plain strings and integers: the type name, the parsed numbers, the
 * association and the signature as the licence key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.allalia.Framework.Licence.Data;

namespace de.allalia.Framework.Licence.Data
{

    public class LicenceExtern {
        public String Typ { get; set; }
        public List<int> Numbers { get; set; }
        public String Association { get; set; }
        public String LicenceKey { get; set; }

        public LicenceExtern(LicenceFile file) {
            Typ = file.LicenceType.ToString();
            // int.Parse throws FormatException on any non-numeric entry, so construction fails for
            // that whole file.
            Numbers = file.Numbers.Select(s => int.Parse(s)).ToList();
            Association = file.Association;
            LicenceKey = file.Signature;
        }
    }
}
