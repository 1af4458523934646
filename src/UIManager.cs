/*
 * Toggles the menu on the Cancel button, refreshing the jump and fall counts from GameStatus each
 * time it opens.
 */
using TMPro;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    private GameStatus gameStatus;

    [SerializeField]
    private GameObject Menu;

    [SerializeField]
    private TextMeshProUGUI jumpsText;
    [SerializeField]
    private TextMeshProUGUI fallsText;

    // Start is called before the first frame update
    void Start()
    {
        // GameStatus is looked up once here, so it must exist when this starts.
        gameStatus = FindObjectOfType<GameStatus>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Cancel")) // Esc key press
        {
            Debug.Log("Escape key pressed");
            ToggleUI(Menu);
        }
    }

    private void ToggleUI(GameObject ui)
    {
        if (ui.gameObject.activeSelf)
        {
            ui.gameObject.SetActive(false);
        } else
        {
            // Counts refresh only when opening, so they show the values at that moment.
            UpdateStatsText();
            ui.gameObject.SetActive(true);
        }
    }

    private void UpdateStatsText()
    {
        jumpsText.text = gameStatus.jumps.ToString() + " Jumps";
        fallsText.text = gameStatus.falls.ToString() + " Falls";
    }
}
