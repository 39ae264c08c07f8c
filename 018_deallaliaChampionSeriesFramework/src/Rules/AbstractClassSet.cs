/*
 * Holds one set of competition classes in two collections, a dictionary keyed by int and an
 * ordered list, and leaves it to subclasses to pick the class for a birth date and sex. The
 * constructor starts both collections empty. Nothing here keeps them in step, so code that fills
 * them must add each class to both.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.Rules
{
    using de.allalia.ChampionSeries.Framework.Objects.StaticData;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public abstract class AbstractClassSet
    {
        public enum Group
        {
            Others = -1,
            Default = 0,
            Benchrest = 1,
            Archery = 2,
            SYROVAN_Bambini = 3
        }

        public AbstractClassSet()
        {
            Classes = new Dictionary<int, CSClass>();
            SortedClasses = new List<CSClass>();
        }

        public int CLS_ID { get; set; }

        public string Label { get; set; }

        public override string ToString()
        {
            return "(" + CLS_ID + ") " + Label;
        }

        public Dictionary<int, CSClass> Classes { get; set; }

        public List<CSClass> SortedClasses { get; set; }

        public List<string> ClassCodes
        {
            get
            {
                // The codes come from SortedClasses, so they follow that list's order, not the
                // dictionary's.
                return (from x in SortedClasses select x.Code).ToList();
            }
        }

        public abstract CSClass GetClassByAge(DateTime birth, ObjectConstants.DB.Sex sex);

        public CSClass GetClassByCode(string code)
        {
            // Searches Classes rather than SortedClasses and returns null when no code matches; if
            // codes repeat, the first one in dictionary enumeration order wins.
            return Classes.Values.FirstOrDefault(cl => cl.Code == code);
        }
    }
}
