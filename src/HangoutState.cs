/*
 * Reads a tilde-separated gacha text file when the state is constructed. The file gives the
 * free-spin meter size, a random-or-sequential flag, a free-spin type sequence, a slot count and
 * one GachaSlot per slot line. Because parsing runs in the constructor, slot and meter data exist
 * before Init is called. Init builds three placeholder texture lists and hands them to the
 * HangoutController, which creates the free-spin meter, the screen and, when a spin root exists,
 * the spin wheels. GetCurrentFreeSpinIndex reads the parsed sequence and, in sequential mode,
 * moves a shared counter forward on each call.
 */
using UnityEngine;
using System;
using SecureData ;

public class HangoutState : UIStateBase
{ 
	//Contains information of what each slots will do
	[SerializeField]
	GachaSlot[] m_slotInfo;
	public GachaSlot[] Slots
	{
		get{ return m_slotInfo;}
	}
	
	//To hold gacha.txt reference
	[SerializeField]
	GachaReader a_gachaReader;
	
	/// <summary>
	/// Read from the first field of the fourth file line (counter 3). It also sizes m_slotInfo, so
	/// it must be at least the number of slot lines that follow.
	/// </summary>
	[SerializeField]
	int m_totalSlots ;
	
	/// <summary>
	/// First field of the first file line; the TotalFilledSlotsFreeMeter setter uses it as the
	/// wrap-around size.
	/// </summary>
	[SerializeField]
	int m_totalFreeMeterSlots;
	
	/// <summary>
	/// Filled from every field of the third file line, in order, so "1~0~2" gives {1, 0, 2}.
	/// </summary>
	[SerializeField]
	int[] m_freeSpinTypeSequence;

	/// <summary>
	/// True when the first field of the second file line is any non-zero number.
	/// </summary>
	[SerializeField]
	bool m_isRandomFreeSpinType;

	//Total slots in the free spin free spin meter
	[SerializeField]
	int m_totalFreeMeterSlotsFilled;

	//counter for free spins
	[SerializeField]
	int m_freeSpinsTaken;

	//Texture list for the three spin wheel
	System.Collections.Generic.List<Texture> m_goldTextureList;

	System.Collections.Generic.List<Texture> m_silverTextureList;

	System.Collections.Generic.List<Texture> m_bronzeTextureList;

	//contructor
	public HangoutState(uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData)
	:base(a_stateNumber,a_stateName,a_sharedStateData)
	{
		// Whatever the file holds overwrites the serialized values above.
		ReadParseSetBasicGachaInformation();
	}

	//destructor
	~HangoutState()
	{
		m_goldTextureList = null;
		m_silverTextureList = null;
		m_bronzeTextureList = null;
	}
	
	public int TotalSlots
	{
		get{return m_totalSlots;}
	}
	
	public int TotalFreeMeterSlots
	{
		get{return m_totalFreeMeterSlots;}	
	}

	public bool RandomSpinType
	{
		get{ return m_isRandomFreeSpinType;}
	}

	public int TotalFilledSlotsFreeMeter
	{
		get{return m_totalFreeMeterSlotsFilled;}
		set{
			// Wraps the count into 0..size-1, so size 5 and value 7 store 2; a meter size of 0
			// throws DivideByZeroException.
			m_totalFreeMeterSlotsFilled = value%m_totalFreeMeterSlots;
		}

	}

	/// <summary>
	/// Line positions in the gacha file. ParseData compares its running line counter with these,
	/// and every counter value from 4 upward is treated as a slot line.
	/// </summary>
	private enum eGachaParseFile
	{
		SlotsInFreeSpin		=0,
		FreeSpinRandomNess	=1,
		FreeSpinSequence	=2,
		TotalSlots			=3,
		SlotInfo			=4
	}

	/// <summary>
	/// Field positions inside one slot line, so "1~50~0~2" means type 1, cost 50, currency 0 and 2
	/// meter slots filled per spin.
	/// </summary>
	private enum eSlotInfo
	{
		SlotType = 0,
		Cost,
		CurrencyType,
		FreeSpinSlotFilledOnSpin
	}

	#region UIStateBase Implementation
	/// <summary>
	/// The texture lists must exist before PopulateSpins receives them, and the controller is
	/// deactivated last, after its meter and screen are built.
	/// </summary>
	public override void Init()
	{
		//Create a texture list for the gold, silver and bronze spin wheel
		CreateTextureList();
		((HangoutController)m_stateController).CreateFreeSpinMeter();

		((HangoutController)m_stateController).CreateMyScreen();

		// Wheels are filled only when the controller has a spin root; the lists are built either
		// way.
		if(((HangoutController)m_stateController).SpinRoot !=null)
			((HangoutController)m_stateController).PopulateSpins(new System.Collections.Generic.List<Texture>[]{m_goldTextureList, m_silverTextureList, m_bronzeTextureList});

		m_stateController.SetActive(false);
	}

	#endregion

	private void ReadParseSetBasicGachaInformation()
	{
		// Uses a fixed folder and file name for the gacha data, and ParseData reads FileData from
		// this reader straight away.
		a_gachaReader = new GachaReader("Gacha/","Gacha",eFileExtension.txt,SecureData.eParserType.GAME_VAR_DATA);
		ParseData();
	}

