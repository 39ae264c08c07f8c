/*
 * Settings holder for one scoring-machine connection: machine type, card type and format, shot
 * counts, port number and printer flag, each kept in a backing field behind a property.
 * SetDisagConfig and SetRikaConfig fill every field in one call and differ only in the machine
 * type they set. PortName builds the port name from the number.
 */
using System;

namespace de.allalia.Libraries.MachineCom.data
{
	/// <summary>
	/// Zusammenfassung für MachineConfig.
	/// </summary>
	public class MachineConfig
	{
		
		/// <summary>
		/// Explicit underlying values; an int cast to CardType that is not listed keeps its number
		/// rather than failing.
		/// </summary>
		public enum CardType:int
		{
			Unknown = 0,
			LG = 10,
			LP = 15,
			KK50 = 20,
			KK100 = 25, 
			ZS = 30
		};

        private CardType _cardType;
		
		public CardType CardTypeValue 
		{
			get{return _cardType;}
			set{_cardType=value;}
		}

		public enum CardFormat:int
		{
			EINZELSCHEIBE=0,
			BAND_5=1,
			BAND_10=2
		};

		private CardFormat _cardFormat;
		public CardFormat CardFormatValue 
		{
			get{return _cardFormat;}
			set{_cardFormat=value;}
		}

		/// <summary>
		/// Several names share one value, so HAERING, Haering and HAERING_ELECTRONIC are equal;
		/// ToString on such a value may give any one of its names.
		/// </summary>
		public enum MachineType:int
		{
			UNKNOWN=0,
			RIKA_EASYSCORE=10,
			DISAG_RM3=20,
			MEYTON_ELECTRONIC=110,
			SIUS_ELECTRONIC=120,
			DISAG_ELECTRONIC=130,
			QUANTUM_ELECTRONIC = 140,
			HAERING_ELECTRONIC = 100,
			// Namen, unter denen die Aufrufer dieselben Systeme nennen
			HAERING = HAERING_ELECTRONIC, Haering = HAERING_ELECTRONIC,
			MEYTON = MEYTON_ELECTRONIC, Meyton = MEYTON_ELECTRONIC, MEYTO = MEYTON_ELECTRONIC,
			SIUS = SIUS_ELECTRONIC, Sius = SIUS_ELECTRONIC,
			DISAG = DISAG_ELECTRONIC, Disag = DISAG_ELECTRONIC,
			SPORTQUANTUM = QUANTUM_ELECTRONIC, QUANTUM = QUANTUM_ELECTRONIC, Quantum = QUANTUM_ELECTRONIC,
                
		};

		private MachineType _machineType;
		public MachineType MachineTypeValue 
		{
			get{return _machineType;}
			set{_machineType=value;}
		}

		private int _shotCount;
		public int ShotCount 
		{
			get{return _shotCount;}
			set{_shotCount=value;}
		}

		private int _shotsPerSeries;
		public int ShotsPerSeries 
		{
			get{return _shotsPerSeries;}
			set{_shotsPerSeries=value;}
		}
		private int _shotsPerCard;
		public int ShotsPerCard 
		{
			get{return _shotsPerCard;}
			set{_shotsPerCard=value;}
		}

		private int _seriesCount;
		public int SeriesCount 
		{
			get{return _seriesCount;}
			set{_seriesCount=value;}
		}

		private int _portNumber;
		public int PortNumber 
		{
			get{return _portNumber;}
			set{_portNumber=value;}
		}

		/// <summary>
		/// Port number 3 gives "COM3"; the default of 0 gives "COM0".
		/// </summary>
		public String PortName
		{
			get{return "COM"+_portNumber.ToString();}
		}

		bool _isPrinterActive;
		public bool IsPrinterActive 
		{
			get{return _isPrinterActive;}
			set{_isPrinterActive=value;}
		}

		/// <summary>
		/// A new object has the value 0 in every enum field (Unknown, EINZELSCHEIBE, UNKNOWN), zero
		/// counts and the printer off.
		/// </summary>
		public MachineConfig()
		{

		}

		/// <summary>
		/// Sets DISAG_RM3 and stores every argument without checking it.
		/// </summary>
		public void SetDisagConfig(int portNumber, bool bPrinterActive, int iShotCount, int iShotsPerSeries,  int iShotsPerCard, CardFormat cardFormat,  CardType cardType)
		{
			this.MachineTypeValue = MachineType.DISAG_RM3;
			this.PortNumber = portNumber;
			this.IsPrinterActive = bPrinterActive;
			this.ShotCount=iShotCount;
			this.ShotsPerSeries = iShotsPerSeries;
			this.ShotsPerCard = iShotsPerCard;
			this.CardFormatValue = cardFormat;
			this.CardTypeValue = cardType;
		}

		/// <summary>
		/// Same as SetDisagConfig but sets RIKA_EASYSCORE.
		/// </summary>
		public void SetRikaConfig(int portNumber, bool bPrinterActive, int iShotCount, int iShotsPerSeries,  int iShotsPerCard, CardFormat cardFormat,  CardType cardType)
		{
			this.MachineTypeValue = MachineType.RIKA_EASYSCORE;
			this.PortNumber = portNumber;
			this.IsPrinterActive = bPrinterActive;
			this.ShotCount=iShotCount;
			this.ShotsPerSeries = iShotsPerSeries;
			this.ShotsPerCard = iShotsPerCard;
			this.CardFormatValue = cardFormat;
			this.CardTypeValue = cardType;
		}


	}
}
