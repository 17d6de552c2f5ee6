/*
 * Runs a Unity arithmetic quiz in which each "square" is four quads (addition, subtraction,
 * multiplication, division), and each quad has four answer buttons. Levels.game picks the mode: 7
 * plays 20 squares and scores on time plus penalties, 8 plays as many squares as fit in 60
 * seconds, and 13 to 20 alternate a blanked "???" square with a question square shown for a fixed
 * number of seconds. NextContentfullGameLoop resets the per-square counters and fills the quads
 * through GenerateQuestion, which reads the static NumbersGenerator. The buttons call CheckResult,
 * which grades each answer and, once all four quads are answered, may count the square as closed
 * and move on. Each mode ends by writing Levels.score and showing ScorePanel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TwentySquares : MonoBehaviour
{
	/// <summary>
	/// One image per quad, in quad order, tinted to show whether that quad was answered right or
	/// wrong.
	/// </summary>
	public Image[] WrongAndRightColorForQuad;

	/// <summary>
	/// Index 0 holds the sum question, 1 subtraction, 2 multiplication and 3 division, matching the
	/// quad number used by CheckResult.
	/// </summary>
	public Text[] UI_Text_mathQuestion = new Text[4];

	int sumResult;
	int subResult;
	int multResult;
	int divResult;

	/// <summary>
	/// Each array holds a quad's four buttons; button i of quad q is graded as buttonPosition q * 4
	/// + i.
	/// </summary>
	public Button[] UI_Button_mathAnswersQuad1;
	public Button[] UI_Button_mathAnswersQuad2;
	public Button[] UI_Button_mathAnswersQuad3;
	public Button[] UI_Button_mathAnswersQuad4;

	/// <summary>
	/// The four options displayed on each quad's buttons, in button order; CheckResult compares the
	/// clicked slot against the matching result field.
	/// </summary>
	int[] mathAnswer1Quad = new int[4];
	int[] mathAnswer2Quad = new int[4];
	int[] mathAnswer3Quad = new int[4];
	int[] mathAnswer4Quad = new int[4];

	int indexQuestionResults;
	int displayIndexAnswers;
	bool isAddSub;
	bool isSum;
	bool isMult;

	/// <summary>
	/// Scratch buffer filled by GetRandomAnswers and reused for all four operations, so each Save
	/// method must copy it before the next operation overwrites it.
	/// </summary>
	int[] mathAnswersProv = new int[4];

	int[] results = new int[4];

	/// <summary>
	/// Right answers within the current square; 4 means the square is closed.
	/// </summary>
	int rightAnswersPerSquare;


	public GameObject ScorePanel;

	private float startTime;

	/// <summary>
	/// Quads answered in the current square, so CheckResult knows when all four are done.
	/// </summary>
	int nQuadClosed;
	/// <summary>
	/// Incremented at the start of each question square, so it includes the square currently shown.
	/// </summary>
	int NumberOfSquaresShown;
    int nSquaresClosed;
    int wrongAnswer;

	[SerializeField]
	private GameSounds gameSounds;

	Color questionDefaultColor;

	public Text nQuestionsRightText;
	public Text totalTimeText;
	public Text closedNSquares;
	public Text penalizationText;
	public Text finalScoreText;

	public Text gameNameText;
	public Text numberOfSquaresText;

	bool gameOver;
    /// <summary>
    /// Right answers across the whole game, unlike rightAnswersPerSquare, which resets every
    /// square.
    /// </summary>
    int absoluteRightAnswer;

	#region CUBE MY MIND

	public bool isXFactor;
	/// <summary>
	/// Seconds a question square stays visible before Update blanks it and moves on.
	/// </summary>
	public int xFactorMagicalNumber;
	float lastLoopTime;
	/// <summary>
	/// True only while a question square is visible, so Update does not start a new cycle during
	/// the blank wait.
	/// </summary>
	bool canControlNextCicle;

	public float xFreezeTime;
	public float xWaitingTime;

	/// <summary>
	/// Makes the first blank pause 3 s and every later one 1 s.
	/// </summary>
	bool isFirstFreeze = true;

	#endregion

	void Start()
	{
		// Before any square is generated the counter is 0, so this shows 21; for mode 7
		// NextContentfullGameLoop runs below and replaces it with 20.
		if (Levels.game == 7) // 20 Squares
		{
			numberOfSquaresText.text = (20 - NumberOfSquaresShown + 1).ToString ();
		}
		else
		{
			numberOfSquaresText.text = NumberOfSquaresShown.ToString ();
		}
		gameNameText.color = new Color32 (102, 204, 255, 255);
		numberOfSquaresText.color = new Color32 (255, 103, 125, 255);

		// Modes 13 to 20 map to shorter display times as the level rises, e.g. 13 gives 12 s and
		// 20 gives 3 s.
		if (Levels.game >= 13 && Levels.game <= 20) 
		{
			isXFactor = true;
			if (Levels.game == 13)
			{xFactorMagicalNumber = 12;}
			else if (Levels.game == 14)
			{xFactorMagicalNumber = 10;}
			else if (Levels.game == 15)
			{xFactorMagicalNumber = 8;}
			else if (Levels.game == 16)
			{xFactorMagicalNumber = 7;}
			else if (Levels.game == 17)
			{xFactorMagicalNumber = 6;}
			else if (Levels.game == 18)
			{xFactorMagicalNumber = 5;}
			else if (Levels.game == 19)
			{xFactorMagicalNumber = 4;}
			else if (Levels.game == 20)
			{xFactorMagicalNumber = 3;}
			else
			{xFactorMagicalNumber = 5;}

			lastLoopTime = Time.time;
		}

		// Store the color to the default one that is a variable.
		questionDefaultColor = WrongAndRightColorForQuad[0].GetComponent<Image>().color;


		startTime = Time.time;

		if (Levels.game == 7) // 20 Squares
		{
			if (Application.systemLanguage == SystemLanguage.Portuguese)
				gameNameText.text = "20 Q";
			else if (Application.systemLanguage == SystemLanguage.Spanish)
				gameNameText.text = "20 C";
			else
				gameNameText.text = "20 Sq";

			NextContentfullGameLoop ();

		} 
		else if (Levels.game == 8) // Rapidex
		{
			gameNameText.text = "60 s";

			NextContentfullGameLoop ();

		} 
		else // 80 Sq. // Question Insanity // Cube My Mind
		{
			if (Application.systemLanguage == SystemLanguage.Portuguese)
				gameNameText.text = "Q. I.. " + xFactorMagicalNumber;
			else if (Application.systemLanguage == SystemLanguage.Spanish)
				gameNameText.text = "C. I. " + xFactorMagicalNumber;
			else
				gameNameText.text = "M. Sq. " + xFactorMagicalNumber;
			
			// The timed modes start on a blank square; the coroutine then shows the first
			// question.
			NextEmptyGameLoop ();

		}
	}


	void Update()
	{
		// Rapidex
		if (Levels.game == 8 && !gameOver) 
		{
			// Rapidex ends 60 s after Start, and gameOver stops GameOver from being called again
			// on later frames.
			if (Time.time - startTime >= 60) 
			{
				gameOver = true;
				GameOver ();
			}
		}

		// Question Insanity // Cube My Mind
		if (isXFactor && canControlNextCicle && !gameOver) 
		{
			// Example for mode 13: after a 3 s blank the question shows for 12 s, then a 1 s
			// blank, then the next question for 12 s, and so on.
			if (Time.time - lastLoopTime >= xFactorMagicalNumber) 
			{
				lastLoopTime = Time.time;
				NextEmptyGameLoop ();
			}
		}

	}

	void NextEmptyGameLoop()
	{
		gameSounds.PlaySquareChange ();

		// Blocks Update from starting another cycle while the blank square is waiting.
		canControlNextCicle = false;
		MakeAllInterrogations ();
		if (isFirstFreeze) 
		{
			xWaitingTime = 3;
			isFirstFreeze = false;
		} 
		else 
		{
			xWaitingTime = 1;
		}

		// No new question square is scheduled once the game has ended.
		if(!gameOver)
		StartCoroutine (NextEmptyGameLoopDelay ());

	}



	IEnumerator NextEmptyGameLoopDelay()
	{
		yield return new WaitForSeconds (xWaitingTime);
		// The display timer starts when the question appears, not when the blank began, so the
		// blank pause does not shorten it.
		lastLoopTime = Time.time;
		canControlNextCicle = true;
		NextContentfullGameLoop ();		
	}

	void MakeAllInterrogations () {

		Sum_setUIElementsWithInterrogationsMarks ();
		Sub_setUIElementsWithInterrogationsMarks ();
		Mult_setUIElementsWithInterrogationsMarks ();
		Div_setUIElementsWithInterrogationsMarks ();
	}

	/// <summary>
	/// Score for the Rapidex and timed modes: 10 per closed square plus 2 per right answer minus 5
	/// per wrong one. For example, 3 closed squares, 15 right and 2 wrong give 30 + 30 - 10 = 50.
	/// </summary>
	void GameOver()
	{

		float TotalTime = Time.time - startTime;
		float FinalScore =
            nSquaresClosed * 10 +
            absoluteRightAnswer * 2 -
			wrongAnswer * 5;
		Levels.score = FinalScore;
		ScorePanel.SetActive (true);

		if (Application.systemLanguage == SystemLanguage.Portuguese) 
		{
            nQuestionsRightText.text = "Acertou em " + absoluteRightAnswer + " perguntas";
			totalTimeText.text = "Fechou " + nSquaresClosed + " quadrados";
			closedNSquares.text = "Errou " + wrongAnswer + " perguntas";
			penalizationText.text = "Com uma penalização de: " + (wrongAnswer * 5);
			finalScoreText.text = "Score Final" + "\n" +
			"<color=#ff677f>" + "*** " + "</color>" + FinalScore + 
			"<color=#ff677f>" + " ***" + "</color>";
		} 
		else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			nQuestionsRightText.text = "Correcto: " + absoluteRightAnswer + " perguntas";
			totalTimeText.text = nSquaresClosed + " cuadrados cerrados";
			closedNSquares.text = "Incorrecto: " + wrongAnswer + "preguntas";
			penalizationText.text = "con una penalización de: " + (wrongAnswer * 5);
			finalScoreText.text = "Su puntuación es" + "\n" +
			"<color=#ff677f>" + "*** " + "</color>" + FinalScore + 
			"<color=#ff677f>" + " ***" + "</color>";
		}
		else
		{
            nQuestionsRightText.text = absoluteRightAnswer + " questions right";
			totalTimeText.text = "Closed " + nSquaresClosed + " Squares";
			closedNSquares.text = wrongAnswer + " questions wrong";
			penalizationText.text = "Penalization: " + (wrongAnswer * 5);
			finalScoreText.text = "Final Score" + "\n" +
			"<color=#ff677f>" + "*** " + "</color>" + FinalScore + 
			"<color=#ff677f>" + " ***" + "</color>";
		}

	}

	/// <summary>
	/// Starts a new square: it clears the per-square counters, re-enables all buttons, then either
	/// generates questions or ends the game, depending on the mode and on how many squares have
	/// been shown.
	/// </summary>
	void NextContentfullGameLoop()
	{
		// Incremented first, so the 20-square checks below see the number of the square about to
		// be shown.
		NumberOfSquaresShown++;
		rightAnswersPerSquare = 0;
		ResetButtonsState ();
		indexQuestionResults = 0;
		displayIndexAnswers = 0;
		nQuadClosed = 0;

		if (Levels.game == 7) // 20 Squares
		{
			if (NumberOfSquaresShown <= 20) 
			{
				GenerateQuestion ();
			} 
			else 
			{
				float TotalTime = Time.time - startTime;
				// Time-based score: elapsed seconds plus 5 per wrong answer plus 10 per unclosed
				// square. For example, 95.5 s, 3 wrong and 18 closed give 95.5 + 15 + 20 = 130.5.
				float FinalScore =
					TotalTime +
					wrongAnswer * 5 +
					(20 - nSquaresClosed) * 10;
				Levels.score = FinalScore;

				ScorePanel.SetActive (true);

				if (Application.systemLanguage == SystemLanguage.Portuguese)
				{
				// The right-answer count is 80 (20 squares of 4 questions) minus the wrong
				// answers.
				nQuestionsRightText.text = "Acertou em " + (80 - wrongAnswer) + " perguntas de 80";
					totalTimeText.text = "Num tempo total de " + TotalTime.ToString ("0.00") + " s";
					closedNSquares.text = "Conseguiu fechar" + nSquaresClosed + " quadrados";
				penalizationText.text = "Com uma penalização de: " + (wrongAnswer * 5) + " s pelas respostas erradas e de " + ((20 - nSquaresClosed) * 10) + " s pelos quadrados não fechados";
					finalScoreText.text = "Score Final" + "\n" +
						"<color=#ff677f>" + "*** " + "</color>" + FinalScore.ToString ("0.00") + 
						"<color=#ff677f>" + " ***" + "</color>";
				}
				else if (Application.systemLanguage == SystemLanguage.Spanish)
				{
				nQuestionsRightText.text = "Correcto: " + (80 - wrongAnswer) + " en 80 Preguntas";
					totalTimeText.text = "En un tiempo total de " + TotalTime.ToString ("0.00") + " s";
					closedNSquares.text = "Cerrado " + nSquaresClosed + " Cuadrado";
				penalizationText.text = "Su penalización es " + (wrongAnswer * 5) + " s por las respuestas equivocadas y " + ((20 - nSquaresClosed) * 10) + " s por los cuadrados no cerrados";
					finalScoreText.text = "Su puntuación es:" + "\n" +
						"<color=#ff677f>" + "*** " + "</color>" + FinalScore.ToString ("0.00") + 
						"<color=#ff677f>" + " ***" + "</color>";
				}
				else
				{
				nQuestionsRightText.text = (80 - wrongAnswer) + " questions right in 80";
					totalTimeText.text = "Total time of " + TotalTime.ToString ("0.00");
					closedNSquares.text = "Closed " + nSquaresClosed + " Squares";
				penalizationText.text = "Penalization: " + (wrongAnswer * 5) + " s (questions wrong) and " + ((20 - nSquaresClosed) * 10) + " s (unclosed Squares)";
					finalScoreText.text = "Final Score" + "\n" +
						"<color=#ff677f>" + "*** " + "</color>" + FinalScore.ToString ("0.00") + 
						"<color=#ff677f>" + " ***" + "</color>";
				}
			}

		} 
		else if (Levels.game == 8) // Rapidex
		{
			GenerateQuestion ();

		} 
		else if (isXFactor) // 80 Sq. // Question Insanity // Cube My Mind
		{
			// The timed modes also stop after 20 squares, but through GameOver instead of the
			// inline time score.
			if (NumberOfSquaresShown <= 20) 
			{
				GenerateQuestion ();
			} 
			else 
			{
				gameOver = true;
				GameOver();
				// Returning skips the counter update, so the last square number stays on screen.
				return;
			}

		}

		if (Levels.game == 7) // 20 Squares
		{
			// Counts down, so square 1 shows 20 and square 20 shows 1.
			numberOfSquaresText.text = (20 - NumberOfSquaresShown + 1).ToString ();
		}
		else
		{
			numberOfSquaresText.text = NumberOfSquaresShown.ToString ();
		}
	}

	/// <summary>
	/// Re-enables all 16 buttons and returns the four quad tints to the color stored in Start.
	/// </summary>
	void ResetButtonsState()
	{
		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad1 [i].interactable = true;
			UI_Button_mathAnswersQuad2 [i].interactable = true;
			UI_Button_mathAnswersQuad3 [i].interactable = true;
			UI_Button_mathAnswersQuad4 [i].interactable = true;
		}

		for (int j = 0; j < 4; j++) {
			WrongAndRightColorForQuad [j].GetComponent<Image> ().color = questionDefaultColor;
		}

	}

	/// <summary>
	/// Order matters for each operation: NumbersGenerator must produce the numbers first,
	/// GetRandomAnswers builds the options, Save copies the options and Result, and the content
	/// setter reads FirstNumber and SecondNumber before the next operation replaces them.
	/// </summary>
	void GenerateQuestion()
	{
		NumbersGenerator.Sum ();
		GetRandomAnswers ();
		SaveQuestionsAndAnswers_Sum ();
		Sum_setUIElementsWithContent ();

		NumbersGenerator.Subtraction ();
		GetRandomAnswers ();
		SaveQuestionsAndAnswers_Sub ();
		Sub_setUIElementsWithContent ();

		NumbersGenerator.Multiplication ();
		GetRandomAnswers ();
		SaveQuestionsAndAnswers_Mult ();
		Mult_setUIElementsWithContent ();

		NumbersGenerator.Division ();
		GetRandomAnswers ();
		SaveQuestionsAndAnswers_Div ();
		Div_setUIElementsWithContent ();
	}

	void SaveQuestionsAndAnswers_Sum()
	{
		//Answers
		for (int i = 0; i < 4; i++) {
			mathAnswer1Quad [i] = mathAnswersProv [i];
		}
		//Result
		sumResult = NumbersGenerator.Result;
	}

	void SaveQuestionsAndAnswers_Sub()
	{
		//Answers
		for (int i = 0; i < 4; i++) {
			mathAnswer2Quad [i] = mathAnswersProv [i];
		}
		//Result
		subResult = NumbersGenerator.Result;
	}

	void SaveQuestionsAndAnswers_Mult()
	{
		//Answers
		for (int i = 0; i < 4; i++) {
			mathAnswer3Quad [i] = mathAnswersProv [i];
		}
		//Result
		multResult = NumbersGenerator.Result;
	}

	void SaveQuestionsAndAnswers_Div()
	{
		//Answers
		for (int i = 0; i < 4; i++) {
			mathAnswer4Quad [i] = mathAnswersProv [i];
		}
		//Result
		divResult = NumbersGenerator.Result;
	}

	void Sum_setUIElementsWithContent()
	{
		UI_Text_mathQuestion [0].text = NumbersGenerator.FirstNumber + " + " + NumbersGenerator.SecondNumber + " = ? ";

		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad1 [i].GetComponentInChildren<Text> ().text = mathAnswer1Quad [i].ToString();

		}
	}

	/// <summary>
	/// The blank state also disables the buttons, so no answer can be given during the pause.
	/// </summary>
	void Sum_setUIElementsWithInterrogationsMarks()
	{
	UI_Text_mathQuestion [0].text = "???";

	for (int i = 0; i < 4; i++) {
		UI_Button_mathAnswersQuad1 [i].GetComponentInChildren<Text> ().text = "??";
		UI_Button_mathAnswersQuad1 [i].interactable = false;

	}
	}

	void Sub_setUIElementsWithContent()
	{
		UI_Text_mathQuestion [1].text = NumbersGenerator.FirstNumber + " - " + NumbersGenerator.SecondNumber + " = ? ";

		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad2 [i].GetComponentInChildren<Text> ().text = mathAnswer2Quad [i].ToString();

		}
	}

	void Sub_setUIElementsWithInterrogationsMarks()
	{
		UI_Text_mathQuestion [1].text = "???";

		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad2 [i].GetComponentInChildren<Text> ().text = "??";
			UI_Button_mathAnswersQuad2 [i].interactable = false;

		}
	}

	void Mult_setUIElementsWithContent()
	{
		UI_Text_mathQuestion [2].text = NumbersGenerator.FirstNumber + " x " + NumbersGenerator.SecondNumber + " = ? ";

		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad3 [i].GetComponentInChildren<Text> ().text = mathAnswer3Quad [i].ToString();

		}
	}

	void Mult_setUIElementsWithInterrogationsMarks()
	{
		UI_Text_mathQuestion [2].text = "???";

		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad3 [i].GetComponentInChildren<Text> ().text = "??";
			UI_Button_mathAnswersQuad3 [i].interactable = false;

		}
	}

	void Div_setUIElementsWithContent()
	{
		UI_Text_mathQuestion [3].text = NumbersGenerator.FirstNumber + " : " + NumbersGenerator.SecondNumber + " = ? ";

		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad4 [i].GetComponentInChildren<Text> ().text = mathAnswer4Quad [i].ToString();

		}
	}

	void Div_setUIElementsWithInterrogationsMarks()
	{
		UI_Text_mathQuestion [3].text = "???";

		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad4 [i].GetComponentInChildren<Text> ().text = "??";
			UI_Button_mathAnswersQuad4 [i].interactable = false;

		}
	}

	/// <summary>
	/// Places NumbersGenerator.Result in a random slot from 0 to 3 (the upper bound of the integer
	/// Random.Range is excluded) and fills the other three slots in order from the wrong answers.
	/// For example, if RandomIndex is 2, slots 0, 1 and 3 get wrongAnswersArray[0], [1] and [2].
	/// </summary>
	void GetRandomAnswers()
	{
		int RandomIndex = Random.Range(0, mathAnswersProv.Length);

		mathAnswersProv [RandomIndex] = NumbersGenerator.Result;

		NumbersGenerator.RandomiseAnswers ();

		int i = 0;

		for (int j = 0; j < mathAnswersProv.Length; j++) 
		{
			if (j != RandomIndex) 
			{
				mathAnswersProv [j] = NumbersGenerator.wrongAnswersArray [i];
				i++;
			}
		}
	}

	/// <summary>
	/// Grades one button press: buttonPosition / 4 picks the quad and buttonPosition % 4 picks the
	/// option. For example, 6 checks option 2 of the subtraction quad.
	/// </summary>
	public void CheckResult(int buttonPosition)
	{
		
		switch (buttonPosition/4)
		{
			case 0: //Sum
			{
				if(mathAnswer1Quad[buttonPosition%4] == sumResult)
					RightAnswer(buttonPosition);
				else
					WrongAnswer(buttonPosition);

				// Disabling the quad after its first answer makes each quad count once toward
				// nQuadClosed.
				for (int i = 0; i < 4; i++) {
					UI_Button_mathAnswersQuad1 [i].interactable = false;
				}
			}
			break;
			case 1: //Sub
			{
				if(mathAnswer2Quad[buttonPosition%4] == subResult)
					RightAnswer(buttonPosition);
				else
					WrongAnswer(buttonPosition);

				for (int i = 0; i < 4; i++) {
					UI_Button_mathAnswersQuad2 [i].interactable = false;
				}
			}
			break;
			case 2: //Mult
			{
				if(mathAnswer3Quad[buttonPosition%4] == multResult)
					RightAnswer(buttonPosition);
				else
					WrongAnswer(buttonPosition);

				for (int i = 0; i < 4; i++) {
					UI_Button_mathAnswersQuad3 [i].interactable = false;
				}
			}
			break;
			case 3: //Div
			{
				if(mathAnswer4Quad[buttonPosition%4] == divResult)
					RightAnswer(buttonPosition);
				else
					WrongAnswer(buttonPosition);

				for (int i = 0; i < 4; i++) {
					UI_Button_mathAnswersQuad4 [i].interactable = false;
				}
			}
			break;
			default:
			{}
			break;
		}

		nQuadClosed++;
		// After all four quads are answered, the square counts as closed only if all four answers
		// were right.
		if (nQuadClosed >= 4) 
		{
			if (rightAnswersPerSquare >= 4) 
			{
				nSquaresClosed++;
			}

			// The timed modes do not advance on answers; they wait for Update to blank the square
			// when its time runs out.
			if(isXFactor == false)
				NextContentfullGameLoop ();
		}
	}

	void RightAnswer(int buttonPosition)
	{
		absoluteRightAnswer++;
		rightAnswersPerSquare++;

		gameSounds.PlayRightAnswer ();
		// Same blue as the game name, marking a right answer on this quad.
		WrongAndRightColorForQuad [buttonPosition/4].GetComponent<Image> ().color = new Color32(102, 204, 255, 255);
	}

	void WrongAnswer(int buttonPosition)
	{
		wrongAnswer++;

		gameSounds.PlayWrongAnswer ();
		// Same pink as the square counter, marking a wrong answer on this quad.
		WrongAndRightColorForQuad [buttonPosition/4].GetComponent<Image>().color = new Color32(255, 103, 125, 255);

	}
}
