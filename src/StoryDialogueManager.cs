/*
 * Types story sentences one letter at a time, pausing after each sentence before moving to the
 * next. After the last sentence, or when Fire1 is pressed, it fades the text to black over two
 * seconds and loads the selection scene.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoryDialogueManager : MonoBehaviour
{
    public TextMeshProUGUI DisplayText;
    public string[] sentences;
    /// <summary>
    /// Starts at 0, and Start types at once, so sentences needs at least one entry.
    /// </summary>
    private int index;

    [SerializeField]
    private float typeSpeed = .02f;
    [SerializeField]
    private float waitTime = 1;


    public GameObject TextCanvas;

    // Start is called before the first frame update
    void Start()
    {
        TextCanvas.SetActive(false);
        StartDialogue();
    }
    
    public void StartDialogue()
        {
            StartCoroutine(Type());
        }
    


    // Update is called once per frame
    void Update()
    {
        Skip();
    }


        private void Skip()
    {
        // Each press starts another ending coroutine; typing goes on alongside it.
        if (Input.GetButtonDown("Fire1"))
            {
                StartCoroutine(EndStoryDialogue());
            }
        }

        private IEnumerator StartNextSentence()
        {
            yield return new WaitForSeconds(waitTime);
            NextSentence();
        }

    IEnumerator Type()
    {
        TextCanvas.SetActive(true);
            // typeSpeed is seconds per letter: 50 letters at 0.02 take about one second.
            foreach (char letter in sentences[index].ToCharArray())
            {
                DisplayText.text += letter;
                yield return new WaitForSeconds(typeSpeed);
            }
            yield return new WaitForSeconds(waitTime);
            NextSentence();
        }

    public void NextSentence()
        {
            // Advances only while a sentence remains; text is cleared so the next one types from
            // empty.
            if (index < sentences.Length - 1)
            {
                index++;
                DisplayText.text = "";
                StartCoroutine(Type());
            }
            else
            {
                StartCoroutine(EndStoryDialogue());
            }

        }

    IEnumerator EndStoryDialogue()
    {
        // Fades over two seconds, matching the wait before the scene change.
        DisplayText.CrossFadeColor(Color.black, 2, false, false);
        yield return new WaitForSeconds(2);

        FindObjectOfType<SceneLoader>().LoadSelect();
        TextCanvas.SetActive(false);
    }
}
