/*
 * Each frame eases the light's intensity toward a new random value between 0.1 and 1.5, giving a
 * flicker.
 */
using UnityEngine;

public class lightIntensityMix : MonoBehaviour
{
    private float minIntensity;
    private float maxIntensity;
    private float update;
    void Start()
    {
        minIntensity = .1f;
        maxIntensity = 1.5f;
    }
    void Update()
    {
        light.intensity = Mathf.Lerp(light.intensity, Random.Range(minIntensity, maxIntensity), Time.deltaTime * 10);
    }
}
