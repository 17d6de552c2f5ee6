/*
 * Calls NumbersGenerator's static methods directly, with Levels.game set by hand, to check what
 * each mode may ask. This covers operand ranges, exact division, three distinct wrong answers and
 * no recently asked pair coming back. It also reads the save through GameSaver: the seeded tables
 * and defaults on first start, an unreadable file moved aside, and a change written and read back.
 * Each test builds a Session first only so the statics are reset and a fresh save folder exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The number rules every mode draws its questions from, and the saved game data.</summary>
public class RulesTests
{
    [Fact]
    public void EachModeDrawsItsOperandsFromItsOwnRange()
    {
        new Session();
        // Each entry maps a game to the upper bound of its add/subtract operands and of its
        // multiply operands. For example, game 9 draws sums up to 12 and products up to 10, and
        // all lower bounds are 1.
        var ranges = new Dictionary<int, (int add, int mult)> { [1] = (10, 10), [2] = (20, 20), [3] = (50, 50), [4] = (10, 10), [5] = (20, 20), [6] = (50, 50), [9] = (12, 10), [21] = (12, 10) };
        foreach (var (game, (add, mult)) in ranges)
        {
            Levels.game = game;
            var addOperands = new List<int>();
            var multOperands = new List<int>();
            // 400 draws of each operation make both ends of every range show up, so min and max
            // must equal the bounds exactly.
            for (int i = 0; i < 400; i++)
            {
                NumbersGenerator.Sum();
                addOperands.AddRange(new[] { NumbersGenerator.FirstNumber, NumbersGenerator.SecondNumber });
                NumbersGenerator.Subtraction();
                addOperands.AddRange(new[] { NumbersGenerator.FirstNumber, NumbersGenerator.SecondNumber });
                NumbersGenerator.Multiplication();
                multOperands.AddRange(new[] { NumbersGenerator.FirstNumber, NumbersGenerator.SecondNumber });
            }
            Assert.Equal((1, add), (addOperands.Min(), addOperands.Max()));
            Assert.Equal((1, mult), (multOperands.Min(), multOperands.Max()));
        }
    }

    [Fact]
    public void DivisionIsAlwaysExact()
    {
        new Session();
        foreach (int game in new[] { 6, 12 })
        {
            Levels.game = game;
            for (int i = 0; i < 300; i++)
            {
                NumbersGenerator.Division();
                // Division builds the dividend from the result, so the first number is always the
                // result times the divisor. The result lies in 1..50 for game 6 and 1..10 for game
                // 12.
                Assert.Equal(NumbersGenerator.FirstNumber, NumbersGenerator.Result * NumbersGenerator.SecondNumber);
                Assert.InRange(NumbersGenerator.Result, 1, game == 6 ? 50 : 10);
            }
        }
    }

    [Fact]
    public void WrongAnswersAreThreeDistinctValuesNoneEqualToTheResult()
    {
        new Session();
        // Results from -5 to 199 include zero and negatives, where wrong answers near the result
        // would fall below zero.
        for (int result = -5; result < 200; result++)
        {
            NumbersGenerator.Result = result;
            NumbersGenerator.RandomiseAnswers();
            var wrong = NumbersGenerator.wrongAnswersArray;
            Assert.Equal(3, wrong.Distinct().Count());
            Assert.DoesNotContain(result, wrong);
        }
    }

    [Fact]
    public void NoRecentPairIsAskedAgainWhileAnotherCanBeDrawn()
    {
        new Session();
        Levels.game = 1;
        var pairs = new List<(int, int)>();
        for (int i = 0; i < 300; i++)
        {
            NumbersGenerator.Sum();
            var pair = (NumbersGenerator.FirstNumber, NumbersGenerator.SecondNumber);
            // Compares each pair with the previous five. While fewer than five pairs exist, Skip
            // gets a negative count and skips nothing, so all earlier pairs are checked.
            Assert.DoesNotContain(pair, pairs.Skip(pairs.Count - 5));
            pairs.Add(pair);
        }
        // At training level 1 only four pairs exist, fewer than the five remembered: a repeat is
        // accepted and the draw still ends.
        Levels.trainingFree = true;
        // At training level 1 the operands stay within 1 and 2.
        Levels.trainingLevel = 1;
        for (int i = 0; i < 20; i++)
        {
            NumbersGenerator.Sum();
            Assert.InRange(NumbersGenerator.FirstNumber, 1, 2);
        }
    }

    [Fact]
    public void FirstStartSeedsTheTablesAndDefaultsAndWritesTheFile()
    {
        var session = new Session();
        // The first start writes the save under Home/game-saves.
        Assert.True(File.Exists(session.SaveFile));
        var saver = new GameObject("read back").AddComponent<GameSaver>();
        // The seeds, checked row by row: game 1 starts at 20 and 200, game 7 runs from 80 down to
        // 690 in row 99, and game 8 starts at 4.
        Assert.Equal((20f, "Albert Einstein"), (saver.highScores[0, 0], saver.playerName[0, 0]));
        Assert.Equal(80f, saver.highScores[0, 6]);
        Assert.Equal((200f, 690f), (saver.highScores[1, 0], saver.highScores[99, 6]));
        Assert.Equal((4f, "Walking Dead"), (saver.highScores[0, 7], saver.playerName[99, 22]));
        // The defaults are the name "Player", sound and music both on, and 1000 coins.
        Assert.Equal(("Player", false, false, 1000), (saver.defaultName, saver.soundMute, saver.musicMute, saver.numberOfCoins));
    }

    [Fact]
    public void AnUnreadableSaveIsKeptAsideWhenTheDefaultsReplaceIt()
    {
        string home = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(home, "game-saves"));
        // Writes a file that cannot be read as a save before the first start.
        File.WriteAllText(Path.Combine(home, "game-saves", "GameData.dat"), "not a save");
        var session = new Session(home);
        // The unreadable file is kept beside the save as .bak, and the seeded tables take its
        // place.
        Assert.Equal("not a save", File.ReadAllText(session.SaveFile + ".bak"));
        Assert.Equal(20f, Object.FindObjectOfType<GameSaver>().highScores[0, 0]);
    }

    [Fact]
    public void AChangeSavedIsReadBackByANewGameSaver()
    {
        new Session();
        var saver = Object.FindObjectOfType<GameSaver>();
        saver.soundMute = true;
        saver.defaultName = "Ana";
        saver.highScores[5, 3] = 12.5f;
        saver.playerName[5, 3] = "Ana";
        // The change is written explicitly, and then a new GameSaver must load it from the file.
        saver.SaveGameData();
        var again = new GameObject("read back").AddComponent<GameSaver>();
        Assert.Equal((true, false, "Ana"), (again.soundMute, again.musicMute, again.defaultName));
        Assert.Equal((12.5f, "Ana"), (again.highScores[5, 3], again.playerName[5, 3]));
    }
}
