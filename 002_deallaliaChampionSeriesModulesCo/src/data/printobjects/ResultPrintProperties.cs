/*
 * Holds the options for printing result lists as plain settable properties. The options cover
 * which statistics to include, PrintNA and PrintDisq entries, series, contents, title, description
 * and manual planning pages, team members, forward and renounce marks, a place limit and a minutes
 * value for Einspruchsfrist. The class holds no logic. One constructor sets every option from its
 * arguments; the other leaves every field at its initial value.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data.printobjects
{
	/// <summary>
	/// Properties on how to print a the resulting lists
	/// </summary>
	public class ResultPrintProperties
	{
		/// <summary>
		/// With the parameterless constructor every flag starts false and both numbers start at 0.
		/// _bNameFirst has no initializer, but the bool default is also false.
		/// </summary>
		private bool _bSingleStats = false;
		private bool _bTeamStats = false;
		private bool _bYouthStats = false;
		private bool _bPrintNA = false;
		private bool _bPrintDisq = false;
		private bool _bIgnoreAnonym = false;
		private bool _bNameFirst;
		private bool _bPrintSeries = false;
		private bool _bPrintContent = false;
		private bool _bPrintTitlePage = false;
		private bool _bPrintTeamMember = false;
		private int _iPlaceLimit = 0;
		private bool _bPrintDescriptionPage = false;
		private bool _bPrintManualPlaningPage = false;
		private bool _bPrintForward = false;
		private bool _bPrintEinspruchsfrist = false;
		private bool _bPrintRenounce = false;
		private int _iEinspruchsfristMinuten = 0;
		private bool _bContestMapping = false;

		#region accessors
		public bool SingleStats
		{
			get
			{
				return _bSingleStats;
			}
			set
			{
				_bSingleStats = value;
			}
		}

		public bool TeamStats
		{
			get
			{
				return _bTeamStats;
			}
			set
			{
				_bTeamStats = value;
			}
		}

		public bool YouthStats 
		{get{return _bYouthStats;} set{_bYouthStats = value;}}

		public bool PrintNA 
		{get{return _bPrintNA;} set{_bPrintNA = value;}}

		public bool PrintDisq 
		{get{return _bPrintDisq;} set{_bPrintDisq = value;}}

		public bool IgnoreAnonym 
		{get{return _bIgnoreAnonym;} set{_bIgnoreAnonym = value;}}

		public bool NameFirst 
		{get{return _bNameFirst;} set{_bNameFirst = value;}}

		public bool PrintSeries 
		{get{return _bPrintSeries;} set{_bPrintSeries = value;}}

		public bool PrintContent 
		{get{return _bPrintContent;} set{_bPrintContent = value;}}

		public bool PrintTitlePage 
		{get{return _bPrintTitlePage;} set{_bPrintTitlePage = value;}}

		public bool PrintTeamMember 
		{
			get{return _bPrintTeamMember;}
			set{_bPrintTeamMember = value;}
			}

		/// <summary>
		/// PlaceLimit is stored exactly as given. Nothing here checks its range, so 0 or a negative
		/// value reaches callers unchanged.
		/// </summary>
		public int PlaceLimit 
		{
			get{return _iPlaceLimit;}
			set{_iPlaceLimit = value;}
		}

		public bool PrintDescriptionPage 
		{
			get{return _bPrintDescriptionPage;}
			set{_bPrintDescriptionPage = value;}
		}

		public bool PrintManualPlaningPage 
		{
			get{return _bPrintManualPlaningPage;}
			set{_bPrintManualPlaningPage = value;}
		}

		public bool PrintForward 
		{
			get{return _bPrintForward;}
			set{_bPrintForward = value;}
		}

		public bool PrintEinspruchsfrist 
		{
			get{return _bPrintEinspruchsfrist;}
			set{_bPrintEinspruchsfrist = value;}
		}

		public bool PrintRenounce 
		{
			get{return _bPrintRenounce; }
			set{_bPrintRenounce = value;}
		}

		/// <summary>
		/// The minutes value is stored separately from PrintEinspruchsfrist; setting one never
		/// changes the other.
		/// </summary>
		public int EinspruchsfristMinuten 
		{
			get{return _iEinspruchsfristMinuten;}
			set{_iEinspruchsfristMinuten = value;}
		}

		public bool ContestMapping 
		{
			get{return _bContestMapping;}
			set{_bContestMapping = value;}
		}
		#endregion accessors
		
		#region constructors
		/// <summary>
		/// The argument order differs from the field order. bIgnoreAnonym comes after
		/// bPrintContent, and iPlaceLimit sits between bIgnoreAnonym and bPrintTitlePage, so
		/// positional callers must follow this list. bPrintRenounce defaults to true here, while
		/// the parameterless constructor leaves PrintRenounce false.
		/// </summary>
		public ResultPrintProperties(bool bSingleStats,
			bool bTeamStats,
			bool bYouthStats,
			bool bPrintNA,
			bool bPrintDisq,
			bool bNameFirst,
			bool bPrintSeries,
			bool bPrintContent,
			bool bIgnoreAnonym,
			int iPlaceLimit,
			bool bPrintTitlePage,
			bool bPrintDescriptionPage,
			bool bPrintTeamMember,
			bool bPrintManualPlaningPage,
			bool bPrintForward,
			bool bPrintEinspruchsfrist,
			int sEinspruchsfrist,
			bool bContestMapping,
			bool bPrintRenounce = true)
		{
			_bNameFirst = bNameFirst;
			_bPrintContent = bPrintContent;
			_bPrintDisq = bPrintDisq;
			_bPrintNA = bPrintNA;
			_bPrintSeries = bPrintSeries;
			_bSingleStats = bSingleStats;
			_bTeamStats = bTeamStats;
			_bYouthStats = bYouthStats;
			_bIgnoreAnonym = bIgnoreAnonym;
			_iPlaceLimit = iPlaceLimit;
			_bPrintTitlePage = bPrintTitlePage;
			_bPrintDescriptionPage = bPrintDescriptionPage;
			_bPrintTeamMember = bPrintTeamMember;
			_bPrintManualPlaningPage = bPrintManualPlaningPage;
			_bPrintForward = bPrintForward;
			_bPrintEinspruchsfrist = bPrintEinspruchsfrist;
			// The int parameter sEinspruchsfrist fills EinspruchsfristMinuten.
			_iEinspruchsfristMinuten = sEinspruchsfrist;
			_bContestMapping = bContestMapping;
			_bPrintRenounce = bPrintRenounce;
		}

		/// <summary>
		/// Every option stays false and both numbers stay 0, including PrintRenounce.
		/// </summary>
		public ResultPrintProperties()
		{
		}
		#endregion constructors
	}
}
