	using System;
	using UnityEngine;

	[Serializable]
public class ButtonInfo
{
		// The types of functions that our buttons can call
		[Serializable]
		public enum FunctionType
		{
			Spin,
			DecreaseLines,
			IncreaseLines,
			DecreaseBet,
			IncreaseBet,
			PayTable,
			MaxBet,
			Settings,
			Lobby
		}
	
		// The sprite that acts as a button
		public GameObject sprite;
	
		// The function to call when clicked on
		public FunctionType functionType;
	}
