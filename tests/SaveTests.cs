/*
 * Checks the save file in the persistent data folder: an aim after landing writes jumps, position
 * and angle that the next Game load restores, NewGame in the menu removes the file, and a file
 * holding a type from outside the game is refused.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests : SceneTest
{
    [Fact]
    public void EachAimSavesTheGameAndANewGameSceneResumesUnlessNewGameDeletedIt()
    {
        Launch();
        Find("player").transform.eulerAngles = new Vector3(0, 0, 30);
        Land(2, 3);
        Host.Frame();
        Host.Load("Game");
        Host.Frame();
        Transform player = Find("player").transform;
        Assert.Equal(1, Get<GameStatus>("status").jumps);
        Assert.Equal((2f, 3f, 30f), (player.position.x, player.position.y, player.eulerAngles.z));

        Host.Load("Game Select");
        Find("menu").SendMessage("NewGame");
        Host.Load("Game");
        Host.Frame();
        Assert.Equal(0, Get<GameStatus>("status").jumps);
        Assert.Equal(0, Find("player").transform.position.x);
    }

    [Fact]
    public void ASaveHoldingATypeFromOutsideTheGameIsRefused()
    {
        using (FileStream file = File.Create(Application.persistentDataPath + "/GameData.txt"))
        {
            // ArrayList comes from the base library rather than the game, so the first frame after
            // loading throws SerializationException instead of restoring anything.
            new BinaryFormatter().Serialize(file, new ArrayList());
        }
        Host.Load("Game");
        Assert.Throws<SerializationException>(() => Host.Frame());
        // The refused load has let go of the file.
        new FileStream(Application.persistentDataPath + "/GameData.txt", FileMode.Open, FileAccess.Read, FileShare.None).Close();
    }
}
