/*
 * Plays each single-player mode through a Session by reading the shown questions and pressing
 * right or wrong buttons. The clock is advanced with wait commands in between. Over watches the
 * score panel, AnswerRound answers all four quads of a squares board, and NextQuestion polls until
 * some quad is open. Each test checks the counters, the texts, when the game ends and how the
 * final score is built from closed squares, right answers and penalties.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The single-player modes, played to their end by reading the questions.</summary>
public class ModeTests
{
    static bool Over(Session s) => s.Object("ScorePanel").activeSelf;

    /// <summary>
    /// wrongQuad defaults to -1, which matches no quad, so the round is answered fully right. Any
    /// other index makes that one quad wrong and leaves its square unclosed.
    /// </summary>
    static void AnswerRound(Session s, int wrongQuad = -1)
    {
        for (int quad = 0; quad < 4; quad++)
            s.AnswerQuad(quad, quad != wrongQuad);
    }

    /// <summary>Waits in small steps until a quad shows a question to answer; -1 if the game ends first.</summary>
    static int NextQuestion(Session s)
    {
        // Polls in 0.1 s steps and returns the lowest-numbered open quad. QuadOpen needs both a
        // shown question and an interactable first button.
        while (!Over(s))
        {
            for (int quad = 0; quad < 4; quad++)
            {
                if (s.QuadOpen(quad))
                    return quad;
            }
            s.Do("wait 0.1");
        }
        return -1;
    }

    [Fact]
    public void ArithmeticTestEndsOnTwentyRightWithFiveSecondsForEachQuestionMissed()
    {
        var s = new Session();
        s.Do("load Standard Aritmetic Menu 1", "wait 2");
        for (int question = 0; !Over(s); question++)
        {
            // On question 3 the first wrong button is pressed twice, because Button returns the
            // same index both times. The results below still count only one question wrong and one
            // 5 s penalty.
            if (question == 3)
                s.Do("checkResult " + s.Button("UI_Text_mathQuestion", "UI_Button_mathAnswers", false), "checkResult " + s.Button("UI_Text_mathQuestion", "UI_Button_mathAnswers", false));
            s.Do("checkResult " + s.Button("UI_Text_mathQuestion", "UI_Button_mathAnswers"));
        }
        Assert.Equal("19 questions right in 20", s.Text("nQuestionsRightText"));
        Assert.Equal(("1 questions wrong", "Penalization: 5 s"), (s.Text("nQuestionsWrongText"), s.Text("penalizationText")));
        // The final score is the total time plus the penalty: for example, a total time of 40.00
        // with 5 s added shows "*** 45.00 s ***".
        float time = float.Parse(s.Text("totalTimeText").Substring("Total time of ".Length));
        Assert.Equal("Final Score\n*** " + (time + 5).ToString("0.00") + " s ***", s.Text("finalScoreText"));
        Assert.Contains("sound: gameOver", s.Lines);
        // Mode 1 reports its score to the leaderboard in thousandths, so 45.123 s becomes 45123.
        Assert.Contains("sign-in: score " + (long)(Levels.score * 1000) + " reported to LEADERBOARD_ID_TRIPLE_MATH_CHALLENGE", s.Lines);
        Assert.Equal("Results for Player", s.Text("ResultsWithPlayerName"));
        // The game-over ad comes after about two seconds of waiting, not at 1.8 s.
        Assert.DoesNotContain("ad: show the game-over ad", s.Do("wait 1.8"));
        Assert.Contains("ad: show the game-over ad", s.Do("wait 0.2"));
        // Restarting hides the banner and puts the game back at level 1 with no questions
        // answered.
        Assert.Contains("ad: hide the banner while playing", s.Do("RestartGame"));
        Assert.Equal((1, "Level 1", "0 / 20"), (Levels.game, s.Text("levelGameText").Trim(), s.Text("numberOfQuestionResponded").Trim()));
        Assert.DoesNotContain(s.Lines, l => l.StartsWith("error"));
    }

    [Fact]
    public void TwentySquaresAddsFiveSecondsAWrongAnswerAndTenASquareNotClosed()
    {
        var s = new Session();
        s.Do("load Magical Squares Ground 7");
        Assert.Equal("20", s.Text("numberOfSquaresText"));
        // The wrong answer on quad 2 leaves the first square unclosed, and the squares counter
        // still counts down from 20 to 19.
        AnswerRound(s, wrongQuad: 2);
        Assert.Equal("19", s.Text("numberOfSquaresText"));
        // With 20 squares of four questions each, the game ends after 80 answers: 79 right, and 19
        // of the 20 squares closed.
        while (!Over(s))
            AnswerRound(s);
        Assert.Equal(("79 questions right in 80", "Closed 19 Squares"), (s.Text("nQuestionsRightText"), s.Text("closedNSquares")));
        Assert.Equal("Penalization: 5 s (questions wrong) and 10 s (unclosed Squares)", s.Text("penalizationText"));
        float time = float.Parse(s.Text("totalTimeText").Substring("Total time of ".Length));
        // The 15 s added are 5 for the one wrong answer and 10 for the one unclosed square. This
        // mode shows no " s" after the score.
        Assert.Equal("Final Score\n*** " + (time + 15).ToString("0.00") + " ***", s.Text("finalScoreText"));
        Assert.Contains("sound: gameOver", s.Lines);
        Assert.Contains("ad: hide the banner while playing", s.Do("RestartGame"));
        // Restarting stays in mode 7 with the panel hidden and the counter back at 20.
        Assert.Equal((7, false, "20"), (Levels.game, Over(s), s.Text("numberOfSquaresText")));
        Assert.Contains("scene: Main Menu", s.Do("BackToMainMenu"));
    }

    [Fact]
    public void SixtySecondsEndsAtSixtySecondsWithTenASquareTwoARightAnswerLessFiveAWrongOne()
    {
        var s = new Session();
        s.Do("load Magical Squares Ground 8");
        AnswerRound(s);
        AnswerRound(s);
        // Here the counter counts squares upward, so two closed squares leave it at 3.
        Assert.Equal("3", s.Text("numberOfSquaresText"));
        s.AnswerQuad(0, right: false);
        // The game lasts 60 s of clock: 58 s is not enough, and 2 s more ends it.
        s.Do("wait 58");
        Assert.False(Over(s));
        s.Do("wait 2");
        Assert.True(Over(s));
        // The score is 2 squares x 10 + 8 right x 2 - 1 wrong x 5, which is 20 + 16 - 5 = 31.
        Assert.Equal(31f, Levels.score);
        // In this mode the squares count shows in totalTimeText and the wrong count in
        // closedNSquares.
        Assert.Equal(("8 questions right", "Closed 2 Squares", "1 questions wrong"), (s.Text("nQuestionsRightText"), s.Text("totalTimeText"), s.Text("closedNSquares")));
        // Unlike mode 1, this score is reported as it stands, with no scaling.
        Assert.Contains("sign-in: score 31 reported to LEADERBOARD_ID_SHOOT_DOUBLE_MATH", s.Lines);
    }

    [Fact]
    public void TimedSquaresChangeRoundsByTheClockForTwentyRounds()
    {
        var s = new Session();
        s.Do("load Magical Squares Ground 20", "wait 3");
        Assert.Equal(("M. Sq. 3", "1"), (s.Text("gameNameText"), s.Text("numberOfSquaresText")));
        AnswerRound(s);
        // Closing a square does not move the round on: the counter still shows 1 until the clock
        // changes the round.
        Assert.Equal("1", s.Text("numberOfSquaresText"));
        s.Do("wait 3");
        // About 3 s after the answers, quad 0 is blanked to "???", and a second later round 2
        // begins.
        Assert.Equal("???", s.Text("UI_Text_mathQuestion[0]"));
        s.Do("wait 1");
        Assert.Equal("2", s.Text("numberOfSquaresText"));
        s.AnswerQuad(0);
        s.AnswerQuad(1);
        s.AnswerQuad(2);
        // Waits 75 s and then 1.1 s more to find the end of the twentieth round.
        s.Do("wait 75");
        Assert.False(Over(s));
        s.Do("wait 1.1");
        Assert.True(Over(s));
        Assert.Equal(("7 questions right", "Closed 1 Squares"), (s.Text("nQuestionsRightText"), s.Text("totalTimeText")));
        // The score is 1 closed square x 10 + 7 right x 2 = 24. The three answers in round 2 close
        // no square.
        Assert.Equal(24f, Levels.score);
    }

    [Fact]
    public void JumpingSquaresAsksOneQuadAtATimeForTwentyFivePanels()
    {
        var s = new Session();
        s.Do("load Magical Squares Ground 11");
        Assert.Equal(("Jump. Sq.", "25"), (s.Text("gameNameText"), s.Text("numberOfSquaresText")));
        int answered = 0;
        for (int quad = NextQuestion(s); quad >= 0; quad = NextQuestion(s), answered++)
        {
            // Exactly one quad shows a question at any moment.
            Assert.Single(Enumerable.Range(0, 4), q => s.Text("UI_Text_mathQuestion[" + q + "]") != "???");
            // Only the first panel is answered wrong, so 24 are right and 1 is wrong.
            s.AnswerQuad(quad, right: answered != 0);
        }
        Assert.Equal(25, answered);
        Assert.Equal(("24 questions right", "1 questions wrong"), (s.Text("nQuestionsRightText"), s.Text("totalTimeText")));
        // Every four panels answered make a square: the first holds the wrong answer, the next
        // five close, and the 25th starts a sixth. 5 x 10 + 24 x 2 - 5 = 93.
        Assert.Equal("Final Score\n*** 93.00 ***", s.Text("finalScoreText"));
        Assert.Contains("sound: gameOver", s.Lines);
    }

    [Fact]
    public void JumpingSquaresBlanksLastThreeSecondsFirstThenTheLevelsTime()
    {
        var s = new Session();
        s.Do("load Magical Squares Ground 11");
        bool Shown() => Enumerable.Range(0, 4).Any(quad => s.Text("UI_Text_mathQuestion[" + quad + "]") != "???");
        // Counting from the load, no panel is shown at 2.9 s, one is shown at 3.1 s and still at
        // 4.0 s, and it is gone by 4.3 s. The next panel is still hidden at 5.5 s and appears by
        // 5.7 s.
        s.Do("wait 2.9");
        Assert.False(Shown());
        s.Do("wait 0.2");
        Assert.True(Shown());
        s.Do("wait 0.9");
        Assert.True(Shown());
        s.Do("wait 0.3");
        Assert.False(Shown());
        s.Do("wait 1.2");
        Assert.False(Shown());
        s.Do("wait 0.2");
        Assert.True(Shown());
    }

    [Fact]
    public void JumpingEndlessLosesAHeartForAWrongAnswerAndGetsItBackAfterTenRight()
    {
        var s = new Session();
        s.Do("load Magical Squares Ground 12");
        // One wrong answer turns off the second heart.
        s.AnswerQuad(NextQuestion(s), right: false);
        Assert.False(s.Object("playerHeart2").activeSelf);
        for (int right = 0; right < 10; right++)
            s.AnswerQuad(NextQuestion(s));
        // Ten right answers after the loss bring the heart back and play the new-life sound.
        Assert.True(s.Object("playerHeart2").activeSelf);
        Assert.Contains("sound: newLife", s.Lines);
        // Two more wrong answers take both hearts, which ends the game. In all there are 10 right
        // answers at 2 points each and 3 wrong at 5 points each.
        s.AnswerQuad(NextQuestion(s), right: false);
        s.AnswerQuad(NextQuestion(s), right: false);
        Assert.True(Over(s));
        Assert.False(s.Object("playerHeart1").activeSelf || s.Object("playerHeart2").activeSelf);
        // One square of four right panels closed among the 13 answers.
        Assert.Equal(10f + 20f - 15f, Levels.score);
    }

    [Fact]
    public void JumpingEndlessLosesAHeartAfterFivePanelsInARowLeftUnanswered()
    {
        var s = new Session();
        s.Do("load Magical Squares Ground 12");
        // The counter shows the panels shown so far: the fifth left unanswered costs the heart
        // when it goes, before the sixth comes.
        while (s.Text("numberOfSquaresText") != "5")
        {
            // The heart has to stay while the first four unanswered panels come and go.
            Assert.True(s.Object("playerHeart2").activeSelf);
            s.Do("wait 0.1");
        }
        Assert.True(s.Object("playerHeart2").activeSelf);
        while (s.Text("numberOfSquaresText") != "6")
            s.Do("wait 0.1");
        Assert.False(s.Object("playerHeart2").activeSelf);
        // Losing one heart this way does not end the game, because the first heart remains.
        Assert.False(Over(s));
    }

    [Fact]
    public void UltimateLosesAHeartEachRoundWithFewerThanFourRightAndBuysTimeWithTheTimeButton()
    {
        var s = new Session();
        s.Do("load Magical Squares Ground 21", "wait 3");
        for (int round = 0; round < 3; round++)
        {
            AnswerRound(s);
            // Each answered round is followed by 13 s, or 12 s for the third, so the clock sits at
            // the point where the time text reads "Time\n8".
            s.Do("wait " + (round == 2 ? 12 : 13));
        }
        Assert.Equal("Time\n8", s.Text("timeText"));
        // Pressing the time button changes the time text to the "Time = 6" form.
        s.Do("UsingTimeButton");
        Assert.Equal("Time = 6", s.Text("timeText"));
        s.Do("wait 1");
        Assert.Equal("4", s.Text("numberOfSquaresText"));
        s.Do("wait 12.5");
        Assert.NotEqual("???", s.Text("UI_Text_mathQuestion[0]"));
        s.Do("wait 0.6");
        Assert.Equal("???", s.Text("UI_Text_mathQuestion[0]"));
        // Round 4 was left unanswered, so its end cost the fifth heart.
        Assert.False(s.Object("playerHeart[4]").activeSelf);
        // Each further unanswered 12 s round costs one of the four hearts left, and the game ends
        // only after the last one is gone.
        for (int heart = 3; heart >= 0; heart--)
        {
            Assert.False(Over(s));
            s.Do("wait 12");
        }
        Assert.True(Over(s));
        // The score is 3 closed squares x 10 + 12 right x 2 = 54.
        Assert.Equal(3 * 10 + 12 * 2, Levels.score);
        Assert.Equal("Final Score\n*** 54 ***", s.Text("finalScoreText"));
    }

    [Fact]
    public void UltimateBonusLivesGoPastTheHeartsAndTheGameStillEndsWhenTheyAreSpent()
    {
        var s = new Session();
        s.Do("load Magical Squares Ground 23");
        for (int round = 1; round <= 52; round++)
        {
            // Waits in 0.5 s steps, at most 30 of them, until the counter shows this round and
            // quad 0 has a question.
            for (int step = 0; step < 30 && (s.Text("numberOfSquaresText") != round.ToString() || s.Text("UI_Text_mathQuestion[0]") == "???"); step++)
                s.Do("wait 0.5");
            Assert.Equal(round.ToString(), s.Text("numberOfSquaresText"));
            // Rounds 1 to 45 are answered fully right. Rounds 46 to 52 are left unanswered.
            if (round <= 45)
                AnswerRound(s);
            // After two unanswered rounds all five hearts are still on, because lives earned past
            // the hearts are spent first.
            if (round == 48)
                Assert.All(Enumerable.Range(0, 5), heart => Assert.True(s.Object("playerHeart[" + heart + "]").activeSelf));
        }
        // After 52 rounds one life is left, shown in the title, and the game is not over yet.
        Assert.Equal(("Lives: 1", false), (s.Text("gameNameText"), Over(s)));
        Assert.True(s.Object("playerHeart[0]").activeSelf && !s.Object("playerHeart[1]").activeSelf);
        s.Do("wait 3");
        // The game then ends, and the counter stays at 52. The score is 45 squares x 10 + 180
        // right x 2 = 450 + 360 = 810.
        Assert.Equal((52, "Final Score\n*** 810 ***"), (int.Parse(s.Text("numberOfSquaresText")), s.Text("finalScoreText")));
        Assert.DoesNotContain(s.Lines, l => l.StartsWith("error"));
    }
}
