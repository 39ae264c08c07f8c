/*
 * Caches all class sets and their classes in static collections that Init loads from the database;
 * Init must run before any property is read. Sets with CLS_ID 0, 1 and 2 are also exposed as
 * DefaultSet, BenchrestSet and ArcherySet, and the classes of every set are merged into one
 * dictionary keyed by class ID.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System.Collections.Generic;
using System.Linq;

namespace de.allalia.ChampionSeries.Modules.Configurator.controls
{
    public class ClassSetControl
    {
        public static List<ClassSet> SortedClassSets { get; private set; }
        public static Dictionary<int, ClassSet> ClassSets { get; private set; }
        public static Dictionary<int, CSClass> Classes { get; private set; }
        /// <summary>
        /// Builds a new list ordered by CLA_ID on every access.
        /// </summary>
        public static List<CSClass> AllClasses
            => [.. Classes.Values.OrderBy(c => c.CLA_ID)];

        public static ClassSet DefaultSet { get; private set; }
        public static ClassSet BenchrestSet { get; private set; }
        public static ClassSet ArcherySet { get; private set; }

        public static void Init()     // initial!!
        {
            DefaultSet = null;
            BenchrestSet = null;
            ArcherySet = null;

            // Clearing the old collections before replacing them empties them for any code still
            // holding a reference to them.
            SortedClassSets?.Clear();
            ClassSets?.Clear();
            Classes?.Clear();

            ClassSets = [];
            Classes = [];

            SortedClassSets = DB_ClassSets.GetClassSets();
            foreach (ClassSet cs in SortedClassSets)
            {
                switch (cs.CLS_ID)
                {
                    case 0: DefaultSet = cs; break;
                    case 1: BenchrestSet = cs; break;
                    case 2: ArcherySet = cs; break;
                }
                ClassSets.Add(cs.CLS_ID, cs);

                // ToDictionary throws ArgumentException if two sets return the same class key.
                Classes = Classes.Concat(cs.InitClasses())
                                 .ToDictionary(pair => pair.Key, pair => pair.Value);
            }
        }
    }
}
