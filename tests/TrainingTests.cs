/*
 * Plays Free Training and Tables Training through their own commands, reading the question text to
 * find and press answers. Locked reads whether an answer button is still pressable, and
 * AssertOperandsWithin checks both operands of "a op b = ?" against a bound. The tests cover
 * button locking, operation switching, the level range, walking a times table both ways, and other
 * modes drawing from their own ranges after training.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Free Training and Tables Training, played with their own buttons.</summary>
public class TrainingTests
{
    static bool Locked(Session s, int button) => !s.Object("UI_Button_mathAnswers[" + button + "]").GetComponent<Button>().interactable;

    static void AssertOperandsWithin(Session s, int max)
    {
        // The question reads "a op b = ?", so after splitting on spaces the operands sit at index
        // 0 and index 2.
        var operands = s.Text("UI_Text_mathQuestion").Split(' ');
        Assert.InRange(int.Parse(operands[0]), 1, max);
        Assert.InRange(int.Parse(operands[2]), 1, max);
    }

    [Fact]
    public void FreeTrainingAsksTheChosenOperationAtItsLevelAndLocksTheButtonsAnswered()
    {
        var s = new Session();
        s.Do("load Free Training");
        // Free Training opens at level 5 with addition, where operands go up to 2 x level, which
        // is 10.
        Assert.Equal(("Level: 5", "Free Training"), (s.Text("levelText"), s.Text("titleHead")));
        Assert.Contains(" + ", s.Text("UI_Text_mathQuestion"));
        AssertOperandsWithin(s, 10);
        int wrong = s.Button("UI_Text_mathQuestion", "UI_Button_mathAnswers", false), right = s.Button("UI_Text_mathQuestion", "UI_Button_mathAnswers");
        string question = s.Text("UI_Text_mathQuestion");
        // A wrong answer locks only the button pressed.
        s.Do("CheckResult " + wrong);
        Assert.Equal(1, Enumerable.Range(0, 4).Count(b => Locked(s, b)));
        // The right answer writes the result in place of "?" and locks all four buttons until the
        // next question.
        s.Do("CheckResult " + right);
        Assert.Equal(question.Replace("?", Session.Solve(question).ToString()).TrimEnd(), s.Text("UI_Text_mathQuestion"));
        Assert.All(Enumerable.Range(0, 4), b => Assert.True(Locked(s, b)));
        s.Do("NextTrainingLoop");
        Assert.False(Locked(s, right));
        // Operations 1 to 4 fix the sign of the question.
        foreach (var (n, sign) in new[] { (2, " - "), (3, " x "), (4, " : "), (1, " + ") })
        {
            s.Do("SwitchOperation " + n);
            Assert.Contains(sign, s.Text("UI_Text_mathQuestion"));
        }
        // Operation 5 mixes the four operations, so 80 questions show all four signs.
        s.Do("SwitchOperation 5");
        var signs = Enumerable.Range(0, 80).Select(i =>
        {
            s.Do("NextTrainingLoop");
            return s.Text("UI_Text_mathQuestion").Split(' ')[1];
        }).Distinct();
        Assert.Equal(4, signs.Count());
        s.Do("SwitchOperation 1");
        for (int level = 4; level >= 1; level--)
        {
            // Each step down shrinks the bound: level 4 allows up to 8, and level 1 allows up to
            // 2.
            s.Do("DownLevel");
            AssertOperandsWithin(s, 2 * level);
        }
        // The level stops at 1, and 60 steps up stop at 50, where operands go up to 100.
        s.Do("DownLevel");
        Assert.Equal("Level: 1", s.Text("levelText"));
        for (int i = 0; i < 60; i++)
            s.Do("UpLevel");
        Assert.Equal("Level: 50", s.Text("levelText"));
        AssertOperandsWithin(s, 100);
    }

    [Fact]
    public void TablesTrainingWalksTheTableByMultiplicationAndByDivision()
    {
        var s = new Session();
        s.Do("load Tables Training", "TableReferenceNumber 3");
        Assert.Equal("Mult/Table 3", s.Text("levelText").Trim());
        for (int factor = 1; factor <= 11; factor++)
        {
            // The factor runs from 1 to 10 and then starts again, so the 11th step asks "3 x 1"
            // and after it the question is "3 x 2".
            Assert.Equal("3 x " + (factor % 10 == 0 ? 10 : factor % 10) + " = ? ", s.Text("UI_Text_mathQuestion"));
            s.Do("NextTrainingLoop");
        }
        s.Do("CheckResult " + s.Button("UI_Text_mathQuestion", "UI_Button_mathAnswers"));
        Assert.Equal("3 x 2 = 6", s.Text("UI_Text_mathQuestion"));
        s.Do("ChangeGameToDivision");
        Assert.Equal("Div/Table 3", s.Text("levelText").Trim());
        for (int factor = 1; factor <= 11; factor++)
        {
            // Division walks the same table backwards: the dividend is 3 x factor, divided by 3.
            Assert.Equal(3 * (factor % 10 == 0 ? 10 : factor % 10) + " : 3 = ? ", s.Text("UI_Text_mathQuestion"));
            s.Do("NextTrainingLoop");
        }
        s.Do("ChangeGameToMultiplication");
        // Switching back to multiplication starts the table at factor 1 again.
        Assert.Equal("3 x 1 = ? ", s.Text("UI_Text_mathQuestion"));
    }

    [Fact]
    public void AfterFreeTrainingTheOtherModesDrawFromTheirOwnRangeAgain()
    {
        var s = new Session();
        // Mode 3 draws operands up to 50. An operand above 10 shows that the training range was
        // not carried over.
        s.Do("load Free Training", "BackToMainMenu", "load Standard Aritmetic Menu 3");
        var operands = Enumerable.Range(0, 10).SelectMany(i =>
        {
            var question = s.Text("UI_Text_mathQuestion").Split(' ');
            s.Do("checkResult " + s.Button("UI_Text_mathQuestion", "UI_Button_mathAnswers"));
            return new[] { int.Parse(question[0]), int.Parse(question[2]) };
        }).ToList();
        Assert.Contains(operands, n => n > 10);
    }
}
