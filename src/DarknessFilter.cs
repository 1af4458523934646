using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dark full-screen image. FadeIn raises its alpha by fadeSpeed a second until the screen is dark,
/// then ends the demo.
/// </summary>
public class DarknessFilter : MonoBehaviour
{
    [SerializeField]
    private float fadeSpeed = .5f;

    public IEnumerator FadeIn()
    {
        Image filter = GetComponent<Image>();
        while (filter.color.a < 1)
        {
            Color color = filter.color;
            color.a += fadeSpeed * Time.deltaTime;
            filter.color = color;
            yield return new WaitForEndOfFrame();
        }

        Debug.Log("The demo is over");
        FindObjectOfType<SceneLoader>().TerminateDemo();
    }
}
