using System;
using UnityEngine;

[Serializable]
public class AudioInfo
{
	// Sound filename to load
	public string clipName;
	
	// Volume range of the clip to play
	[Range(0f, 100f)]
	public float audioVolume;
	
	// Reference to the audio clip
	public AudioClip audioClip;
}
