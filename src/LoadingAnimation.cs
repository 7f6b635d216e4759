/*
 * A component whose only member is one static flag shared class-wide.
 */
using UnityEngine;

public class LoadingAnimation : MonoBehaviour {
	public static bool loadingAndroidOn;
}
