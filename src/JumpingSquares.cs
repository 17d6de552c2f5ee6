/*
 * Runs a timed arithmetic quiz on four answer panels: addition, subtraction, multiplication and
 * division. Each cycle blanks every panel, waits, then fills one randomly chosen panel with a
 * question and four answer buttons. Start sets the timings from Levels.game and starts the cycle.
 * NextEmptyGameLoop blanks the panels and starts a coroutine that waits, then calls
 * NextContentfullGameLoop; Update calls NextEmptyGameLoop again once the question has been shown
 * long enough. CheckResult scores the one answer a panel allows. Levels 9 to 11 end after 25
 * questions, level 12 runs until two lives are lost, and GameOver writes the score to
 * Levels.score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class JumpingSquares : MonoBehaviour
{
    /// <summary>
    /// Background image of each panel, indexed 0 to 3 in the order sum, subtraction,
    /// multiplication, division; it turns blue or red to show an answer's outcome.
    /// </summary>
    public Image[] WrongAndRightColorForQuad;

    // Initializing Math related variables
    public Text[] UI_Text_mathQuestion;
	private int sumResult;
	private int subResult;
	private int multResult;
	private int divResult;
	/// <summary>
	/// Answer values shown on each panel's buttons, kept per panel so that CheckResult compares
	/// against the values actually displayed; mathAnswersProv is the scratch buffer that
	/// GetRandomAnswers fills before one of these copies it.
	/// </summary>
	private int[] mathAnswer1Quad = new int[4];
	private int[] mathAnswer2Quad = new int[4];
	private int[] mathAnswer3Quad = new int[4];
	private int[] mathAnswer4Quad = new int[4];
	private int[] mathAnswersProv = new int[4]; 
	private int[] results = new int[4];

	/// <summary>
	/// Four buttons per panel; CheckResult addresses them as panel * 4 + button, so button 2 of the
	/// multiplication panel is 2 * 4 + 2 = 10.
	/// </summary>
	public Button[] UI_Button_mathAnswersQuad1;
	public Button[] UI_Button_mathAnswersQuad2;
	public Button[] UI_Button_mathAnswersQuad3;
	public Button[] UI_Button_mathAnswersQuad4;

	private int indexQuestionResults = 0;

    private int displayIndexAnswers = 0; 

	private bool isAddSub = false; 
	private bool isSum = false; 
	private bool isMult = false;

	/// <summary>
	/// Right answers in the current square of four panels; CheckResult needs it to reach 4 to close
	/// a square.
	/// </summary>
	private int rightAnswersPerSquare = 0; 

    public GameObject ScorePanel;
    private float startTime;
    private int nQuadClosed;
    /// <summary>
    /// Questions generated so far; in levels 9 to 11 it is also what ends the game after 25.
    /// </summary>
    private int NumberOfSquaresShown;
    private int nSquaresClosed;
    private int wrongAnswer;

    [SerializeField]
    private GameSounds gameSounds;
    private Color questionDefaultColor;

    public Text nQuestionsRightText;
    public Text totalTimeText;
    public Text closedNSquares;
    public Text penalizationText;
    public Text finalScoreText;
    public Text gameNameText;
    public Text numberOfSquaresText;

    private bool gameOver = false;

    /// <summary>
    /// Total right answers over the whole game, used by the final score; unlike
    /// rightAnswersPerSquare it is never reset.
    /// </summary>
    private int absoluteRightAnswer;

    /// <summary>
    /// False while the coroutine waits, so Update cannot start another cycle in the middle of a
    /// freeze.
    /// </summary>
    private bool canControlNextCicle = false;

    /// <summary>
    /// Seconds a question stays visible (jump) and seconds all panels stay blank before it (wait);
    /// Start sets both per level and the cycle rewrites them.
    /// </summary>
    public float xJumpingTime;
    public float xWaitingTime;
    /// <summary>
    /// Keeps the level's wait time while the first freeze uses its fixed 3 seconds.
    /// </summary>
    private float levelWaitingTime;

    private float lastLoopTime;

    private bool isFirstFreeze = true;

    private bool isGame =false;

    /// <summary>
    /// Right-answer streak in endless mode; any wrong answer or lost life sets it back to 0.
    /// </summary>
    private int nOfRigthAnswersInRowForLife = 0;

    private int nLives = 2;

    private bool isAttempt = false;

    /// <summary>
    /// Cycles in a row in endless mode where no panel was answered; the fifth costs a life.
    /// </summary>
    private int nOfQuestionsWithoutAnswer = 0;

    public GameObject playerHeart1;
    public GameObject playerHeart2;

    /// <summary>
    /// Levels 9 to 11 shorten both times step by step; level 12 also turns on endless mode. Any
    /// other level keeps the inspector values and runs as a 25-question game.
    /// </summary>
    void Start()
    {
        switch (Levels.game)
        {
            case 9:
                xJumpingTime = 2.2f;
                xWaitingTime = 2.6f;
                break;
            case 10:
                xJumpingTime = 1.6f;
                xWaitingTime = 2.0f;
                break;
            case 11:
                xJumpingTime = 1.1f;
                xWaitingTime = 1.5f;
                break;
            case 12:
                xJumpingTime = 0.8f;
                xWaitingTime = 0.1f;
                isGame = true;
                break;
        }
        lastLoopTime = Time.time;
        startTime = Time.time;
        // All four panels are later reset to this colour, which is read from the first panel only.
        questionDefaultColor = WrongAndRightColorForQuad[0].GetComponent<Image>().color;
        if (isGame)
        {
            gameNameText.gameObject.SetActive(false);
            numberOfSquaresText.text = "0";
            playerHeart1.SetActive(true);
            playerHeart2.SetActive(true);
        }
        else
        {
            // NumberOfSquaresShown is still 0 here, so the counter starts at 25.
            numberOfSquaresText.text = (25 - NumberOfSquaresShown).ToString();
            if(Application.systemLanguage == SystemLanguage.Portuguese)
            {
                gameNameText.text = "Q. Sal.";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                gameNameText.text = "C. Sal.";
            }
            else
            {
                gameNameText.text = "Jump. Sq.";
            }
        }
        NextEmptyGameLoop();
    }

    void Update()
    {
        // Example at level 10: a question shown at 10.0 s is blanked on the first frame at or
        // after 11.6 s. lastLoopTime is set when the question appears, so the freeze does not
        // count toward xJumpingTime.
        if (canControlNextCicle && gameOver==false && Time.time - lastLoopTime >= xJumpingTime)
        {
            NextEmptyGameLoop();
        }
    }

    /// <summary>
    /// Reached from the 25-question limit or from losing the last life; later cycles stop because
    /// Update, NextEmptyGameLoop and NextContentfullGameLoop all check gameOver.
    /// </summary>
    void GameOver()
    {
        gameOver = true;
        if (isGame)
        {
            playerHeart1.SetActive(false);
            playerHeart2.SetActive(false);
        }
        // Worked example: 2 closed squares, 30 right and 4 wrong give 20 + 60 - 20 = 60.
        float fScore = nSquaresClosed * 10 + absoluteRightAnswer * 2 - wrongAnswer * 5;
        // The score can be negative, since each wrong answer costs 5 while a right one adds only
        // 2.
        Levels.score = fScore;
        ScorePanel.SetActive(true);
        if(Application.systemLanguage == SystemLanguage.Portuguese)
        {
            nQuestionsRightText.text = "Acertou em " + absoluteRightAnswer + " perguntas";
            totalTimeText.text = "Falhou" + wrongAnswer + " pergunta(s)";
            closedNSquares.text = "Com uma penalização de: " + wrongAnswer*5;
            penalizationText.text = string.Empty;
            // The same penalty of 5 per wrong answer as in fScore is shown, and the score is
            // printed with two decimals, so 60 reads "60.00" between coloured asterisks.
            finalScoreText.text = "Score Final" + '\n' + "<color=#ff677f>*** </color>" + fScore.ToString("0.00") + "<color=#ff677f> ***</color>";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            nQuestionsRightText.text = "Correcto: " + absoluteRightAnswer + " Preguntas";
            totalTimeText.text = "Incorrecto: " + wrongAnswer + " Preguntas";
            closedNSquares.text = "Su penalización es: " + wrongAnswer*5;
            penalizationText.text = string.Empty;
            finalScoreText.text = "Su puntuación es" + '\n' + "<color=#ff677f>*** </color>" + fScore.ToString("0.00") + "<color=#ff677f> ***</color>";
        }
        else
        {
            nQuestionsRightText.text = absoluteRightAnswer + " questions right";
            totalTimeText.text = wrongAnswer + " questions wrong";
            closedNSquares.text = "Penalization: " + wrongAnswer * 5;
            penalizationText.text = string.Empty;
            finalScoreText.text = "Final Score" + '\n' + "<color=#ff677f>*** </color>" + fScore.ToString("0.00") + "<color=#ff677f> ***</color>";
        }
    }

   

    /// <summary>
    /// Runs when a freeze ends. It counts the new question, resets a finished square and then fills
    /// one panel, unless the game has ended.
    /// </summary>
    private void NextContentfullGameLoop()
    {
        // Counted before the limit check, so the 26th call is the one that ends a 25-question
        // game.
        NumberOfSquaresShown++;

        indexQuestionResults = 0;

        displayIndexAnswers = 0;

        // A square is four answered panels; its counts start again only after its fourth answer.
        if (nQuadClosed >= 4)
        {
            rightAnswersPerSquare = 0;
            nQuadClosed = 0;
        }

        if (isGame)
        {
            if (gameOver == false)
            {
                GenerateQuestion();
            }
        }
        else
        {
            // True for counts 1 to 25; at 26 the expression is 0 and GameOver runs instead of a
            // 26th question.
            if(25- NumberOfSquaresShown+1>0)
            {
                GenerateQuestion();
            }
            else
            {
                GameOver();
            }
        }
        if (isGame)
        {
            numberOfSquaresText.text = NumberOfSquaresShown.ToString();
        }
        else
        {
            // Shows questions left including the current one: the first question shows 25 and the
            // last shows 1.
            numberOfSquaresText.text = (25 - NumberOfSquaresShown + 1).ToString();
        }
        gameSounds.PlayNextQuestion();
    }

    /// <summary>
    /// Starts a cycle: every panel is blanked and locked, the freeze length is chosen, and the
    /// coroutine is started unless the game has ended.
    /// </summary>
    void NextEmptyGameLoop()
    {
        gameSounds.PlaySquareChange();
        canControlNextCicle = false;
        MakeAllInterrogations();
        // The very first freeze always lasts 3 seconds whatever the level set; the later ones keep
        // the level's time. In endless mode the later freezes are random, between 0.01 and 2 seconds.
        if (isFirstFreeze)
        {
            levelWaitingTime = xWaitingTime;
            xWaitingTime = 3.0f;
            isFirstFreeze = false;
        }
        else if (isGame)
        {
            // isAttempt describes the question just blanked. CheckResult sets it, and it is
            // cleared below so every cycle starts unanswered.
            if (isAttempt)
            {
                nOfQuestionsWithoutAnswer = 0;
            }
            else
            {
                nOfQuestionsWithoutAnswer++;
                // Five unanswered questions in a row cost one life, and the count starts again
                // from 0.
                if(nOfQuestionsWithoutAnswer>4)
                {
                    TakeLife();
                    nOfQuestionsWithoutAnswer = 0;
                    if (nLives <= 0)
                    {
                        GameOver();
                    }
                }
            }
            isAttempt = false;
            xWaitingTime = Random.Range(0.01f, 2.0f);
        }
        else
        {
            xWaitingTime = levelWaitingTime;
        }
        // Without this check a lost last life would still schedule another question after
        // GameOver.
        if (gameOver == false)
        {
            StartCoroutine(NextEmptyGameLoopDelay());
        }        
    }

    /// <summary>
    /// Waits out the freeze, then restarts the jump timer and lets Update control the next cycle
    /// before the question is shown.
    /// </summary>
    private IEnumerator NextEmptyGameLoopDelay()
    {
        yield return new WaitForSeconds(xWaitingTime);
        lastLoopTime = Time.time;
        canControlNextCicle = true; 
        if (isGame)
        {
            // Each endless-mode question gets its own visible time between 0.8 and 1.6 seconds.
            xJumpingTime = Random.Range(0.8f, 1.6f);
        }
        NextContentfullGameLoop();
    }

    /// <summary>
    /// Also makes every answer button non-interactable, so no panel can be answered during a
    /// freeze.
    /// </summary>
    void MakeAllInterrogations()
	{
        Sum_setUIElementsWithInterrogationsMarks();
        Sub_setUIElementsWithInterrogationsMarks();
        Mult_setUIElementsWithInterrogationsMarks();
        Div_setUIElementsWithInterrogationsMarks();
    }

    /// <summary>
    /// Unlocks one panel's buttons and clears its right or wrong colour; GenerateQuestion calls
    /// only the one for the panel it has just filled.
    /// </summary>
    private void ResetButtonsStateQuad1()
    {
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad1[i].interactable = true;
        }
        WrongAndRightColorForQuad[0].GetComponent<Image>().color = questionDefaultColor;
    }
    private void ResetButtonsStateQuad2()
    {
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad2[i].interactable = true;
        }
        WrongAndRightColorForQuad[1].GetComponent<Image>().color = questionDefaultColor;
    }
    private void ResetButtonsStateQuad3()
    {
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad3[i].interactable = true;
        }
        WrongAndRightColorForQuad[2].GetComponent<Image>().color = questionDefaultColor;
    }
    private void ResetButtonsStateQuad4()
    {
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad4[i].interactable = true;
        }
        WrongAndRightColorForQuad[3].GetComponent<Image>().color = questionDefaultColor;
    }

    /// <summary>
    /// Random.Range with int bounds excludes 4, so one of the four panels is picked. Each case
    /// keeps the order: generate the numbers, place the answers, copy them and the result into the
    /// panel's fields, show them, then unlock the buttons.
    /// </summary>
    void GenerateQuestion() {
		switch (UnityEngine.Random.Range (0, 4)) {
		case 0: 
			NumbersGenerator.Sum ();
			GetRandomAnswers ();
			SaveQuestionsAndAnswers_Sum();
			Sum_setUIElementsWithContent ();
                ResetButtonsStateQuad1();
                break;
		case 1: 
			NumbersGenerator.Subtraction ();
			GetRandomAnswers ();
			SaveQuestionsAndAnswers_Sub();
			Sub_setUIElementsWithContent ();
                ResetButtonsStateQuad2();
			break;
		case 2: 
			NumbersGenerator.Multiplication ();
			GetRandomAnswers ();
			SaveQuestionsAndAnswers_Mult();
			Mult_setUIElementsWithContent ();
                ResetButtonsStateQuad3();
			break;
		case 3: 
			NumbersGenerator.Division ();
			GetRandomAnswers ();
			SaveQuestionsAndAnswers_Div();
			Div_setUIElementsWithContent ();
                ResetButtonsStateQuad4();
			break;
		}
	}

    #region Save results and answers

    /// <summary>
    /// Copies the buffer rather than keeping it, since the next question overwrites mathAnswersProv
    /// while this panel's values must stay for CheckResult.
    /// </summary>
    void SaveQuestionsAndAnswers_Sum() {
        for (int i = 0; i < 4; i++)
        {
            mathAnswer1Quad[i] = mathAnswersProv[i];
        }
        sumResult = NumbersGenerator.Result; 
    }

    void SaveQuestionsAndAnswers_Sub()
    {
        for (int i = 0; i < 4; i++)
        {
            mathAnswer2Quad[i] = mathAnswersProv[i];
        }
        subResult = NumbersGenerator.Result;
    }

    void SaveQuestionsAndAnswers_Mult()
    {
        for (int i = 0; i < 4; i++)
        {
            mathAnswer3Quad[i] = mathAnswersProv[i];
        }
        multResult = NumbersGenerator.Result;
    }

    void SaveQuestionsAndAnswers_Div()
    {
        for (int i = 0; i < 4; i++)
        {
            mathAnswer4Quad[i] = mathAnswersProv[i];
        }
        divResult = NumbersGenerator.Result;
    }
    #endregion

    #region Set UI elements
    /// <summary>
    /// Reads FirstNumber and SecondNumber from NumbersGenerator, so it must run before
    /// NumbersGenerator produces another question.
    /// </summary>
    void Sum_setUIElementsWithContent() {
		// Setting questions in UI elements
		UI_Text_mathQuestion [0].text = NumbersGenerator.FirstNumber.ToString () + " + " + NumbersGenerator.SecondNumber.ToString () + " = ? ";
		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad1[i].GetComponentInChildren<Text> ().text = mathAnswer1Quad [i].ToString (); 
		}
	}

	/// <summary>
	/// Leaves the answer arrays untouched; only the display and interactivity change.
	/// </summary>
	void Sum_setUIElementsWithInterrogationsMarks() {
		// Setting questions in UI elements
		UI_Text_mathQuestion [0].text = "???";
		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad1[i].GetComponentInChildren<Text> ().text = "??"; 
			UI_Button_mathAnswersQuad1[i].interactable = false;
		}
	}



	void Sub_setUIElementsWithContent() {
		// Setting questions in UI elements
		UI_Text_mathQuestion [1].text = NumbersGenerator.FirstNumber.ToString () + " - " + NumbersGenerator.SecondNumber.ToString () + " = ? ";
		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad2[i].GetComponentInChildren<Text> ().text = mathAnswer2Quad [i].ToString (); 
		}
	}

	void Sub_setUIElementsWithInterrogationsMarks() {
		// Setting questions in UI elements
		UI_Text_mathQuestion [1].text = "???";
		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad2[i].GetComponentInChildren<Text> ().text = "??"; 
			UI_Button_mathAnswersQuad2[i].interactable = false;

        }
	}

	void Mult_setUIElementsWithContent() {
		// Setting questions in UI elements
		UI_Text_mathQuestion [2].text = NumbersGenerator.FirstNumber.ToString () + " x " + NumbersGenerator.SecondNumber.ToString () + " = ? ";
		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad3[i].GetComponentInChildren<Text> ().text = mathAnswer3Quad [i].ToString (); 
		}
	}

	void Mult_setUIElementsWithInterrogationsMarks() {
		// Setting questions in UI elements
		UI_Text_mathQuestion [2].text = "???";
		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad3[i].GetComponentInChildren<Text> ().text = "??"; 
			UI_Button_mathAnswersQuad3[i].interactable = false;
        }
	}

	void Div_setUIElementsWithContent() {
		// Setting questions in UI elements
		UI_Text_mathQuestion [3].text = NumbersGenerator.FirstNumber.ToString () + " : " + NumbersGenerator.SecondNumber.ToString () + " = ? ";
		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad4[i].GetComponentInChildren<Text> ().text = mathAnswer4Quad [i].ToString (); 
		}
	}

	void Div_setUIElementsWithInterrogationsMarks() {
		// Setting questions in UI elements
		UI_Text_mathQuestion [3].text = "???";
		for (int i = 0; i < 4; i++) {
			UI_Button_mathAnswersQuad4[i].GetComponentInChildren<Text> ().text = "??"; 
			UI_Button_mathAnswersQuad4[i].interactable = false;
		}
	}
    #endregion
    
	/// <summary>
	/// The right answer goes to a random slot from 0 to 3, and the three wrong answers from
	/// NumbersGenerator fill the other slots in order.
	/// </summary>
	void GetRandomAnswers()
	{ 
		// In a random position there appear the right anwer
		int randomPosition = UnityEngine.Random.Range (0, mathAnswersProv.Length); 
		mathAnswersProv [randomPosition] = NumbersGenerator.Result;
		
		// get 3 random answers
		NumbersGenerator.RandomiseAnswers();
		
		// j counts only the slots filled with wrong answers. With the right answer in slot 2,
		// slots 0, 1 and 3 get wrong answers 0, 1 and 2.
		int j = 0; 
		// then insert the wrong answers in the other indexes
		for (int i = 0; i < mathAnswersProv.Length; i++)
		{
			if (i != randomPosition)
			{
				mathAnswersProv [i] = NumbersGenerator.wrongAnswersArray [j];			
				j++; 
			}
		}
	}

	/// <summary>
	/// buttonPosition / 4 chooses the panel and buttonPosition % 4 the button in it. For example 13
	/// gives panel 3, division, and button 1, checked against divResult.
	/// </summary>
	public void CheckResult(int buttonPosition)
	{
        switch (buttonPosition / 4)
        {
            case 0:
                if (mathAnswer1Quad[(buttonPosition) % 4] == sumResult)
                {
                    RightAnswer(buttonPosition);
                }
                else
                {
                    WrongAnswer(buttonPosition);
                }
                // One answer per panel: all four buttons lock after any choice, right or wrong.
                for (int i = 0; i < 4; i++)
                {
                    UI_Button_mathAnswersQuad1[i].interactable = false;
                }
                break;
            case 1:
                if (mathAnswer2Quad[(buttonPosition) % 4] == subResult)
                {
                    RightAnswer(buttonPosition);
                }
                else
                {
                    WrongAnswer(buttonPosition);
                }
                for (int i = 0; i < 4; i++)
                {
                    UI_Button_mathAnswersQuad2[i].interactable = false;
                }
                break;
            case 2:
                if (mathAnswer3Quad[(buttonPosition) % 4] == multResult)
                {
                    RightAnswer(buttonPosition);
                }
                else
                {
                    WrongAnswer(buttonPosition);
                }
                for (int i = 0; i < 4; i++)
                {
                    UI_Button_mathAnswersQuad3[i].interactable = false;
                }
                break;
            case 3:
                if (mathAnswer4Quad[(buttonPosition) % 4] == divResult)
                {
                    RightAnswer(buttonPosition);
                }
                else
                {
                    WrongAnswer(buttonPosition);
                }
                for (int i = 0; i < 4; i++)
                {
                    UI_Button_mathAnswersQuad4[i].interactable = false;
                }
                break;
        }
		// This counts every answered panel, one a cycle, right or wrong. A square counts as closed
		// when four panels were answered and all four answers were right.
		nQuadClosed++;
        if (nQuadClosed >= 4 && rightAnswersPerSquare>=4)
        {
            nSquaresClosed++;
        }
        isAttempt = true;
    }

    /// <summary>
    /// In endless mode a streak of 10 restores a life only when one is missing; otherwise the
    /// streak falls back to 4, so 6 more right answers are needed to try again.
    /// </summary>
    private void RightAnswer(int buttonPosition)
    {
        if (isGame)
        {
            nOfRigthAnswersInRowForLife++;
            if (nOfRigthAnswersInRowForLife >= 10)
            {
                nOfRigthAnswersInRowForLife = 4;
                if (nLives == 1)
                {
                    GiveLife();
                    nOfRigthAnswersInRowForLife = 0;
                }
            }
        }
        absoluteRightAnswer++;
        rightAnswersPerSquare++;
        gameSounds.PlayRightAnswer();
        // Colours the panel chosen by buttonPosition / 4 light blue.
        WrongAndRightColorForQuad[(buttonPosition) / 4].GetComponent<Image>().color = new Color32(102, 204, 255, 255);
    }

    private void WrongAnswer(int buttonPosition)
    {
        wrongAnswer++;
        gameSounds.PlayWrongAnswer();
        WrongAndRightColorForQuad[(buttonPosition) / 4].GetComponent<Image>().color = new Color32(255, 103, 125, 255);
        if (isGame)
        {
            nOfRigthAnswersInRowForLife = 0;
            // Every wrong answer in endless mode costs a life, so two wrong answers end the game
            // if no life was won back.
            TakeLife();
            if (nLives <= 0)
            {
                GameOver();
            }
        }
    }

    /// <summary>
    /// Going from 2 lives to 1 hides the second heart; at 0 the hearts stay as they are until
    /// GameOver hides both.
    /// </summary>
    public void TakeLife()
    {
        nLives--;
        if (nLives == 1)
        {
            playerHeart1.SetActive(true);
            playerHeart2.SetActive(false);
        }
        nOfRigthAnswersInRowForLife = 0;
    }

    /// <summary>
    /// Called only when one life is left, so it brings the count back to 2 and shows both hearts.
    /// </summary>
    public void GiveLife()
    {
        gameSounds.PlayNewLifeSound();
        nLives++;
        if (nLives == 2)
        {
            playerHeart1.SetActive(true);
            playerHeart2.SetActive(true);
        }
        nOfRigthAnswersInRowForLife = 0;        
    }
}
