/*
 * Spins this object about z forever at rotateSpeed degrees per second, after waiting waitTime
 * seconds once at start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rotator : MonoBehaviour
{
    [SerializeField]
    private float rotateDegrees, waitTime, rotateSpeed;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        Debug.Log("Go agane!");
        Vector3 endRot = new Vector3(0, 0, transform.eulerAngles.z + rotateDegrees);
        Debug.Log("Rotation targert = " + endRot);
        yield return new WaitForSeconds(waitTime);
        while (true)
        {
            // Scaling by frame time keeps the turn rate per second: a rotateSpeed of 90 gives a
            // quarter turn each second.
            transform.Rotate(new Vector3(0, 0, rotateSpeed * Time.deltaTime));
            
            yield return new WaitForEndOfFrame();
        }
    }
}
