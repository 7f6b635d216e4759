/*
 * A component whose only member is one static flag shared class-wide.
 */
using UnityEngine;

public class GameMusicPlay : MonoBehaviour {
	public static bool NewLevelLoad;
}
