/*
 * Describes one slot: ID, sprite object, size and animation flags.
 */
using System;
using UnityEngine;

[Serializable]
public class SlotInfo
{	
	public int ID;
	
	public GameObject sprite;
	
	public Vector2 size;
	
	public bool canAnimate;
	public bool animating;
}
