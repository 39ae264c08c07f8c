/*
 * Holds one class record as mutable fields behind plain get/set properties, filled after the
 * parameterless constructor runs; only SexLabel computes anything, turning the stored sex value
 * into a German display word.
 */
using System;

using ObjectConstants = de.allalia.ChampionSeries.Framework.Objects.Constants;

namespace de.allalia.ChampionSeries.Framework.Objects.StaticData {
    public class CSClass {
        private int kid;
        private int _clsid;
        private string label;
        private string shortLabel;
        /// <summary>
        /// Unset dates stay at DateTime.MinValue, and nothing here checks that MinDate comes before
        /// MaxDate.
        /// </summary>
        private DateTime minDate;
        private DateTime maxDate;
        private ObjectConstants.DB.Sex sex;
        private bool injured;


        /// <summary>
        /// No defaults are set, so numbers start at zero, strings at null and Injured at false.
        /// </summary>
        public CSClass() {
        }

        public int KID {
            get { return kid; }
            set { kid = value; }
        }

        public int CLSID {
            get { return _clsid; }
            set { _clsid = value; }
        }

        public string Label {
            get { return label; }
            set { label = value; }
        }

        public string ShortLabel {
            get { return shortLabel; }
            set { shortLabel = value; }
        }

        public DateTime MinDate {
            get { return minDate; }
            set { minDate = value; }
        }

        public DateTime MaxDate {
            get { return maxDate; }
            set { maxDate = value; }
        }

        public ObjectConstants.DB.Sex Sex {
            get {
                return sex;
            }

            set {
                sex = value;
            }
        }
        /// <summary>
        /// BOTH and any value outside the three named cases both give "beide", so an unset or
        /// unexpected enum value still yields a label rather than throwing.
        /// </summary>
        public string SexLabel {
            get {
                switch (sex) {
                    case ObjectConstants.DB.Sex.BOTH: return "beide";
                    case ObjectConstants.DB.Sex.MALE: return "männlich";
                    case ObjectConstants.DB.Sex.FEMALE: return "weiblich";
                    default: return "beide";
                }
            }
        }
        public bool Injured {
            get {
                return injured;
            }

            set {
                injured = value;
            }
        }
    }
}
