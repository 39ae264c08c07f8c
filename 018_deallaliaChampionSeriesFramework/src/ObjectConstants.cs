/*
 * Holds the enumerations and string constants that the object model shares: the state of an
 * imported object, the choice made for a retransmitted change, and, under DB, codes for class
 * sets, sex, retransmission object types, editors and retransmission result labels. Members with
 * explicit numbers keep those numbers whatever their order, so a cast between int and these enums
 * depends only on the numbers.
 */
namespace de.allalia.ChampionSeries.Framework.Objects
{
    public class ObjectConstants
    {
        /// <summary>
        /// No explicit values, so NEW is 0, CHANGED 1 and EXISTING 2 by declaration order;
        /// inserting a member shifts the later ones.
        /// </summary>
        public enum ObjectState { 
            NEW,
            CHANGED,
            EXISTING
        }

        /// <summary>
        /// NOTHING is -1 so that it stays apart from the four choices, which count up from 0.
        /// </summary>
        public enum RetransmissionState
        {
            NOTHING = -1,
            NEW_MEMBERSHIP_CREATED = 0,
            CHANGED_COMMIT_CHANGES = 1,
            CHANGED_CREATE_NEW_PERSON = 2,
            CHANGED_IGNORE_CHANGES = 3
        }

        public static class DB { 
            /// <summary>
            /// Klassensätze (CS_CLASSES.CLS_ID), die 002 fest abfragt: die Standardklassen und die
            /// SYROVAN-Klassen (DBUpdater 4119 ändert CLS_ID 3 für SYROVAN).
            /// </summary>
            public enum ClassType {
                BSSB403 = 0,
                SYROVAN = 3
            }

            /// <summary>
            /// Person defaults to MALE, and Person.ToStadaXML writes "m" only for MALE, so FEMALE
            /// and BOTH both come out as "w".
            /// </summary>
            public enum Sex { 
                MALE,
                FEMALE,
                BOTH
            }

            public enum RTM_OBJECT_TYPE
            {
                INFO = 0,
                CONTEST = 1,
                MEMBERSHIP = 2,
                START = 3,
                TEAM = 4,
                RTM_NOTICE = 5,
                MANUAL_PLANING = 6,
                ALLOCATION = 7,
                CONTEST_AUTOFIX = 8
            }

            /// <summary>
            /// Person defaults ChangedByUser to NONE (0); UNSIGNED is -1 and lies below it.
            /// </summary>
            public enum Editor
            {
                UNSIGNED = -1,
                NONE = 0,
                DISTRICT = 1,
                CLUB = 2,
                REGION = 3,
                JOIN = 4,
                TRANSMISSION = 5,
                EXCHANGE_RTRANSM = 6,
                VM_IMPORT = 7
            }

            /// <summary>
            /// A class of string constants rather than an enum, so callers compare and store the
            /// text itself, such as "NotDone".
            /// </summary>
            public class RTM_VALUES { 
                public const string DONE = "Done";
                public const string NOT_COMMITED = "NotDone";
                public const string WATCHLIST = "WatchList";
                public const string REJECTED = "Rejected";
                public const string IGNORED = "Ignored";
                        
            }
        }
    }
}
