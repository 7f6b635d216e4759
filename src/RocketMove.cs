/*
 * A component holding only static fields: four flags and one int, shared class-wide.
 */
using UnityEngine;

public class RocketMove : MonoBehaviour {
	public static bool firstLaunchOn;
	public static int rocketTextureNum;
	public static bool loadResoursesOk_y;
	public static bool loadResoursesOk_o;
	public static bool loadResoursesOk_r;
}