	/// <summary>
	/// Random mode picks any entry with equal chance, since Range excludes the upper bound, and
	/// leaves the counter alone. Sequential mode returns entries in file order and wraps, so
	/// {2,0,1} yields 2, 0, 1, 2, and so on.
	/// </summary>
	public int GetCurrentFreeSpinIndex()
	{
		if(m_isRandomFreeSpinType)
		{
			int a_index = UnityEngine.Random.Range(0 ,m_freeSpinTypeSequence.Length);
			return m_freeSpinTypeSequence[a_index];
		}
		else
		{
			int type = m_freeSpinTypeSequence[m_freeSpinsTaken];
			// Pre-increment then modulo keeps the counter in 0..Length-1 for the next call.
			m_freeSpinsTaken =(++m_freeSpinsTaken)%m_freeSpinTypeSequence.Length;
			return type;
		}
	}
	
	/// <summary>
	/// The line counter advances on every line, including lines without a tilde, so each section
	/// must sit on its fixed line. Only lines with at least one '~' are read, so a single-value
	/// line needs a trailing tilde, such as "5~".
	/// </summary>
	private void ParseData()
	{

		int a_parseCounter = 0;
		int a_slotInfoIterator = 0;

		// Trimming the whole text drops leading and trailing blank lines before the split on '\n'.
		string a_data = a_gachaReader.FileData.Trim();

		string[] a_splitData = a_data.Split('\n');

		string[] a_lineData = null;

		foreach(string a_line in a_splitData)
		{
			a_lineData = null;
			
			a_line.Trim();
			
			a_lineData = a_line.Split('~');
			
			if(a_lineData.Length >1)
			{
				// The array is allocated at counter 3, and slot lines start at counter 4, so in a
				// file laid out in this order the array exists before the first slot is stored.
				if(a_parseCounter== (int)eGachaParseFile.TotalSlots)
				{
					m_totalSlots = Convert.ToInt16(a_lineData[0]);
					m_slotInfo = new GachaSlot[m_totalSlots];
				}
				else if(a_parseCounter == (int)eGachaParseFile.SlotsInFreeSpin)
				{
					m_totalFreeMeterSlots = Convert.ToInt16(a_lineData[0]);
				}
				else if(a_parseCounter == (int)eGachaParseFile.FreeSpinSequence)
				{
					m_freeSpinTypeSequence = new int[a_lineData.Length];
					
					int a_setterIndex = 0;
					
					for(int a_iterator = 0; a_iterator < m_freeSpinTypeSequence.Length;a_iterator++)
					{
						m_freeSpinTypeSequence[a_setterIndex++] = Convert.ToInt16(a_lineData[a_iterator]);
					}
				}
				else if(a_parseCounter ==(int)eGachaParseFile.FreeSpinRandomNess )
				{
					int a_fileValue =Convert.ToInt16(a_lineData[0]);
					m_isRandomFreeSpinType = (a_fileValue == 0)? false: true;
				}
				else
				{			
					// Reached for every counter value not named above. a_slotInfoIterator counts
					// only slot lines, so slots fill the array from index 0 in file order.
					m_slotInfo[a_slotInfoIterator] = new GachaSlot();
					m_slotInfo[a_slotInfoIterator].SlotType =(eSpinningWheel) Convert.ToInt16(a_lineData[(int)eSlotInfo.SlotType]);
					m_slotInfo[a_slotInfoIterator].Cost = Convert.ToInt16(a_lineData[(int)eSlotInfo.Cost]);
					m_slotInfo[a_slotInfoIterator].CurrencyType =(eCurrencyType) Convert.ToInt16(a_lineData[(int)eSlotInfo.CurrencyType]);
					m_slotInfo[a_slotInfoIterator].FreeSpinSlotFilledOnSpin = Convert.ToInt16(a_lineData[(int)eSlotInfo.FreeSpinSlotFilledOnSpin]);
					a_slotInfoIterator++;
				}
			}
			a_parseCounter++;
		}
	}

	/// <summary>
	/// Loads one resource and adds that same texture 6 times to gold, 9 times to silver and 10
	/// times to bronze; the list lengths set how many items each wheel receives.
	/// </summary>
	public void CreateTextureList()
	{
		Texture texture = AssetBundles.LoadResource("Temp/Icon") as Texture;

		m_goldTextureList = new System.Collections.Generic.List<Texture>(); 
		m_goldTextureList.Add(texture);
		m_goldTextureList.Add(texture);
		m_goldTextureList.Add(texture  );
		m_goldTextureList.Add(texture   );
		m_goldTextureList.Add(texture   );
		m_goldTextureList.Add(texture   );
		
		m_silverTextureList = new System.Collections.Generic.List<Texture>(); 
		m_silverTextureList.Add(texture);
		m_silverTextureList.Add( texture );
		m_silverTextureList.Add(  texture  );
		m_silverTextureList.Add(  texture  );
		m_silverTextureList.Add(  texture   );
		m_silverTextureList.Add( texture   );
		m_silverTextureList.Add(  texture   );
		m_silverTextureList.Add(  texture   );
		m_silverTextureList.Add(  texture   );
		
		m_bronzeTextureList = new System.Collections.Generic.List<Texture>(); 
		m_bronzeTextureList.Add( texture  );
		m_bronzeTextureList.Add( texture   );
		m_bronzeTextureList.Add( texture );
		m_bronzeTextureList.Add( texture   );
		m_bronzeTextureList.Add( texture  );
		m_bronzeTextureList.Add(   texture  );
		m_bronzeTextureList.Add(  texture   );
		m_bronzeTextureList.Add(  texture   );
		m_bronzeTextureList.Add( texture   );
		m_bronzeTextureList.Add( texture   );

	}
}
