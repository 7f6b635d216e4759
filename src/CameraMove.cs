using UnityEngine;

/// <summary>
/// The level camera's script: records the start view that the pause window returns to, and marks
/// the level ready for pause, reload and hints.
/// </summary>
public class CameraMove : MonoBehaviour {
	public static bool RocketOn;
	public static float StartFieldOfView;
	public static Vector3 StartCamPos;
	public static Vector3 CurCamPos;

	void Start () {
		StartFieldOfView = camera.orthographicSize;
		StartCamPos = transform.position;
		CurCamPos = transform.position;
		RocketOn = true;
	}
}
