/*
 * Defines a competition class with its code, birth-date range, sex and type. It also provides one
 * shared placeholder instance for when no class applies, and a Reload that overwrites one
 * instance's fields from another.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.Rules
{
    using de.allalia.ChampionSeries.Framework.Objects.StaticData;
    using System;

    public class CSClass
    {
        /// <summary>
        /// A single instance that every user of this field shares, so changing its properties
        /// changes it for all of them; the field itself can also be reassigned.
        /// </summary>
        public static CSClass NULL_OBJECT = new CSClass()
        {
            CLA_ID = -1,
            Code = "-",
            Label = "-",
            Type = ClassType.STANDARD
        };

        public enum ClassType
        {
            STANDARD = 0,
            JUNIOR = 1,
            SENIOR = 2
        }

        public CSClass()
        { }

        public int CLA_ID { get; set; }

        public int CLS_ID { get; set; }

        public string Code { get; set; }

        public string Label { get; set; }

        public string PrintLabel { get; set; }

        public CSClass.ClassType Type { get; set; }

        public DateTime MinDate { get; set; }

        public DateTime MaxDate { get; set; }

        public ObjectConstants.DB.Sex Sex { get; set; }

        public string SexLabel
        {
            get
            {
                switch (Sex)
                {
                    case ObjectConstants.DB.Sex.BOTH: return "beide";
                    case ObjectConstants.DB.Sex.MALE: return "männlich";
                    case ObjectConstants.DB.Sex.FEMALE: return "weiblich";
                    // Any value outside the three listed falls back to the same text as BOTH.
                    default: return "beide";
                }
            }
        }

        public bool Injured { get; set; }

        public override string ToString()
        {
            return Code;
        }

        public string DisplayString
        {
            get
            {
                return Code + " " + Label;
            }
        }

        public void Reload(CSClass refClass)
        {
            // Copies every property except Sex, which keeps its current value; refClass must not
            // be null.
            CLA_ID = refClass.CLA_ID;
            CLS_ID = refClass.CLS_ID;
            Code = refClass.Code;
            Label = refClass.Label;
            PrintLabel = refClass.PrintLabel;
            Type = refClass.Type;
            MinDate = refClass.MinDate;
            MaxDate = refClass.MaxDate;
            Injured = refClass.Injured;
        }
    }
}
