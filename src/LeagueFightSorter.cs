/*
 * Orders fights left to right by local x, so a sorts first when its x is smaller; equal positions
 * return 1, never 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LeagueFightSorter : IComparer<FightInfo>
{
	public int Compare(FightInfo a_object, FightInfo b_object)
	{
		GameObject x = b_object.gameObject;
		GameObject y = a_object.gameObject;
		
		if(y.transform.localPosition.x < x.transform.localPosition.x) 
		{
			return -1;
		}
		else
		{
			return 1;
		}
	}
}
