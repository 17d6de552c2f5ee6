/*
 * Runs a timed four-operation arithmetic quiz: each round shows a "square" of four quads (sum,
 * subtraction, multiplication, division), each with one question and four answer buttons, then
 * blanks them with question marks before the next round. Start picks the difficulty and calls
 * NextEmptyGameLoop, which blanks the board, charges a life for an incomplete square, and starts a
 * coroutine that waits, runs CheckLevels and fills the next square via NextContentfullGameLoop.
 * Update then waits until the square's time has run out and loops back to NextEmptyGameLoop.
 * Button clicks go through CheckResult into RightAnswer or WrongAnswer, which update the shared
 * counters that GameOver turns into a final score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UltimateGame : MonoBehaviour
{
    /// <summary>
    /// Background images of the four quads, indexed like the quads (0 sum, 1 subtraction, 2
    /// multiplication, 3 division); recolored per answer and restored to questionDefaultColor each
    /// round.
    /// </summary>
    public Image[] WrongAndRightColorForQuad;

    //SomAnswer
    int sumResult;
    int subResult;
    int multResult;
    int divResult;

    /// <summary>
    /// Question labels, one per quad in the same order as WrongAndRightColorForQuad.
    /// </summary>
    public UnityEngine.UI.Text[] UI_Text_mathQuestion = new UnityEngine.UI.Text[4];

    /// <summary>
    /// Per-quad copies of the four shuffled choices; CheckResult compares the clicked entry against
    /// sumResult, subResult, multResult or divResult.
    /// </summary>
    int[] mathAnswer1Quad = new int[4];
    int[] mathAnswer2Quad = new int[4];
    int[] mathAnswer3Quad = new int[4];
    int[] mathAnswer4Quad = new int[4];
    public Button[] UI_Button_mathAnswersQuad1;  //place to get multiple choice answers on quad 1
    public Button[] UI_Button_mathAnswersQuad2; //place to get multiple choice answers on quad 2
    public Button[] UI_Button_mathAnswersQuad3; //place to get multiple choice answers on quad 3
    public Button[] UI_Button_mathAnswersQuad4; //place to get multiple choice answers on quad 4
    //Array of Answers
    int[] mathAnswersProv = new int[4];
    //Save Results
    int[] results = new int[4];
    int indexQuestionResults = 0;
    int displayIndexAnswers = 0;

    bool isAddSub = false;
    bool isSum = false;
    bool isMult = false;

    /// <summary>
    /// Right answers in the current square, reset to 0 each round; a value of 4 means every quad
    /// was answered correctly.
    /// </summary>
    int rightAnswersPerSquare = 0;
    //Score
    
    public GameObject ScorePanel;
    float startTime;

    //Close Quad
    int nQuadClosed = 0;
    //Rounds of generated wuestions
    int NumberOfSquaresShown = 0;
    //Number of closed squares
    int nSquaresClosed = 0;
    //Bad Answer penalty
    int wrongAnswer = 0;

    /// <summary>
    /// True until the first NextEmptyGameLoop call, so the opening blank phase neither costs a life
    /// nor uses the shorter wait.
    /// </summary>
    private bool isFirstFreeze = true;
    [SerializeField]
    GameSounds gameSounds;

    /// <summary>
    /// Captured in Start from quad 0's background and reused to restore all four quads, so quad 0's
    /// color in the scene sets the neutral color for every quad.
    /// </summary>
    Color questionDefaultColor;

    public UnityEngine.UI.Text nQuestionsRightText;
    public UnityEngine.UI.Text totalTimeText;
    public UnityEngine.UI.Text closedNSquares;
    public UnityEngine.UI.Text penalizationText;
    public UnityEngine.UI.Text finalScoreText;
    public UnityEngine.UI.Text gameNameText;
    public UnityEngine.UI.Text numberOfSquaresText;
    public UnityEngine.UI.Text timeText;

    //control Game
    bool gameOver = false;
    /// <summary>
    /// Lives start at 5, matching the hearts GiveLife can light; GameOver runs when this reaches 0.
    /// </summary>
    int nLives = 5;
    int absoluteRightAnswer = 0;

    //XFactor

    public bool isXFactor = false;
    /// <summary>
    /// Seconds a filled square stays up before Update blanks it; set from the level in Start and
    /// lowered by CheckLevels as more squares are shown.
    /// </summary>
    int xFactorMagicalNumber;
    /// <summary>
    /// Time.time when the current square's countdown began; reset by the delay coroutine once the
    /// square appears and by Update when it expires.
    /// </summary>
    float lastLoopTime;
    /// <summary>
    /// Lets Update count down only while a square is filled; false during the blank phase and its
    /// coroutine wait.
    /// </summary>
    bool canControlNextCicle = false;
    public float xFreezeTime;
    public float xWaitingTime;
    bool isGame;
    int numberOfSquaresAllRightAnswersInRow = 0;
    int gameLevel = 1;
    bool isAttempt = false;
    int nOfQuestionsWithoutAnswer = 0;

    /// <summary>
    /// Banked seconds the player can spend with the time button, 2 seconds per press.
    /// </summary>
    float playerTime = 0;
    /// <summary>
    /// Counts right answers toward the time reward; each 11th right answer resets it and banks
    /// seconds.
    /// </summary>
    int rightAnswerForTime = 0;
    public Button timeButton;
    /// <summary>
    /// Seconds bought with the time button during the blank phase; added to the next square's limit
    /// and cleared when that square expires.
    /// </summary>
    float extraTimeForXFactor = 0;

    /// <summary>
    /// Heart icons; heart i stands for life i+1, so TakeLife and GiveLife index with nLives - 1.
    /// </summary>
    public GameObject[] playerHeart;

    void Start()
    {
        // The Spanish label adds a colon that the other two languages do not.
        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            timeText.text = "Tempo" + "\n" + playerTime.ToString();
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            timeText.text = "Tiempo" + ": " + "\n" + playerTime.ToString();
        }
        else
        {
            timeText.text = "Time" + "\n" + playerTime.ToString();
        }
        
        gameNameText.color = new Color32(102, 204, 255, 255);
        numberOfSquaresText.color = new Color32(255, 103, 125, 255);
        // Set here unconditionally, so the timed loop in Update is always used and the direct
        // advance in CheckResult never runs.
        isXFactor = true;
        // Levels.game selects the level: 21, 22 and 23 give 12, 10 and 8 seconds per square; any
        // other value gives 10 seconds and keeps gameLevel at its default of 1.
        switch(Levels.game)
        {
            case 21:
                xFactorMagicalNumber = 12;
                gameLevel = 1;
                break;
            case 22:
                xFactorMagicalNumber = 10;
                gameLevel = 2;
                break;
            case 23:
                xFactorMagicalNumber = 8;
                gameLevel = 3;
                break;
            default:
                xFactorMagicalNumber = 10;
                break;
        }
        lastLoopTime = Time.time;
        questionDefaultColor = WrongAndRightColorForQuad[0].GetComponent<Image>().color;

        startTime = Time.time;
        numberOfSquaresText.text = "0";

        gameNameText.gameObject.SetActive(false);

        foreach (GameObject heart in playerHeart)
        {
            heart.SetActive(true);
        }

        // Starts the cycle with a blank board; the first real square appears after the 3-second
        // first wait.
        NextEmptyGameLoop();
    }

    private void Update()
    {
        // The countdown runs only while a square is filled and the game is still on.
        if (isXFactor && canControlNextCicle && gameOver == false)
        {
            // Example: at level 2 with one time-button press, the square stays up for 10 + 2 = 12
            // seconds after lastLoopTime.
            if (Time.time - lastLoopTime >= ( xFactorMagicalNumber + extraTimeForXFactor ))
            {
                lastLoopTime = Time.time;
                extraTimeForXFactor = 0;
                NextEmptyGameLoop();
            }
        }
    }

    /// <summary>
    /// Blank phase of the cycle: hides every question, settles the penalty for the square just
    /// shown, and schedules the next filled square unless the game has ended.
    /// </summary>
    void NextEmptyGameLoop()
    {
        // The time button works only during this blank phase; NextContentfullGameLoop disables it
        // again.
        timeButton.interactable = true;
        gameSounds.PlaySquareChange();
        // Stops Update from counting while the board is blank, so the coroutine alone decides when
        // the next square starts.
        canControlNextCicle = false;
        // Also disables every answer button, so an unanswered quad can no longer be answered late.
        MakeAllInterrogations();

        // Any quad left unanswered or answered wrong leaves the count below 4 and costs one life;
        // skipped on the first call because no square has been shown yet.
        if(rightAnswersPerSquare < 4 && !isFirstFreeze)
        {
            TakeLife();
            
            if(nLives <= 0)
            {
                GameOver();
            }
        }
        // First wait is 3 seconds, later ones 1 second.
        if (isFirstFreeze == false)
        {
            xWaitingTime = 1;
        }
        else
        {
            xWaitingTime = 3;
            isFirstFreeze = false;
        }
        isAttempt = false;
        if (gameOver == false)
        {
            // Not started after GameOver, which ends the cycle for good.
            StartCoroutine(NextEmptyGameLoopDelay());
        }
    }

    /// <summary>
    /// Waits xWaitingTime, then restarts the countdown clock before enabling Update, so the new
    /// square gets its full time.
    /// </summary>
    IEnumerator NextEmptyGameLoopDelay()
    {
        yield return new WaitForSeconds(xWaitingTime);
        lastLoopTime = Time.time;
        canControlNextCicle = true;
        // Runs before NextContentfullGameLoop increments NumberOfSquaresShown, so its cases match
        // the number of squares already shown, and any new time limit applies to the square about
        // to appear.
        CheckLevels();       
        NextContentfullGameLoop();
    }

    void MakeAllInterrogations()
    {
        Sum_setUIElementsWithInterrogationsMarks();
        Sub_setUIElementsWithInterrogationsMarks();
        Mult_setUIElementsWithInterrogationsMarks();
        Div_setUIElementsWithInterrogationsMarks();
    }

    /// <summary>
    /// Sets gameOver to stop the cycle, stores the score in Levels.score and fills the score panel
    /// texts in the system language.
    /// </summary>
    void GameOver()
    {
        gameOver = true;
        // Each closed square is worth 10, each right answer 2, each wrong answer costs 5; e.g. 3
        // squares, 14 right and 2 wrong give 30 + 28 - 10 = 48.
        float finalScore = (nSquaresClosed * 10) + (absoluteRightAnswer * 2) - (wrongAnswer * 5);
        Levels.score = finalScore;
        ScorePanel.SetActive(true);

        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            nQuestionsRightText.text = "Acertou em " + absoluteRightAnswer + " perguntas";
            totalTimeText.text = "Fechou " + nSquaresClosed + " quadrados";
            closedNSquares.text = "Errou " + wrongAnswer + " perguntas";
            penalizationText.text = "Com uma penalização de: " + (wrongAnswer * 5);
            finalScoreText.text = "Score Final" + "\n" + "<color=#ff677f>*** </color>" + finalScore + "<color=#ff677f> ***</color>";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            nQuestionsRightText.text = "Correcto: " + absoluteRightAnswer + " preguntas";
            totalTimeText.text = nSquaresClosed + " cuadrados cerrados";
            closedNSquares.text = "Incorrecto: " +  wrongAnswer + " preguntas";
            penalizationText.text = "con una penalización de: " + (wrongAnswer * 5);
            finalScoreText.text = "Su puntuación es" + "\n" + "<color=#ff677f>*** </color>" + finalScore + "<color=#ff677f> ***</color>";
        }
        else
        {
            nQuestionsRightText.text = absoluteRightAnswer + " questions right";
            totalTimeText.text = "Closed " + nSquaresClosed + " Squares";
            closedNSquares.text = wrongAnswer + " questions wrong";
            penalizationText.text = "Penalization: " + (wrongAnswer * 5);
            finalScoreText.text = "Final Score" + "\n" + "<color=#ff677f>*** </color>" + finalScore + "<color=#ff677f> ***</color>";
        }
    }

    /// <summary>
    /// Filled phase: resets the per-square counters and buttons, generates four new questions and
    /// updates the square and lives labels.
    /// </summary>
    void NextContentfullGameLoop()
    {
        // Time spending is blocked while a square is on screen.
        timeButton.interactable = false;
        NumberOfSquaresShown++;
        rightAnswersPerSquare = 0;
        // Must follow MakeAllInterrogations, which disabled all buttons, so the new square can be
        // answered.
        ResetButtonsState();
        indexQuestionResults = 0;
        displayIndexAnswers = 0;
        nQuadClosed = 0;
        if (gameOver == false)
        {
            GenerateQuestion();
        }
        numberOfSquaresText.text = NumberOfSquaresShown.ToString();

        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            gameNameText.text = "Vidas: " + nLives.ToString();
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            gameNameText.text = "Vidas: " + nLives.ToString();
        }
        else
        {
            gameNameText.text = "Lives: " + nLives.ToString();
        }
    }

    void ResetButtonsState()
    {
        //reset button state
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad1[i].interactable = true;
            UI_Button_mathAnswersQuad2[i].interactable = true;
            UI_Button_mathAnswersQuad3[i].interactable = true;
            UI_Button_mathAnswersQuad4[i].interactable = true;
        }

        for (int i = 0; i < 4; i++)
        {
            WrongAndRightColorForQuad[i].GetComponent<Image>().color = questionDefaultColor;
        }
    }

    /// <summary>
    /// Each NumbersGenerator call overwrites the shared FirstNumber, SecondNumber and Result, so
    /// each operation's answers are saved and displayed before the next operation is generated.
    /// </summary>
    void GenerateQuestion()
    {
        //Sum
        NumbersGenerator.Sum();
        // Builds the four choices into the shared mathAnswersProv buffer, which the following Save
        // method copies out before the next operation reuses it.
        GetRandomAnswers();
        SaveQuestionsAndAnswers_Sum();
        //Display
        Sum_setUIElementsWithContent();

        //Sub
        NumbersGenerator.Subtraction();
        GetRandomAnswers();
        SaveQuestionsAndAnswers_Sub();
        //Display
        Sub_setUIElementsWithContent();

        //Mult
        NumbersGenerator.Multiplication();
        GetRandomAnswers();
        SaveQuestionsAndAnswers_Mult();
        //Display
        Mult_setUIElementsWithContent();

        //Div
        NumbersGenerator.Division();
        GetRandomAnswers();
        SaveQuestionsAndAnswers_Div();
        //Display
        Div_setUIElementsWithContent();
    }

    /// <summary>
    /// The four Save methods copy the shared buffer into their quad's array and keep the correct
    /// result for CheckResult.
    /// </summary>
    void SaveQuestionsAndAnswers_Sum()
    {
        //saving the sum set of answers
        for (int i = 0; i < 4; i++)
        {
            mathAnswer1Quad[i] = mathAnswersProv[i];
        }

        sumResult = NumbersGenerator.Result;
    }

    void SaveQuestionsAndAnswers_Sub()
    {
        //saving the sub set of answers
        for (int i = 0; i < 4; i++)
        {
            mathAnswer2Quad[i] = mathAnswersProv[i];
        }

        subResult = NumbersGenerator.Result;
    }

    void SaveQuestionsAndAnswers_Mult()
    {
        //saving the mult set of answers
        for (int i = 0; i < 4; i++)
        {
            mathAnswer3Quad[i] = mathAnswersProv[i];
        }

        multResult = NumbersGenerator.Result;
    }

    void SaveQuestionsAndAnswers_Div()
    {
        //saving the divspot set of answers
        for (int i = 0; i < 4; i++)
        {
            mathAnswer4Quad[i] = mathAnswersProv[i];
        }

        divResult = NumbersGenerator.Result;
    }

    /// <summary>
    /// The four display methods write the question from NumbersGenerator's current numbers, so they
    /// must run right after their own operation's generation.
    /// </summary>
    void Sum_setUIElementsWithContent()
    {
        //show the question
        UI_Text_mathQuestion[0].text = NumbersGenerator.FirstNumber + " + " + NumbersGenerator.SecondNumber + " = ? ";

        //show the answer to the user
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad1[i].GetComponentInChildren<Text>().text = mathAnswer1Quad[i].ToString();
        }
    }

    /// <summary>
    /// The four question-mark methods blank their quad and disable its buttons;
    /// MakeAllInterrogations calls all four.
    /// </summary>
    void Sum_setUIElementsWithInterrogationsMarks()
    {
        UI_Text_mathQuestion[0].text = "???";

        //show the answer to the user
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad1[i].GetComponentInChildren<Text>().text = "??";
            UI_Button_mathAnswersQuad1[i].interactable = false;
        }
    }

    void Sub_setUIElementsWithContent()
    {
        //show the question
        UI_Text_mathQuestion[1].text = NumbersGenerator.FirstNumber + " - " + NumbersGenerator.SecondNumber + " = ? ";

        //show the answer to the user
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad2[i].GetComponentInChildren<Text>().text = mathAnswer2Quad[i].ToString();
        }
    }

    void Sub_setUIElementsWithInterrogationsMarks()
    {
        UI_Text_mathQuestion[1].text = "???";

        //show the answer to the user
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad2[i].GetComponentInChildren<Text>().text = "??";
            UI_Button_mathAnswersQuad2[i].interactable = false;
        }
    }

    void Mult_setUIElementsWithContent()
    {
        //show the question
        UI_Text_mathQuestion[2].text = NumbersGenerator.FirstNumber + " x " + NumbersGenerator.SecondNumber + " = ? ";

        //show the answer to the user
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad3[i].GetComponentInChildren<Text>().text = mathAnswer3Quad[i].ToString();
        }

    }

    void Mult_setUIElementsWithInterrogationsMarks()
    {
        UI_Text_mathQuestion[2].text = "???";

        //show the answer to the user
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad3[i].GetComponentInChildren<Text>().text = "??";
            UI_Button_mathAnswersQuad3[i].interactable = false;
        }
    }

    void Div_setUIElementsWithContent()
    {
        //show the question
        UI_Text_mathQuestion[3].text = NumbersGenerator.FirstNumber + " : " + NumbersGenerator.SecondNumber + " = ? ";

        //show the answer to the user
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad4[i].GetComponentInChildren<Text>().text = mathAnswer4Quad[i].ToString();
        }

    }

    void Div_setUIElementsWithInterrogationsMarks()
    {
        UI_Text_mathQuestion[3].text = "???";

        //show the answer to the user
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad4[i].GetComponentInChildren<Text>().text = "??";
            UI_Button_mathAnswersQuad4[i].interactable = false;
        }
    }

    /// <summary>
    /// Puts NumbersGenerator.Result at a random slot and fills the other three from
    /// wrongAnswersArray in order.
    /// </summary>
    void GetRandomAnswers()
    {
        //define the random position of the right answer
        int randomPosition = Random.Range(0, mathAnswersProv.Length);

        //put the right answer in the array of question's answer
        mathAnswersProv[randomPosition] = NumbersGenerator.Result;

        //generate the wrong nubers
        NumbersGenerator.RandomiseAnswers();
        int j = 0;
        //placing the wrong answers in the array list
        for (int i = 0; i < mathAnswersProv.Length; i++)
        {
            // Example: with randomPosition 2, slots 0, 1 and 3 get wrongAnswersArray[0], [1] and
            // [2]; j only advances on skipped slots, so three wrong answers are read.
            if (i != randomPosition)
            {
                mathAnswersProv[i] = NumbersGenerator.wrongAnswersArray[j];
                j++;
            }
        }
    }

    //Check the results
    public void CheckResult(int buttonPosition)
    {
        
        // The quotient picks the quad and the remainder the button inside it; e.g. 6 gives quad 1
        // (subtraction), button 2.
        switch (buttonPosition / 4)
        {
            // Sum
            case 0:
                if (mathAnswer1Quad[buttonPosition % 4] == sumResult)
                {
                    RightAnswer(buttonPosition);
                }
                else
                {
                    WrongAnswer(buttonPosition);
                }
                // One answer per quad: all four buttons of the quad are disabled whatever the
                // outcome.
                for (int i = 0; i < 4; i++)
                {
                    UI_Button_mathAnswersQuad1[i].interactable = false;
                }
                break;

            // Sub
            case 1:
                if (mathAnswer2Quad[buttonPosition % 4] == subResult)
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

            // Mult
            case 2:
                if (mathAnswer3Quad[buttonPosition % 4] == multResult)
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

            // Div
            case 3:
                if (mathAnswer4Quad[buttonPosition % 4] == divResult)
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

            default:
                break;
        }
        // Counts answered quads; once all four are answered, the square counts as closed only if
        // all four were right.
        nQuadClosed++;

        if (nQuadClosed >= 4)
        {
            if (rightAnswersPerSquare >= 4)
            {
                nSquaresClosed++;
            }
            if (isXFactor == false)
            {
                NextContentfullGameLoop();
            }           
        }
        isAttempt = true;
    }

    #region Score

    /// <summary>
    /// Updates the right-answer counters, colors the quad, and may bank time or restore a life.
    /// </summary>
    void RightAnswer(int buttonPosition)
    {
        rightAnswerForTime++;
        absoluteRightAnswer++;
        rightAnswersPerSquare++;
        gameSounds.PlayRightAnswer();
        WrongAndRightColorForQuad[(buttonPosition / 4)].GetComponent<Image>().color = new Color32(102, 204, 255, 255);
        // Fires on the 11th right answer since the last reset, banking 8, 6 or 4 seconds for
        // levels 1, 2 and 3.
        if (rightAnswerForTime > 10)
        {
            rightAnswerForTime = 0;
            switch (gameLevel)
            {
                case 1:
                    playerTime += 8;
                    break;
                case 2:
                    playerTime += 6;
                    break;
                case 3:
                    playerTime += 4;
                    break;
                default:
                    break;
            }

            timeText.text = "Time" + "\n" + playerTime.ToString();
        }

        // True only on the fourth right answer of a square, so each fully right square adds 1 to
        // the streak.
        if (rightAnswersPerSquare >= 4)
        {
            numberOfSquaresAllRightAnswersInRow++;
        }

        // Three fully right squares in a row give a life; GiveLife also resets the streak.
        if (numberOfSquaresAllRightAnswersInRow >= 3)
        {
            numberOfSquaresAllRightAnswersInRow = 0;
            GiveLife();
        }
    }

    /// <summary>
    /// Counts the mistake for the score penalty, colors the quad and breaks the fully-right streak.
    /// </summary>
    void WrongAnswer(int buttonPosition)
    {
        wrongAnswer++;
        gameSounds.PlayWrongAnswer();
        WrongAndRightColorForQuad[(buttonPosition / 4)].GetComponent<Image>().color = new Color32(255, 103, 125, 255);
        numberOfSquaresAllRightAnswersInRow = 0;
        // Lives are not taken here; a wrong answer costs a life only through the incomplete-square
        // check in NextEmptyGameLoop.
        if (nLives > 0)
        {
        }
        else
        {
            GameOver();
        }
    }
    public void TakeLife()
    {
        // The hearts array is indexed by life count; bonus lives above playerHeart.Length light no
        // heart, so losing one of them hides none.
        if (nLives <= playerHeart.Length)
        {
            playerHeart[nLives - 1].SetActive(false);
        }
        nLives--;
        // Losing a life also breaks the fully-right streak.
        numberOfSquaresAllRightAnswersInRow = 0;
    }
   
    /// <summary>
    /// Adds one life up to 5 and lights its heart; at 5 lives only the streak is reset.
    /// </summary>
    public void GiveLife()
    {
        if(nLives < 5)
        {
            nLives++;
            gameSounds.PlayNewLifeSound();
            playerHeart[nLives - 1].SetActive(true);
        }
        numberOfSquaresAllRightAnswersInRow = 0;
    }

    /// <summary>
    /// Spends 2 banked seconds to add 2 seconds to the next square; presses with less than 2 banked
    /// do nothing, and presses stack.
    /// </summary>
    public void UsingTimeButton()
    {
        if(playerTime >= 2)
        {
            extraTimeForXFactor += 2;
            playerTime -= 2;
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                timeText.text = "Tempo" + " = " + playerTime.ToString();
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                timeText.text = "Tiempo" + " = " + playerTime.ToString();
            }
            else
            {
                timeText.text = "Time" + " = " + playerTime.ToString();
            }
        }
       
    }
    #endregion
    /// <summary>
    /// Adds lives without lighting hearts and without the cap of 5 that GiveLife uses.
    /// </summary>
    void BonusLife(int nl)
    {
        nLives += nl;
        gameSounds.PlayNewLifeSound();
    }

    void BonusTime(float time)
    {
        playerTime += time;
        gameSounds.PlayNewLifeSound();
    }

    public void LevelUp()
    {
        gameSounds.PlayLevelUpSound();
    }

    /// <summary>
    /// Applies milestones by NumberOfSquaresShown: some cases shorten the time per square for the
    /// current level and play the level-up sound, others add banked time or lives; counts without a
    /// case change nothing.
    /// </summary>
    void CheckLevels()
    {
        switch (NumberOfSquaresShown)
        {
            // After 3 squares: 11, 9 or 7 seconds for levels 1, 2 and 3.
            case 3:
                if (gameLevel == 1)
                {
                    xFactorMagicalNumber = 11;
                    LevelUp();
                }
                else if(gameLevel == 2)
                {
                    xFactorMagicalNumber = 9;
                    LevelUp();
                }
                else if (gameLevel == 3)
                {
                    xFactorMagicalNumber = 7;
                    LevelUp();
                }

                break;

            case 5:
                if (gameLevel == 1)
                {
                    xFactorMagicalNumber = 10;
                    LevelUp();
                }
                else if (gameLevel == 2)
                {
                    xFactorMagicalNumber = 8;
                    LevelUp();
                }
                else if (gameLevel == 3)
                {
                    xFactorMagicalNumber = 6;
                    LevelUp();
                }

                break;

            // Levels 1 and 2 have no change at 11 squares, and level 3 has none at 15.
            case 11:
                if(gameLevel == 3)
                {
                    xFactorMagicalNumber = 5;
                    LevelUp();
                }

                break;

            case 15:
                if (gameLevel == 2)
                {
                    xFactorMagicalNumber = 7;
                    LevelUp();
                }

                break;

            case 20:
                if (gameLevel == 3)
                {
                    xFactorMagicalNumber = 4;
                    LevelUp();
                }
                break;

            case 25:

                break;

            case 30:

                // Each level keeps lowering its limit at later milestones; level 3 reaches 1
                // second at 50 squares and does not go lower.
                if (gameLevel == 1)
                {
                    xFactorMagicalNumber = 9;
                    LevelUp();
                }
                else if (gameLevel == 2)
                {
                    xFactorMagicalNumber = 6;
                    LevelUp();
                }
                else if (gameLevel == 3)
                {
                    xFactorMagicalNumber = 3;
                    LevelUp();
                }

                break;

            case 35:
                BonusTime(20);
                break;

            case 40:
                if(gameLevel == 1)
                {
                    xFactorMagicalNumber = 8;
                    LevelUp();
                }
                else if (gameLevel == 2)
                {
                    xFactorMagicalNumber = 5;
                    LevelUp();
                }
                else if (gameLevel == 3)
                {
                    xFactorMagicalNumber = 2;
                    LevelUp();
                }
                break;

            case 45:
                BonusLife(2);
                break;

            case 50:
                if(gameLevel == 1)
                {
                    xFactorMagicalNumber = 7;
                    LevelUp();
                }
                else if (gameLevel == 2)
                {
                    xFactorMagicalNumber = 4;
                    LevelUp();
                }
                else if (gameLevel == 3)
                {
                    xFactorMagicalNumber = 1;
                    LevelUp();
                }
                break;

            case 52:
                BonusTime(20);
                break;

            case 60:
                if (gameLevel == 1)
                {
                    xFactorMagicalNumber = 6;
                    LevelUp();
                }
                else if (gameLevel == 2)
                {
                    xFactorMagicalNumber = 3;
                    LevelUp();
                }
                else if (gameLevel == 3)
                {
                    
                }
                // Given at 60 squares at every level, including level 3, which gets no time change
                // here.
                BonusTime(20);
                break;

            case 70:
                if (gameLevel == 1)
                {
                    xFactorMagicalNumber = 5;
                    LevelUp();
                }
                else if (gameLevel == 2)
                {
                    xFactorMagicalNumber = 2;
                    LevelUp();
                }
                break;
            
            case 75:

                BonusLife(3);
                break;

            case 80:
                if (gameLevel == 1)
                {
                    xFactorMagicalNumber = 4;
                    LevelUp();
                }
                else if (gameLevel == 2)
                {
                    xFactorMagicalNumber = 1;
                    LevelUp();
                }
                break;

            case 90:
                if (gameLevel == 1)
                {
                    xFactorMagicalNumber = 3;
                    LevelUp();
                }
                break;

            // Level 1 reaches 2 seconds at 100 squares; the 5 bonus lives are given at every
            // level.
            case 100:
                if (gameLevel == 1)
                {
                    xFactorMagicalNumber = 2;
                    LevelUp();
                }

                BonusLife(5);

                break;

            case 105:
                BonusTime(10);
                break;

            case 110:
                BonusTime(30);
                break;
            
            case 120:
                BonusLife(5);
                break;

            case 130:
                BonusTime(30);
                // Level 1's last step, down to 1 second; the 30 banked seconds are given at every
                // level.
                if (gameLevel == 1)
                {
                    xFactorMagicalNumber = 1;
                    LevelUp();
                }
                break;

            default:

                break;
        }
        

    }
}
