/*
 * Makes a light pulse at random times: after a random wait it raises intensity to the maximum,
 * lowers it to the minimum, then starts the cycle over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pulse : MonoBehaviour
{
    [SerializeField]
    private float minWaitTime = 1;
    [SerializeField]
    private float maxWaitTime = 10;
    [SerializeField]
    private float minIntensity = 1;
    [SerializeField]
    private float maxIntensity = 3;
    [SerializeField]
    private float pulseInSpeed = 1;
    [SerializeField]
    private float pulseOutSpeed = .5f;

    [SerializeField]
    private Light light;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LightPulse());
    }

    IEnumerator LightPulse()
    {
        yield return new WaitForSeconds(Random.Range(minWaitTime, maxWaitTime));
        // Speeds are intensity units per second: from 1 to 3 at pulseInSpeed 1 takes about two
        // seconds, and back down at 0.5 about four.
        while (light.intensity < maxIntensity)
        {
            light.intensity += pulseInSpeed * Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        while (light.intensity > minIntensity)
        {
            light.intensity -= pulseOutSpeed * Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        // A fresh coroutine runs the next cycle, while this one ends here.
        StartCoroutine(LightPulse());
    }


    void Update()
    {

    }
}
