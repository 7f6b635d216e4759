/*
 * A component whose only members are two static flags shared class-wide.
 */
using UnityEngine;

public class FireMove : MonoBehaviour {
	public static bool zippoDragStatic;
	public static bool lockZippoStatic;
}
