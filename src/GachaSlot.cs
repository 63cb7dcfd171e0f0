/*
 * Holds the inspector-serialized settings of one gacha wheel slot: wheel type, spin cost, currency
 * charged, and how many free-spin meter cells a spin fills.
 */
using UnityEngine;

public class GachaSlot
{
	[SerializeField]
	private eSpinningWheel m_slotType;
	
	[SerializeField]
	private int m_cost;

	[SerializeField]
	private SecureData.eCurrencyType m_currencyType;

	/// <summary>
	/// HangoutController adds this many meter cells when a paid spin is made on this slot.
	/// </summary>
	[SerializeField]
	private int m_freeSpinSlotFilledOnSpin;

    public eSpinningWheel	SlotType
    {
        get { return m_slotType;}
        set { m_slotType = value;}
    }

    public int	Cost
    {
    	get { return m_cost;}
    	set { m_cost = value;}
    }

    public SecureData.eCurrencyType	CurrencyType
    {
    	get { return m_currencyType;}
    	set { m_currencyType = value;}
    }

    public int	FreeSpinSlotFilledOnSpin
    {
    	get { return m_freeSpinSlotFilledOnSpin;}
    	set { m_freeSpinSlotFilledOnSpin = value;}
    }
}
