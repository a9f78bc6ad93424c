/*
 * Checks the main menu component. It seeds two saved high scores and builds a camera holding the
 * menu, two text meshes, one 8-by-2 button per game and a quit button below them. One frame then
 * has to fill both score texts, each button press has to load its matching scene, and only the
 * quit button may request quitting.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
    [Fact]
    public void ShowsHighscoresAndLoadsTheButtonsScene()
    {
        PlayerPrefs.SetInt("highScore", 12);
        PlayerPrefs.SetInt("highScoreBreakout", 340);
        Menu menu = MainCamera().AddComponent<Menu>();
        menu.highscore = Make("Highscore").AddComponent<TextMesh>();
        menu.highscoreBO = Make("BO").AddComponent<TextMesh>();
        string[,] buttons = { { "PlayGameButton", "Pong2D" }, { "1PlayGameButton", "Pong1P" },
            { "PlayBreakoutButton", "BreakoutL1" }, { "PlayAirHockeyButton", "AirHockey" },
            { "PlaySpaceInvadersButton", "SpaceInvaders" }, { "PlayTest", "PnCTest" }, { "PlayTIM", "TIM" } };
        // Buttons sit 3 units apart on y, so entry i lies at (0, 3i), the point the later Hold for
        // that entry aims at.
        for (int i = 0; i < buttons.GetLength(0); i++)
            Make(buttons[i, 0], 0, 3 * i, size: new Vector3(8, 2, 1));
        Make("QuitGameButton", 0, -3, size: new Vector3(8, 2, 1));
        Engine.Step(Frame);
        Assert.Equal("Highscore: 12", menu.highscore.text);
        Assert.Equal("BreakOut Highscore: 340", menu.highscoreBO.text);

        // The point (20, 0) misses every button, so no scene may load yet.
        Hold(20, 0);
        Assert.Null(Application.loadedLevelName);
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            Hold(1, 3 * i);
            Assert.Equal(buttons[i, 1], Application.loadedLevelName);
        }
        Assert.False(Application.quitRequested);
        Hold(0, -3);
        Assert.True(Application.quitRequested);
    }
}
