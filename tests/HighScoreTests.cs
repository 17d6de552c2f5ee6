/*
 * Plays games to their end, or ends them directly with a chosen score, and checks where the result
 * lands in the 100-row high-score table of each mode and what the save holds afterwards. GameOver
 * drives a mode to its score panel with a set score. Saved reads the stored tables back through a
 * fresh GameSaver. A second Session built on the first one's Home acts as a restart that finds the
 * same save. Modes up to 7 rank lower scores higher, and later modes rank higher scores higher.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The entry at game over and the High Scores table, kept in the save between runs.</summary>
public class HighScoreTests
{
    /// <summary>Ends a game of the mode with the score, as its script does: the ScorePanel shows.</summary>
    static void GameOver(Session s, int game, float score)
    {
        // Modes 1 to 6 live in the arithmetic scene and later ones in the squares scene, so game 4
        // loads "Standard Aritmetic Menu 4" and game 7 loads "Magical Squares Ground 7".
        s.Do("load " + (game <= 6 ? "Standard Aritmetic Menu " : "Magical Squares Ground ") + game);
        // The score is set before the panel is switched on, because the ranking and the position
        // text shown on the panel are expected to use this value.
        Levels.score = score;
        s.Object("ScorePanel").SetActive(true);
        s.Do("wait 0.1");
    }

    /// <summary>
    /// A new GameSaver on its own object loads what was last written, so the tests see the save
    /// file rather than the live tables in the scene.
    /// </summary>
    static GameSaver Saved() => new GameObject("read back").AddComponent<GameSaver>();

    [Fact]
    public void AGamePlayedToItsEndEntersTheTableWithTheNameTypedAndTheNextRunShowsIt()
    {
        var s = new Session();
        s.Do("load Standard Aritmetic Menu 4");
        // Only right answers are pressed, so the loop ends when the score panel appears, and no
        // wrong answer adds to the time.
        while (!s.Object("ScorePanel").activeSelf)
            s.Do("checkResult " + s.Button("UI_Text_mathQuestion", "UI_Button_mathAnswers"));
        Assert.Equal(("Results for Player", "HighScore Pos: 1º"), (s.Text("ResultsWithPlayerName"), s.Text("HighScorePosition")));
        Assert.True(s.Object("inputPlayerName").activeSelf);
        Assert.Contains("sound: IntoHighScore", s.Lines);
        // Typing a name files it under the rank just reached and also makes it the default name
        // offered next time, as checked on the next line.
        s.Do("PutNameInHighScore Ana");
        Assert.Equal(("Results for Ana", "Ana"), (s.Text("ResultsWithPlayerName"), s.Text("defaultPlayerNameForInput")));
        Assert.False(s.Object("inputPlayerName").activeSelf);
        float score = Levels.score;
        // Same Home, fresh statics: the new run must find Ana's entry in the saved table.
        var next = new Session(s.Home);
        next.Do("load High Scores 4");
        var rows = next.Text("highScoresText").Split('\n');
        Assert.Equal("1º Ana, Score: " + score.ToString("0.00"), rows[0]);
        Assert.Equal("2º Albert Einstein, Score: 20.00", rows[1]);
        // A score of 30 in mode 4 ranks after Ana's time and the seeded 20.00, so it is third, and
        // the results greet Ana because her name is now the default.
        GameOver(next, 4, 30);
        Assert.Equal(("Results for Ana", "HighScore Pos: 3º"), (next.Text("ResultsWithPlayerName"), next.Text("HighScorePosition")));
    }

    [Fact]
    public void TheHighScoresSceneShowsEachModesTitleAndHundredRowsAndGoesRound()
    {
        var s = new Session();
        s.Do("load High Scores 2");
        Assert.Equal("Add/Sub: Medium", s.Text("titleScore"));
        // The text ends in a newline, so it is trimmed before splitting to leave exactly the 100
        // rows.
        var rows = s.Text("highScoresText").TrimEnd('\n').Split('\n');
        Assert.Equal(100, rows.Length);
        Assert.Equal(("1º Albert Einstein, Score: 20.00", "100º Walking Dead, Score: 690.00"), (rows[0], rows[99]));
        s.Do("NextScorePanel");
        Assert.Equal("Add/Sub: Hard", s.Text("titleScore"));
        // Game 23 is the last mode with a table, so the next panel wraps round to game 1.
        s.Do("load High Scores 23");
        Assert.Equal("Ultimate: Hard", s.Text("titleScore"));
        Assert.StartsWith("1º Walking Dead, Score: 4.00", s.Text("highScoresText"));
        s.Do("NextScorePanel");
        Assert.Equal((1, "Add/Sub: Easy"), (Levels.game, s.Text("titleScore")));
        // A game number past the last mode shows game 1's table and sets Levels.game back to 1.
        s.Do("load High Scores 27");
        Assert.Equal((1, "Add/Sub: Easy"), (Levels.game, s.Text("titleScore")));
        // The title follows the UI culture set by the Session.
        var portuguese = new Session(culture: "pt-PT");
        portuguese.Do("load High Scores 9");
        Assert.Equal("Q.S. : Fácil", portuguese.Text("titleScore"));
    }

    [Fact]
    public void LowerIsBetterUpToModeSevenAndATieGoesBelowTheEqualScores()
    {
        var s = new Session();
        GameOver(s, 7, 90);
        Assert.Equal("HighScore Pos: 2º", s.Text("HighScorePosition"));
        // 80 ties the seeded best of 80 and goes below it, so it also lands second. The table
        // becomes 80, 80, 90, 200.
        GameOver(s, 7, 80);
        Assert.Equal("HighScore Pos: 2º", s.Text("HighScorePosition"));
        var saved = Saved();
        Assert.Equal(new[] { 80f, 80f, 90f, 200f }, Enumerable.Range(0, 4).Select(i => saved.highScores[i, 6]));
        // Two entries pushed two seeded rows out of the bottom, so row 99 now holds 680 instead of
        // the seeded 690.
        Assert.Equal(("Player", "Walking Dead", 680f), (saved.playerName[1, 6], saved.playerName[3, 6], saved.highScores[99, 6]));
        Assert.Equal("Albert Einstein", saved.playerName[0, 6]);
        // 700 is worse than the last row, so the player gets no rank, no position text and no name
        // input.
        GameOver(s, 7, 700);
        Assert.Equal(("Results", ""), (s.Text("ResultsWithPlayerName"), s.Text("HighScorePosition")));
        Assert.False(s.Object("inputPlayerName").activeSelf);
    }

    [Fact]
    public void HigherIsBetterFromModeEightAndAnEqualScoreDoesNotRank()
    {
        var s = new Session();
        GameOver(s, 8, 10);
        Assert.Equal("HighScore Pos: 1º", s.Text("HighScorePosition"));
        // 10 beats the seeded best of 4, which moves down to row 1.
        Assert.Equal((10f, 4f), (Saved().highScores[0, 7], Saved().highScores[1, 7]));
        // 4 equals the seeded score now in row 1 and gets no place, because an equal score does
        // not rank in these modes.
        GameOver(s, 8, 4);
        Assert.Equal(("Results", ""), (s.Text("ResultsWithPlayerName"), s.Text("HighScorePosition")));
        Assert.False(s.Object("inputPlayerName").activeSelf);
    }

    [Fact]
    public void AnEmptyNameBecomesPlayer()
    {
        var s = new Session();
        GameOver(s, 8, 10);
        s.Do("PutNameInHighScore Ana", "load Main Menu");
        // 12 beats Ana's 10, so the new entry takes row 0 and Ana moves to row 1.
        GameOver(s, 8, 12);
        // With no name typed, the entry is filed as "Player" and the default name becomes "Player"
        // again.
        s.Do("PutNameInHighScore");
        var saved = Saved();
        Assert.Equal(("Player", "Ana", "Player"), (saved.playerName[0, 7], saved.playerName[1, 7], saved.defaultName));
    }
}
