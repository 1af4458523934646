/*
 * When a collider tagged player enters, runs DarknessFilter's FadeIn on this object.
 */
using UnityEngine;

public class TerminationStarter : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "player")
        {
            StartCoroutine(FindObjectOfType<DarknessFilter>().FadeIn());
        }
    }
}
