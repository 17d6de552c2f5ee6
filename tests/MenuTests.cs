/*
 * Presses the main menu's commands through a Session and checks the lines the player prints for
 * music, sound, sign-in, leaderboards, store links and the best-of setting. It also checks the
 * round trip from every scene back to the menu. Restarts reuse the first session's Home, so
 * settings have to survive through the save. The last test checks that leaving and re-entering
 * scenes never creates a second music player or sign-in object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main menu's jobs, typed into the player as a person would.</summary>
public class MenuTests
{
    [Fact]
    public void MusicOffHoldsWhenTheMenuIsLoadedAgainAndAfterARestart()
    {
        var session = new Session();
        Assert.Contains("music: MusicPlayer plays", session.Lines);
        // Turning music off prints exactly these two lines: the player stops and the button swaps
        // to its off sprite.
        Assert.Equal(new[] { "music: MusicPlayer stops", "musicOffOn: sprite musicOffSpriteNormal" }, session.Do("ToogleMusic"));
        // Reloading the menu has to show the off sprite without starting or stopping the music
        // again.
        var again = session.Do("load Main Menu");
        Assert.Contains("musicOffOn: sprite musicOffSpriteNormal", again);
        Assert.DoesNotContain(again, l => l.StartsWith("music:"));
        // A restart on the same save starts silent, and one toggle starts the music again.
        var restarted = new Session(session.Home);
        Assert.Contains("musicOffOn: sprite musicOffSpriteNormal", restarted.Lines);
        Assert.DoesNotContain("music: MusicPlayer plays", restarted.Lines);
        Assert.Contains("music: MusicPlayer plays", restarted.Do("ToogleMusic"));
    }

    [Fact]
    public void SoundOffMutesEffectsInEverySceneAndHoldsAfterARestart()
    {
        var session = new Session();
        Assert.Contains("soundOffOn: sprite soundOffSpriteNormal", session.Do("ToogleSound"));
        // Answers are pressed in the arithmetic scene so that any answer sound would be printed if
        // sound were still on.
        session.Do("load Standard Aritmetic Menu 1", "checkResult 0", "checkResult 1");
        var restarted = new Session(session.Home);
        Assert.Contains("soundOffOn: sprite soundOffSpriteNormal", restarted.Lines);
        // Free Training uses its own CheckResult command. The assertion that follows covers both
        // runs, before and after the restart.
        restarted.Do("load Free Training", "CheckResult 0", "CheckResult 1");
        Assert.DoesNotContain(session.Lines.Concat(restarted.Lines), l => l.StartsWith("sound:"));
        restarted.Do("BackToMainMenu", "ToogleSound");
        // With sound back on, loading Free Training plays its start sound again.
        Assert.Contains("sound: trainingStartScene", restarted.Do("load Free Training"));
    }

    [Fact]
    public void SignInAtStartAndTheTwoGooglePlayButtonsShowWhatItHolds()
    {
        var session = new Session();
        Assert.Contains("sign-in: signed in", session.Lines);
        // The score is reported straight through the Social API, so the leaderboard listing must
        // include it.
        Social.ReportScore(1234, "LEADERBOARD_ID_MATH_TEST", success => { });
        // The first printed line is skipped, and the remaining lines must list the one board and
        // its score.
        Assert.Equal(new[] { "leaderboards: 1 board(s)", "  LEADERBOARD_ID_MATH_TEST: 1234" }, session.Do("ShowLeaderboardMC").Skip(1));
        Assert.Equal(new[] { "achievements: 0" }, session.Do("ShowAchievementsMC"));
    }

    [Fact]
    public void TheStoreButtonsOpenTheirAddresses()
    {
        var session = new Session();
        // Each store button prints exactly one open line carrying its own address.
        Assert.Equal(new[] { "open: https://play.google.com/store/apps/details?id=com.solsario.DesafioMatematico" }, session.Do("CallMathChallengeAdress"));
        Assert.Equal(new[] { "open: https://play.google.com/store/apps/details?id=com.solsario.cubefitter" }, session.Do("CallTetris"));
    }

    [Fact]
    public void ChooseBestOfSetsTheTargetTheDuelsRead()
    {
        var session = new Session();
        session.Do("ChooseBestOf 3");
        // The best-of choice is kept in Levels.numberRightAnswers, the target the duels read.
        Assert.Equal(3, Levels.numberRightAnswers);
    }

    [Fact]
    public void EverySceneLoadsByNameAndGoesBackToTheMenuKeepingOneMusicPlayerAndSignIn()
    {
        var session = new Session();
        // Each entry is a scene, the game number passed when it is loaded, and the command that
        // leaves it. Duel Two Guns leaves through its own controller's command.
        foreach (var (scene, game, back) in new[] { ("Standard Aritmetic Menu", " 1", "BackToMainMenu"), ("Magical Squares Ground", " 7", "BackToMainMenu"),
            ("Duel One Guns", "", "BackToMainMenu"), ("Duel Two Guns", " 24", "DuelTwoGunsButtonController.BackToMainMenu"), ("Free Training", "", "BackToMainMenu"),
            ("Tables Training", "", "BackToMainMenu"), ("High Scores", " 1", "BackToMainMenu") })
        {
            Assert.Contains("scene: " + scene, session.Do("load " + scene + game));
            Assert.Contains("scene: Main Menu", session.Do(back));
            // After every round trip exactly one music player and one sign-in object may exist, so
            // returning to the menu never adds a copy.
            Assert.Single(Engine.Objects.SelectMany(o => o.Components).OfType<MusicPlayer>());
            Assert.Single(Engine.Objects.SelectMany(o => o.Components).OfType<GooglePlayServicesForMathChallenge>());
        }
        // Sign-in and music start only once across all the scene changes.
        Assert.Single(session.Lines, "sign-in: signed in");
        Assert.Single(session.Lines, "music: MusicPlayer plays");
        Assert.DoesNotContain(session.Lines, l => l.StartsWith("error"));
    }
}
