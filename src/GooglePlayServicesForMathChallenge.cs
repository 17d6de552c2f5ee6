/*
 * Connects the game to the platform's social service through Unity's Social API. One instance
 * survives scene loads, requests sign-in at start, opens the leaderboard and achievement screens,
 * and turns a finished game's score into leaderboard entries and unlocked achievements.
 * CheckLeaderBoardsAndAchievements picks by Levels.game how to read the score. Some modes report
 * it in thousandths and reward scores at or below limits, while others report its whole part and
 * reward scores at or above limits. Every callback ignores its result.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GooglePlayServicesForMathChallenge : MonoBehaviour {

  /// <summary>
  /// Points at the first instance to run Awake; later instances find it non-null and destroy
  /// themselves.
  /// </summary>
  public static GooglePlayServicesForMathChallenge googlePSForMCInstance = null; 

	/// <summary>
	/// A duplicate destroys its whole game object, not just this component, so a copy of this
	/// object in another scene disappears once the persistent one exists.
	/// </summary>
	void Awake ()
	{
	    if (googlePSForMCInstance != null) // If an instance is already running, then it means that the game objetc was already set
      {
        Destroy(this.gameObject); // Disables the last instance 
      }
      else
      {
        DontDestroyOnLoad(this); // Keeps the game instance logged in
        googlePSForMCInstance = this;
	  }
	}
	void Start()
  {
    // Sign-in is requested with its result ignored. The Show methods check authenticated each time
    // instead, so they do nothing until sign-in has succeeded.
    Social.localUser.Authenticate((bool success) => { } );
  }

	void Update()
	{
	}

	/// <summary>
	/// Opens the leaderboard screen only for a signed-in user; otherwise the call has no effect.
	/// </summary>
	public void ShowLeaderboardMC()
	  {
        if (Social.localUser.authenticated) {
	      Social.ShowLeaderboardUI();
        }
	  }	

	/// <summary>
	/// Same guard as ShowLeaderboardMC, for the achievements screen.
	/// </summary>
	public void ShowAchievementsMC()
	  {
        if (Social.localUser.authenticated)
            Social.ShowAchievementsUI();
	  }

	/// <summary>
	/// Called with a finished game's score, whose meaning depends on Levels.game; the mode picks
	/// both the conversion and the thresholds. Modes with no case in the switch report nothing.
	/// </summary>
	public void CheckLeaderBoardsAndAchievements(float score)
	{
	  // These IDs are sent as plain strings to Social.ReportScore and Social.ReportProgress. Which
	  // mode unlocks an ID is decided by the case that passes it, not by the ID's wording.
	  const string leaderboardTripleMathChID = "LEADERBOARD_ID_TRIPLE_MATH_CHALLENGE";
	  const string leaderboardDoubleMathChID = "LEADERBOARD_ID_DOUBLE_MATH_CHALLENGE";
	  const string leaderboardSingleMathChID = "LEADERBOARD_ID_SINGLE_MATH_CHALLENGE";
	  const string leaderboardNojudgeTimeID  = "LEADERBOARD_ID_NOJUDGE_TIME";
	  const string leaderboardJudgeQuestionID = "LEADERBOARD_ID_JUDGE_QUESTION";
	  const string leaderboardMathTestID = "LEADERBOARD_ID_MATH_TEST";
	  const string leaderboardShootTripleMathID = "LEADERBOARD_ID_SHOOT_TRIPLE_MATH";
	  const string leaderboardShootDoubleMathID = "LEADERBOARD_ID_SHOOT_DOUBLE_MATH";
	  const string leaderboardShootSingleFatalMathID = "LEADERBOARD_ID_SHOOT_SINGLE_FATAL_MATH";
	  const string leaderboardShootSingleMathID = "LEADERBOARD_ID_SHOOT_SINGLE_MATH";
	  const string leaderboardShootSingleMathNojudgePossibleErrorsID = "LEADERBOARD_ID_SHOOT_SINGLE_MATH_NOJUDGE_POSSIBLE_ERRORS";
	  const string leaderboardShootSingleMathNojudgeID = "LEADERBOARD_ID_SHOOT_SINGLE_MATH_NOJUDGE";
	  // Under-N achievements are tested with score <= N and over-N ones with score >= N. The
	  // number in each name matches its threshold below, except for the IDs ending in times, whose
	  // thresholds are 50 or 360.
	  const string achievementIDUnder50TripleMC = "ACHIEVEMENT_ID_UNDER_50_TRIPLE_MC";
	  const string achievementIDUnder30TripleMC = "ACHIEVEMENT_ID_UNDER_30_TRIPLE_MC";
	  const string achievementIDUnder25TripleMC = "ACHIEVEMENT_ID_UNDER_25_TRIPLE_MC";
	  const string achievementIDUnder22TripleMC = "ACHIEVEMENT_ID_UNDER_22_TRIPLE_MC";
	  const string achievementIDUnder20TripleMC = "ACHIEVEMENT_ID_UNDER_20_TRIPLE_MC";
	  const string achievementIDUnder30DoubleMC = "ACHIEVEMENT_ID_UNDER_30_DOUBLE_MC";
	  const string achievementIDUnder22DoubleMC = "ACHIEVEMENT_ID_UNDER_22_DOUBLE_MC";
	  const string achievementIDUnder25SingleMC = "ACHIEVEMENT_ID_UNDER_25_SINGLE_MC";
	  const string achievementIDUnder50NojudgeTime = "ACHIEVEMENT_ID_UNDER_50_NOJUDGE_TIME";
	  const string achievementIDUnder30NojudgeTime = "ACHIEVEMENT_ID_UNDER_30_NOJUDGE_TIME";
	  const string achievementIDUnder25NojudgeTime = "ACHIEVEMENT_ID_UNDER_25_NOJUDGE_TIME";
	  const string achievementIDUnder22NojudgeTime = "ACHIEVEMENT_ID_UNDER_22_NOJUDGE_TIME";
	  const string achievementIDUnder20NojudgeTime = "ACHIEVEMENT_ID_UNDER_20_NOJUDGE_TIME";
	  const string achievementIDUnder30JudgeQuestion = "ACHIEVEMENT_ID_UNDER_30_JUDGE_QUESTION";
	  const string achievementIDUnder22JudgeQuestion = "ACHIEVEMENT_ID_UNDER_22_JUDGE_QUESTION";
	  const string achievementIDUnder25MathTest = "ACHIEVEMENT_ID_UNDER_25_MATH_TEST";
	  const string achievementIDUnder150TrainCount = "ACHIEVEMENT_ID_UNDER_150_TRAIN_COUNT";
	  const string achievementIDUnder100TrainCount = "ACHIEVEMENT_ID_UNDER_100_TRAIN_COUNT";
      const string achievementIDUnder80TrainCount = "ACHIEVEMENT_ID_UNDER_80_TRAIN_COUNT";
      const string achievementIDOver220ReactTimeTrainCount = "ACHIEVEMENT_ID_OVER_220_REACT_TIME_TRAIN_COUNT";
      const string achievementIDDoubleSubstruction10times = "ACHIEVEMENT_ID_DOUBLE_SUBSTRUCTION_10_TIMES";
      const string achievementIDDoubleMultiplication10times = "ACHIEVEMENT_ID_DOUBLE_MULTIPLICATION_10_TIMES";
	  const string achievementIDSingleMultiplicationOver10times = "ACHIEVEMENT_ID_SINGLE_MULTIPLICATION_OVER_10_TIMES";
	  const string achievementIDOver200ShootSingleFatalMath = "ACHIEVEMENT_ID_OVER_200_SHOOT_SINGLE_FATAL_MATH";
	  const string achievementIDTripleAdditionOver10times = "ACHIEVEMENT_ID_TRIPLE_ADDITION_OVER_10_TIMES";
	  const string achievementIDTripleSubstructionOver10times = "ACHIEVEMENT_ID_TRIPLE_SUBSTRUCTION_OVER_10_TIMES";
	  const string achievementIDTripleMultiplicationOver10times = "ACHIEVEMENT_ID_TRIPLE_MULTIPLICATION_OVER_10_TIMES";
	  const string achievementIDTripleDivisionOver10times = "ACHIEVEMENT_ID_TRIPLE_DIVISION_OVER_10_TIMES";
	  const string achievementIDSingleAdditionOver10times = "ACHIEVEMENT_ID_SINGLE_ADDITION_OVER_10_TIMES";
	  const string achievementIDSingleSubstructionOver10times = "ACHIEVEMENT_ID_SINGLE_SUBSTRUCTION_OVER_10_TIMES";
	  const string achievementIDNoJudgeExpertLevelOver10times = "ACHIEVEMENT_ID_NOJUDGE_EXPERT_LEVEL_OVER_10_TIMES";
	  const string achievementIDDuelSubstractionOver20times = "ACHIEVEMENT_ID_DUEL_SUBSTRACTION_OVER_20_TIMES";
	  const string achievementIDOver600ShootSingleMath = "ACHIEVEMENT_ID_OVER_600_SHOOT_SINGLE_MATH";
	  const string achievementIDOver500ShootSingleMathNojudgePossibleErrors = "ACHIEVEMENT_ID_OVER_500_SHOOT_SINGLE_MATH_NOJUDGE_POSSIBLE_ERRORS";
	  const string achievementIDOver400ShootSingleMathNojudge = "ACHIEVEMENT_ID_OVER_400_SHOOT_SINGLE_MATH_NOJUDGE";
  

	  // Score in thousandths, truncated toward zero, so 23.4567 becomes 23456. It is reported by
	  // the modes with at-or-below thresholds.
	  long ReactionTimeInt = (long) (score*1000);

	  // Whole part of the score, also truncated, so 215.9 becomes 215. It is reported to the
	  // leaderboards of modes with at-or-above thresholds.
	  long CorrectResultsInt = (long) score;
	  
	  switch (Levels.game)
	  {
		// The checks are separate ifs, not else-if, so a low score also earns every looser
		// achievement. A score of 21 unlocks the under-50, 30, 25 and 22 achievements but not
		// under-20. Progress 100 marks an achievement complete.
		case PlayWith.tripleMathChallenge:
				Social.ReportScore(ReactionTimeInt, leaderboardTripleMathChID, (bool success) => { });
				if (score <= 50) {
				  Social.ReportProgress(achievementIDUnder50TripleMC, 100.0f, (bool success) => { });	
				}
				if (score <= 30) {
				  Social.ReportProgress(achievementIDUnder30TripleMC, 100.0f, (bool success) => { });
				}
				if (score <= 25)
				  Social.ReportProgress(achievementIDUnder25TripleMC, 100.0f, (bool success) => { });
				if (score <= 22) {
				  Social.ReportProgress(achievementIDUnder22TripleMC, 100.0f, (bool success) => { });
				}
				if (score <= 20)
				  Social.ReportProgress(achievementIDUnder20TripleMC, 100.0f, (bool success) => { });
	      break;
		// Same pattern with two limits; a score of 25 unlocks only the under-30 achievement.
		case PlayWith.doubleMathChallenge:
				Social.ReportScore(ReactionTimeInt, leaderboardDoubleMathChID, (bool success) => { });
				if (score <= 30)
				  Social.ReportProgress(achievementIDUnder30DoubleMC, 100.0f, (bool success) => { });
				if (score <= 22) {
				  Social.ReportProgress(achievementIDUnder22DoubleMC, 100.0f, (bool success) => { });
				}
	      break;
		case PlayWith.singleMathChalenge:
				Social.ReportScore(ReactionTimeInt, leaderboardSingleMathChID, (bool success) => { });
				if (score <= 25)
				  Social.ReportProgress(achievementIDUnder25SingleMC, 100.0f, (bool success) => { });
	      break;
		// Same five limits as tripleMathChallenge, reported to this mode's own leaderboard and
		// achievements.
		case PlayWith.noJudgeMaster:
				Social.ReportScore(ReactionTimeInt, leaderboardNojudgeTimeID, (bool success) => { });
				if (score <= 50) {
				  Social.ReportProgress(achievementIDUnder50NojudgeTime, 100.0f, (bool success) => { });
				}
				if (score <= 30)
				  Social.ReportProgress(achievementIDUnder30NojudgeTime, 100.0f, (bool success) => { });
				if (score <= 25)
				  Social.ReportProgress(achievementIDUnder25NojudgeTime, 100.0f, (bool success) => { });
				if (score <= 22) {
				  Social.ReportProgress(achievementIDUnder22NojudgeTime, 100.0f, (bool success) => { });
				}
				if (score <= 20)
				  Social.ReportProgress(achievementIDUnder20NojudgeTime, 100.0f, (bool success) => { });
	      break;
		case PlayWith.judgeQuestion:
				Social.ReportScore(ReactionTimeInt, leaderboardJudgeQuestionID, (bool success) => { });
				if (score <= 30)
				  Social.ReportProgress(achievementIDUnder30JudgeQuestion, 100.0f, (bool success) => { });
				if (score <= 22)
				  Social.ReportProgress(achievementIDUnder22JudgeQuestion, 100.0f, (bool success) => { });	
	      break;
		case PlayWith.mathTest:
				Social.ReportScore(ReactionTimeInt, leaderboardMathTestID, (bool success) => { });
				if (score <= 25)
				  Social.ReportProgress(achievementIDUnder25MathTest, 100.0f, (bool success) => { });	
	      break;
	    // Reported in thousandths like the modes above, with limits of 150, 100 and 80, so a score
	    // of 90 unlocks the first two.
	    case PlayWith.shootTripleMath:
				Social.ReportScore(ReactionTimeInt, leaderboardShootTripleMathID, (bool success) => { });
				if (score <= 150)
				  Social.ReportProgress(achievementIDUnder150TrainCount, 100.0f, (bool success) => { });
				if (score <= 100)
				  Social.ReportProgress(achievementIDUnder100TrainCount, 100.0f, (bool success) => { });
				if (score <= 80)
				  Social.ReportProgress(achievementIDUnder80TrainCount, 100.0f, (bool success) => { });
	      break;
	    // From here on, achievements need the score at or above a limit, and any leaderboard
	    // report uses the whole part. A score of 220.5 reports 220 and unlocks the achievement.
	    case PlayWith.shootDoubleMath:
				Social.ReportScore(CorrectResultsInt, leaderboardShootDoubleMathID, (bool success) => { });
				if (score >= 220)
				  Social.ReportProgress(achievementIDOver220ReactTimeTrainCount, 100.0f, (bool success) => { });
	      break;
	    // These three modes only unlock an achievement, at 50 or more, and report to no
	    // leaderboard.
	    case PlayWith.nojudgeFatalErrors:
				if (score >= 50)
				  Social.ReportProgress(achievementIDDoubleSubstruction10times, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.nojudgePossibleErrrors:
				if (score >= 50)
				  Social.ReportProgress(achievementIDDoubleMultiplication10times, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.nojudgeMasterPossibleErrors:
				if (score >= 50)
				  Social.ReportProgress(achievementIDSingleMultiplicationOver10times, 100.0f, (bool success) => { });
	      break;
	    // A score of 199.9 is reported as 199 and misses the achievement, since the test uses the
	    // unconverted score.
	    case PlayWith.shootSingleFatalMath:
				Social.ReportScore(CorrectResultsInt, leaderboardShootSingleFatalMathID, (bool success) => { });
				if (score >= 200)
				  Social.ReportProgress(achievementIDOver200ShootSingleFatalMath, 100.0f, (bool success) => { });
	      break;
	    // The next eight modes report no score, and each unlocks its own achievement at 360 or
	    // more.
	    case PlayWith.shootTripleMathNojudgeFatalErrors:
				if (score >= 360)
				  Social.ReportProgress(achievementIDTripleAdditionOver10times, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.shootSingleNojudge:
				if (score >= 360)
				  Social.ReportProgress(achievementIDTripleSubstructionOver10times, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.shootSingleMathNojudgeFatalErrors:
				if (score >= 360)
				  Social.ReportProgress(achievementIDTripleMultiplicationOver10times, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.shootTripleMathNojudgePossibleErrors:
				if (score >= 360)
				  Social.ReportProgress(achievementIDTripleDivisionOver10times, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.shootTripleMathNojudge:
				if (score >= 360)
				  Social.ReportProgress(achievementIDSingleAdditionOver10times, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.shootDoubleNojudgeFatalErrors:
				if (score >= 360)
				  Social.ReportProgress(achievementIDSingleSubstructionOver10times, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.shootSingleNojudgePossibleErrors:
				if (score >= 360)
				  Social.ReportProgress(achievementIDNoJudgeExpertLevelOver10times, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.shootDoubleNojudge:
				if (score >= 360)
				  Social.ReportProgress(achievementIDDuelSubstractionOver20times, 100.0f, (bool success) => { });
	      break;
	    // The last three modes report the whole part to their own leaderboards, with limits of
	    // 600, 500 and 400.
	    case PlayWith.shootSingleMath:
				Social.ReportScore(CorrectResultsInt, leaderboardShootSingleMathID, (bool success) => { });
				if (score >= 600)
				  Social.ReportProgress(achievementIDOver600ShootSingleMath, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.shootSingleMathNojudgePossibleErrors:
				Social.ReportScore(CorrectResultsInt, leaderboardShootSingleMathNojudgePossibleErrorsID, (bool success) => { });
				if (score >= 500)
				  Social.ReportProgress(achievementIDOver500ShootSingleMathNojudgePossibleErrors, 100.0f, (bool success) => { });
	      break;
	    case PlayWith.shootSingleMathNojudge:
				Social.ReportScore(CorrectResultsInt, leaderboardShootSingleMathNojudgeID, (bool success) => { });
				if (score >= 400)
				  Social.ReportProgress(achievementIDOver400ShootSingleMathNojudge, 100.0f, (bool success) => { });
	      break;
	    // Modes without a case, such as duelTwoGuns, send nothing.
	    default:
	      break;
	  }
	}
}
