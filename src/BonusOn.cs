/*
 * A component whose only member is a static float shared class-wide.
 */
using UnityEngine;

public class BonusOn : MonoBehaviour {
	public static float bonusNum;
}
