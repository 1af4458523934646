/*
 * Covers the Carrier story scene, which types sentences letter by letter and then loads Game
 * Select, and the menu's NewGame, Quit and LoadGame messages.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class StoryAndMenuTests : SceneTest
{
    [Fact]
    public void TheStoryTypesEachSentenceThenLoadsTheMenu()
    {
        Host.Load("Carrier");
        TextMeshProUGUI text = Get<TextMeshProUGUI>("text");
        Host.Frame();
        Assert.Equal("T", text.text);
        // The first frame shows one letter; after .6 seconds the first sentence is complete, and
        // after a pause the next one begins.
        Wait(.6f);
        Assert.Equal("The hold is dark.", text.text);
        Wait(1);
        Assert.StartsWith("C", text.text);
        Wait(1.2f);
        Assert.Equal("Climb.", text.text);
        Assert.Equal("Carrier", Host.scene);
        Wait(2.1f);
        Assert.Equal("Game Select", Host.scene);
    }

    [Fact]
    public void Fire1SkipsToTheEndOfTheStory()
    {
        Host.Load("Carrier");
        Host.Frame();
        // Fire1 skips the remaining typing, so two seconds reach Game Select instead of nearly
        // five.
        Press("Fire1");
        Wait(2);
        Assert.Equal("Game Select", Host.scene);
    }

    [Fact]
    public void TheMenuDeletesTheSaveQuitsAndLoadsTheGame()
    {
        Launch();
        Assert.True(SaveSystem.fileExists());
        Host.Load("Game Select");
        GameObject menu = Find("menu");
        menu.SendMessage("NewGame");
        Assert.False(SaveSystem.fileExists());
        menu.SendMessage("Quit");
        Assert.True(Host.quit);
        menu.SendMessage("LoadGame");
        Host.Frame();
        Assert.Equal("Game", Host.scene);
    }
}
