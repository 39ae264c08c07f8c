/*
 * Builds a DataSet in code with three tables: licence, number and module. They are linked by a
 * hidden integer column, licence_Id, that is never written to XML. Licence rows get an
 * auto-incremented unique id, and each number or module row holds its parent's id. Because both
 * relations are nested, number and module elements are read and written inside their licence
 * element.
 */
using System;
using System.Data;

namespace de.allalia.Framework.Licence.Xml
{
    /// <summary>
    /// Typisiertes DataSet einer Lizenz-Datei, wie FwkLicenceReader sie liest:
    /// ein Element licence mit den Feldern application, type, switching, licensee, name,
    /// association, date und signature sowie beliebig vielen Unterelementen number und module.
    /// </summary>
    public class LicenceDS : DataSet
    {
        /// <summary>
        /// The same column name is used in all three tables, and it has type int in each, as a
        /// parent–child relation needs.
        /// </summary>
        private const string RELATION_ID = "licence_Id";

        public LicenceDS()
        {
            DataSetName = "LicenceDS";
            licence = new licenceDataTable();
            number = new numberDataTable();
            module = new moduleDataTable();
            // The tables must belong to this DataSet before the relations below are added, because
            // a relation between columns outside it is rejected.
            Tables.Add(licence);
            Tables.Add(number);
            Tables.Add(module);

            // number und module stehen als Unterelemente in licence
            Relations.Add(new DataRelation("licence_number", licence.Columns[RELATION_ID], number.Columns[RELATION_ID]) { Nested = true });
            Relations.Add(new DataRelation("licence_module", licence.Columns[RELATION_ID], module.Columns[RELATION_ID]) { Nested = true });
        }

        public licenceDataTable licence { get; }

        public numberDataTable number { get; }

        public moduleDataTable module { get; }

        #region Tabellen

        public class licenceDataTable : DataTable
        {
            public licenceDataTable() : base("licence")
            {
                // All eight fields are plain strings, including date and signature, so no type
                // conversion happens when the XML is read.
                foreach (string name in new[] { "application", "type", "switching", "licensee", "name", "association", "date", "signature" })
                {
                    Columns.Add(name, typeof(string));
                }
                AddIdColumn(this, true);
            }
        }

        public class numberDataTable : DataTable
        {
            public numberDataTable() : base("number")
            {
                // SimpleContent maps the element's inner text to this column, so each number
                // element becomes one row.
                number_TextColumn = new DataColumn("number_Text", typeof(string), null, MappingType.SimpleContent);
                Columns.Add(number_TextColumn);
                // Without the key flags, many child rows can share one parent id.
                AddIdColumn(this, false);
            }

            public DataColumn number_TextColumn { get; }
        }

        public class moduleDataTable : DataTable
        {
            public moduleDataTable() : base("module")
            {
                module_TextColumn = new DataColumn("module_Text", typeof(string), null, MappingType.SimpleContent);
                Columns.Add(module_TextColumn);
                AddIdColumn(this, false);
            }

            public DataColumn module_TextColumn { get; }
        }

        /// <summary>
        /// Verbindet die Zeilen der Unterelemente mit ihrer licence-Zeile (nicht in der Datei).
        /// </summary>
        private static void AddIdColumn(DataTable table, bool key)
        {
            // Hidden keeps the id out of the XML. When nested XML is read, the DataSet fills the
            // child ids from the enclosing licence row.
            DataColumn id = new DataColumn(RELATION_ID, typeof(int), null, MappingType.Hidden);
            if (key)
            {
                // With the default seed 0 and step 1, the first licence row gets id 0, the next 1.
                id.AutoIncrement = true;
                id.AllowDBNull = false;
                id.Unique = true;
            }
            table.Columns.Add(id);
        }

        #endregion
    }
}
