using System.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary>The three duels, two players on one screen.</summary>
public class DuelTests
{
    static bool Open(Session s, int quad) => s.Text("UI_Text_mathQuestion[" + quad + "]") != "???"
        && s.Object("UI_Button_mathAnswersQuad" + (quad + 1) + "[0]").GetComponent<Button>().interactable;

    /// <summary>Presses the answer on a quad of the four-quad duel board: 0, 1 player one; 2, 3 player two.</summary>
    static void Answer(Session s, int quad, bool right = true) =>
        s.Do("GetButtonNumber " + (quad * 4 + s.Button("UI_Text_mathQuestion[" + quad + "]", "UI_Button_mathAnswersQuad" + (quad + 1), right)));

    [Fact]
    public void DuelWithOneQuestionGoesToTheFirstToTheTargetAndAWrongAnswerCostsAPoint()
    {
        var s = new Session();
        s.Do("ChooseBestOf 2", "load Duel One Guns", "wait 3");
        Assert.Equal(s.Text("UI_Text_mathQuestion[0]"), s.Text("UI_Text_mathQuestion[1]"));
        s.Do("CheckResult " + s.Button("UI_Text_mathQuestion[0]", "UI_Button_mathAnswersQuad1", false));
        Assert.Equal("Me: 0", s.Text("playerOneScoreText1"));
        s.Do("CheckResult " + s.Button("UI_Text_mathQuestion[0]", "UI_Button_mathAnswersQuad1"), "wait 1");
        Assert.Equal(("Me: 1", "You: 1"), (s.Text("playerOneScoreText1"), s.Text("playerOneScoreText2")));
        s.Do("CheckResult " + (4 + s.Button("UI_Text_mathQuestion[1]", "UI_Button_mathAnswersQuad3")), "wait 1");
        s.Do("CheckResult " + s.Button("UI_Text_mathQuestion[0]", "UI_Button_mathAnswersQuad1", false));
        Assert.Equal(("Me: 0", "Me: 1"), (s.Text("playerOneScoreText1"), s.Text("playerTwoScoreText1")));
        s.Do("CheckResult " + (4 + s.Button("UI_Text_mathQuestion[1]", "UI_Button_mathAnswersQuad3")));
        Assert.True(s.Object("ScorePanel").activeSelf);
        Assert.Equal(("You Lost", "You Won!"), (s.Text("PlayerOneWinCondition"), s.Text("PlayerTwoWinCondition")));
        Assert.Equal(("Me: 0", "You: 2", "You: 0", "Me: 2"), (s.Text("playerOneScoreForSide1"), s.Text("playerTwoScoreForSide1"), s.Text("playerOneScoreForSide2"), s.Text("playerTwoScoreForSide2")));
        Assert.Contains("ad: show the game-over ad", s.Do("wait 1"));
        var restart = s.Do("RestartGame");
        Assert.Contains("ad: hide the banner while playing", restart);
        Assert.Contains("scene: Duel One Guns", restart);
    }

    [Fact]
    public void DuelWithTwoQuestionsScoresAPointForBothOfAPlayersQuadsAndAsksForTheGameOverAd()
    {
        var s = new Session();
        s.Do("ChooseBestOf 2", "load Duel Two Guns 24", "wait 3");
        Assert.Equal((s.Text("UI_Text_mathQuestion[0]"), s.Text("UI_Text_mathQuestion[1]")), (s.Text("UI_Text_mathQuestion[2]"), s.Text("UI_Text_mathQuestion[3]")));
        Answer(s, 2);
        Assert.Equal("Me: 0", s.Text("playerTwoScoreText1"));
        Answer(s, 3);
        Assert.Equal("Me: 1", s.Text("playerTwoScoreText1"));
        s.Do("wait 1");
        Answer(s, 0);
        Answer(s, 1);
        s.Do("wait 1");
        Answer(s, 1);
        var last = s.Do("GetButtonNumber " + s.Button("UI_Text_mathQuestion[0]", "UI_Button_mathAnswersQuad1"));
        Assert.Contains("sound: gameOver", last);
        Assert.Equal(("You Won", "You Lost"), (s.Text("PlayerOneWinCondition"), s.Text("PlayerTwoWinCondition")));
        Assert.DoesNotContain("ad: show the game-over ad", s.Do("wait 0.9"));
        Assert.Contains("ad: show the game-over ad", s.Do("wait 0.1"));
        var restart = s.Do("DuelTwoGuns.RestartGame");
        Assert.Contains("ad: hide the banner while playing", restart);
        Assert.Contains("scene: Duel Two Guns", restart);
    }

    [Fact]
    public void JumpingDuelMovesOneQuestionBetweenTheSidesAndEachRightAnswerIsAPoint()
    {
        var s = new Session();
        s.Do("ChooseBestOf 3", "load Duel Two Guns 27");
        for (int point = 1; point <= 3; point++)
        {
            while (!Open(s, 0) && !Open(s, 1))
                s.Do("wait 0.1");
            Assert.Equal((Open(s, 0), Open(s, 1)), (Open(s, 2), Open(s, 3)));
            Assert.NotEqual(Open(s, 0), Open(s, 1));
            Answer(s, Open(s, 0) ? 2 : 3);
            Assert.Equal("Me: " + point, s.Text("playerTwoScoreText1"));
            Assert.All(Enumerable.Range(0, 4), q => Assert.Equal("???", s.Text("UI_Text_mathQuestion[" + q + "]")));
        }
        Assert.Equal(("You Lost", "You Won!"), (s.Text("PlayerOneWinCondition"), s.Text("PlayerTwoWinCondition")));
        Assert.Contains("ad: show the game-over ad", s.Do("wait 1"));
        Assert.Contains("scene: Duel Two Guns", s.Do("DuelTwoGunsJumping.RestartGame"));
        Assert.Equal(27, Levels.game);
    }
}
