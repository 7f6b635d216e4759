/*
 * Fades the renderer's material alpha by 0.15 per frame from its starting value, then destroys the
 * object; OnChangeOpac restarts the fade from 0.2.
 */
using UnityEngine;
 
public class TestLoad : MonoBehaviour {
	public bool loadOn;
	public float opac;

	void Start () {
        opac = renderer.material.color.a;
    }

	void Update () {
        if(opac>0.0f){
			Color color                   = renderer.material.color;
			renderer.material.color       = new Color(color.r, color.g, color.b, opac);
			opac-=0.15f;
		}
		else{
			Destroy(gameObject);
		}
    }

	void OnChangeOpac() {
		opac=0.2f;
    }
}
