using System;

/// <summary>
/// What the save file holds: the counts, the player's position (x, y, z) and its z angle.
/// </summary>
[Serializable]
public class GameData
{
    public int jumps;
    public int falls;
    public float[] playerPos;
    public float playerRot;

    public GameData(GameStatus gameStatus)
    {
        jumps = gameStatus.jumps;
        falls = gameStatus.falls;
        playerPos = gameStatus.playerPos;
        playerRot = gameStatus.playerRot;
    }
}
