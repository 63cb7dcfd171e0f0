using System.Collections.Generic;

/// <summary>
/// Data the states of one state machine share: its states, so a state can reach its siblings.
/// </summary>
public class CZF_SharedStateData
{
	/// <summary>
	/// The states of the machine, by state number. Filled by the machine's InitSharedStateData.
	/// </summary>
	public Dictionary<uint, CZF_StateBase> States { get; set; }
}
