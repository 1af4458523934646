using UnityEngine;

/// <summary>
/// Counts the jumps and falls and keeps the player's place as each aim begins, saving all of it.
/// When the scene starts it resumes from the save, or starts at zero where the scene placed the
/// player when there is none.
/// </summary>
public class GameStatus : MonoBehaviour
{
    [SerializeField]
    private Launcher launcher;

    public int jumps;
    public int falls;
    public float[] playerPos = new float[3];
    public float playerRot;

    // Start is called before the first frame update
    void Start()
    {
        GameData gameData = SaveSystem.LoadData(this);
        if (gameData != null)
        {
            jumps = gameData.jumps;
            falls = gameData.falls;
            launcher.SetPlayerPos(gameData.playerPos, gameData.playerRot);
            Debug.Log("Resumed at " + jumps + " jumps and " + falls + " falls");
        }
    }

    public void AddJump()
    {
        jumps++;
    }

    public void AddFall()
    {
        falls++;
    }

    public void SetPlayerPos(Transform player)
    {
        playerPos = new float[] { player.position.x, player.position.y, player.position.z };
        playerRot = player.eulerAngles.z;
        SaveSystem.SaveData(this);
    }
}
