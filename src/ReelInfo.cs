/*
 * Pairs a reel object with its ordered slots, spin flag and target.
 */
using System;
using UnityEngine;

[Serializable]
public class ReelInfo
{
	public GameObject reel;
	public SlotInfo[] slotOrder;
	
	public bool spinning;
	
	[HideInInspector]
	public float targetPosition;
}
