using System.Linq;
using Xunit;

/// <summary>The three duels, two players on one screen. On the four-quad boards, quads 0 and 1 are player one's, 2 and 3 player two's.</summary>
public class DuelTests
{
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
        s.AnswerQuad(2);
        Assert.Equal("Me: 0", s.Text("playerTwoScoreText1"));
        s.AnswerQuad(3);
        Assert.Equal("Me: 1", s.Text("playerTwoScoreText1"));
        s.Do("wait 1");
        s.AnswerQuad(0);
        s.AnswerQuad(1);
        s.Do("wait 1");
        s.AnswerQuad(1);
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
            while (!s.QuadOpen(0) && !s.QuadOpen(1))
                s.Do("wait 0.1");
            Assert.Equal((s.QuadOpen(0), s.QuadOpen(1)), (s.QuadOpen(2), s.QuadOpen(3)));
            Assert.NotEqual(s.QuadOpen(0), s.QuadOpen(1));
            s.AnswerQuad(s.QuadOpen(0) ? 2 : 3);
            Assert.Equal("Me: " + point, s.Text("playerTwoScoreText1"));
            Assert.All(Enumerable.Range(0, 4), q => Assert.Equal("???", s.Text("UI_Text_mathQuestion[" + q + "]")));
        }
        Assert.Equal(("You Lost", "You Won!"), (s.Text("PlayerOneWinCondition"), s.Text("PlayerTwoWinCondition")));
        Assert.Contains("ad: show the game-over ad", s.Do("wait 1"));
        Assert.Contains("scene: Duel Two Guns", s.Do("DuelTwoGunsJumping.RestartGame"));
        Assert.Equal(27, Levels.game);
    }
}
