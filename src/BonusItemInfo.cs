using System;
using UnityEngine;

[Serializable]
public class BonusItemInfo
{
	// The GameObject to fade in/out for this number
	public GameObject @object;
	
	[HideInInspector]
	public float valueOpacity;

}
