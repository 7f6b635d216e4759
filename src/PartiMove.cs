/*
 * Turns the attached particle emitter on only in frames where the object's position differs from
 * the one stored in the previous frame, so particles trail movement.
 */
using UnityEngine;

public class PartiMove : MonoBehaviour {
	private float x;
	private float y;
	private float z;
	void Start () {
		x = transform.position.x;
		y = transform.position.y;
		z = transform.position.z;
	}
	void Update () {
		if(Mathf.Abs(x - transform.position.x) + Mathf.Abs(y - transform.position.y) + Mathf.Abs(z - transform.position.z) != 0){
			x = transform.position.x;
			y = transform.position.y;
			z = transform.position.z;
			particleEmitter.emit = true;
		}
		else{
			particleEmitter.emit = false;
		}
	}
}
