using System;
using UnityEngine;

[Serializable]
public class PayoutInfo
{
	// Amount of this icon to win
	public int amount;
	
	// Icon ID for this winning combination
	public int ID;
}
