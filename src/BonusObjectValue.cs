/*
 * Component that carries a float value and a display flag.
 */
using UnityEngine;

[System.Serializable]
public class BonusObjectValue : MonoBehaviour {

public float Value = 0f;
 public bool displayValue= false;
}
