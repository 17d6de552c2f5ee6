using UnityEngine;

/// <summary>
/// The mode numbers kept in Levels.game. Modes 1 to 7 score a time, lower is better; 8 to 23 score
/// points. 24 is the duel with two questions; the jumping duel reads 26 to 29 itself.
/// </summary>
public static class PlayWith
{
    public const int tripleMathChallenge = 1;
    public const int doubleMathChallenge = 2;
    public const int singleMathChalenge = 3;
    public const int noJudgeMaster = 4;
    public const int judgeQuestion = 5;
    public const int mathTest = 6;
    public const int shootTripleMath = 7;
    public const int shootDoubleMath = 8;
    public const int nojudgeFatalErrors = 9;
    public const int nojudgePossibleErrrors = 10;
    public const int nojudgeMasterPossibleErrors = 11;
    public const int shootSingleFatalMath = 12;
    public const int shootTripleMathNojudgeFatalErrors = 13;
    public const int shootSingleNojudge = 14;
    public const int shootSingleMathNojudgeFatalErrors = 15;
    public const int shootTripleMathNojudgePossibleErrors = 16;
    public const int shootTripleMathNojudge = 17;
    public const int shootDoubleNojudgeFatalErrors = 18;
    public const int shootSingleNojudgePossibleErrors = 19;
    public const int shootDoubleNojudge = 20;
    public const int shootSingleMath = 21;
    public const int shootSingleMathNojudgePossibleErrors = 22;
    public const int shootSingleMathNojudge = 23;
    public const int duelTwoGuns = 24;
}
