/*
 * Carries the database fields of a contest and can be copied field by field from another contest.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.Rules
{
    using System;

    public class BaseContest
    {
        #region Database properties

        public int CON_ID { get; set; }

        public int CLA_ID { get; set; }

        public int DIS_ID { get; set; }

        public string Code { get; set; }

        public string Label { get; set; }

        public string PrintLabel { get; set; }

        #endregion Database properties

        public BaseContest()
        {
        }

        public BaseContest(BaseContest refContest)
        {
            // Copies all six database fields from refContest, which must not be null because its
            // members are read directly.
            CON_ID = refContest.CON_ID;
            CLA_ID = refContest.CLA_ID;
            DIS_ID = refContest.DIS_ID;
            Code = refContest.Code;
            Label = refContest.Label;
            PrintLabel = refContest.PrintLabel;
        }

        internal int CompareTo(AbstractContest contest2)
        {
            // Sorts by CON_ID in ascending order; a null argument returns -1, which places this
            // contest before null.
            if (contest2 == null)
            {
                return -1;
            }
            else
            {
                return CON_ID.CompareTo(contest2.CON_ID);
            }
        }

        public override string ToString()
        {
            return Code;
        }
    }
}
