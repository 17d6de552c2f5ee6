/*
 * Runs a two-player math duel on one screen, with four answer quads: quads 0–1 belong to player
 * one and quads 2–3 to player two. Play alternates between blank phases and question phases. Start
 * reads the level target and timings, then calls NextEmptyGameLoop. That method blanks every quad
 * and, after a coroutine wait, calls NextContentfullGameLoop, which has NumbersGenerator build an
 * operation, mixes the right result with three wrong ones and shows the question in either quads 0
 * and 2 or quads 1 and 3. Update ends each question phase after xJumpingTime. CheckResult scores
 * each press and calls GameOver once a score reaches the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DuelTwoGunsJumping : MonoBehaviour
{
    /// <summary>
    /// Background images of the four quads, indexed 0–3 like buttonPosition / 4. RightAnswer and
    /// WrongAnswer tint them, and the ResetButtonsState methods restore questionDefaultColor.
    /// </summary>
    public Image[] WrongAndRightColorForQuad;

    /// <summary>
    /// One question label per quad: indexes 0 and 2 show the first question, 1 and 3 the second.
    /// </summary>
    public Text[] UI_Text_mathQuestion = new Text[4];
    //Math
    private int[] mathAnswer_FirstQuestion = new int[4];
    /// <summary>
    /// Choices shown on UI_Button_mathAnswersQuad2 and Quad4, copied from mathAnswersProv by
    /// SaveQuestionsAndAnswers_SecondQuestion. The first-question array above plays the same role
    /// for Quad1 and Quad3.
    /// </summary>
    private int[] mathAnswer_SecondQuestion = new int[4];
    private int[] mathAnswerMult = new int[4];
    private int[] mathAnswerDiv = new int[4];
    /// <summary>
    /// Staging array where GetRandomAnswers places the right result and three wrong ones before
    /// they are copied into one question's array. Its length of 4 sets the number of choices per
    /// quad.
    /// </summary>
    private int[] mathAnswersProv = new int[4];
    /// <summary>
    /// firstAnswer and secondAnswer hold NumbersGenerator.Result for each question and keep it
    /// until that pair of quads is asked again.
    /// </summary>
    private int firstAnswer, secondAnswer, multResult, divResult;

    //Children Store the 4 Possible Answers for Math Calculating
    public Button[] UI_Button_mathAnswersQuad1;
    /// <summary>
    /// CheckResult reads slot buttonPosition % 4 of quad buttonPosition / 4. For a press to be
    /// checked against the right choice, the i-th button of the q-th array must pass q*4+i, e.g.
    /// the third button of UI_Button_mathAnswersQuad2 passes 6.
    /// </summary>
    public Button[] UI_Button_mathAnswersQuad2;
    public Button[] UI_Button_mathAnswersQuad3;
    public Button[] UI_Button_mathAnswersQuad4;


    //This will tell which positions of the displayIndexAnswers it is
    private int indexQuestionResults = 0;
    //The position of the hole in each gameLoop
    private int displayIndexAnswers = 0;
    private int[] results = new int[4];

    /// <summary>
    /// Symbol for the current operation, set in OperationToCall and concatenated into the question
    /// text.
    /// </summary>
    private string stringOperator = string.Empty;

    private bool isAddSub = false;
    private bool isSum = false;
    private bool isMult = false;

    /// <summary>
    /// Reset to zero at each question phase and raised by RightAnswer.
    /// </summary>
    private int rightAnswersPerSquare = 0;

    public GameObject ScorePanel;
    public GameObject GamePanel;
    private float startTime;

    /// <summary>
    /// Reset each question phase; CheckResult increments it on every press, right or wrong.
    /// </summary>
    private int nQuadClosed;

    private int NumberOfSquaresShown;
    private int nSquaresClosed;

    private int wrongAnswer;

    /// <summary>
    /// A score goes up by one on a right answer and down by one on a wrong one, never below zero.
    /// </summary>
    private int playerOneScore = 0;
    private int playerTwoScore = 0;

    private int playerOneLoopAnswerCount = 0;
    private int playerTwoLoopAnswerCount = 0;

    /// <summary>
    /// Each player's score appears in two labels, one captioned as the player's own and one as the
    /// opponent's; UpdatePlayerScores writes all four.
    /// </summary>
    public Text playerOneScoreText1;
    public Text playerOneScoreText2;
    public Text playerTwoScoreText1;
    public Text playerTwoScoreText2;

    [SerializeField]
    private GameSounds gameSounds;

    /// <summary>
    /// Captured from quad 0 in Start so the reset methods can undo the right and wrong tints.
    /// </summary>
    private Color questionDefaultColor;
    private int numberOfQuestionsToAnswer = 10;

    /// <summary>
    /// Final-score labels for the two sides of the score panel; GameOver swaps the first-person and
    /// second-person captions between them.
    /// </summary>
    public Text playerOneScoreForSide1;
    public Text playerTwoScoreForSide1;
    public Text playerOneScoreForSide2;
    public Text playerTwoScoreForSide2;

    public Text PlayerOneWinCondition;
    public Text PlayerTwoWinCondition;

    /// <summary>
    /// Set only by GameOver. It stops Update from advancing and stops NextEmptyGameLoop from
    /// scheduling another phase.
    /// </summary>
    private bool gameOver;
    private int absoluteRightAnswer;

    public bool isXFactor;
    public int xFactorMagicalNumber;
    /// <summary>
    /// Score a player must reach to win; Start replaces it with Levels.numberRightAnswers.
    /// </summary>
    private int numberOfAnswersToFinish = 2;


    //PatternFor calculating when to go to th enext game Loop
    private float lastLoopTime;
    /// <summary>
    /// True only during a question phase. NextEmptyGameLoopDelay sets it after the blank wait and
    /// NextEmptyGameLoop clears it, so Update triggers the next cycle once per phase.
    /// </summary>
    private bool canControlNextCicle;

    //Time for Which the walls will be Frozen
    public float xFreezeTime;
    //Time Which the Next game loop will Await until it Starts (Blank Spaces)
    public float xWaitingTime;

    //Jumping Time for all the levels

    public float xJumpingTime = 2f;

    private bool printedFirstQuestion;

    /// <summary>
    /// Makes the first blank phase a fixed 3 seconds; later phases use the per-level random waits.
    /// </summary>
    private bool isFirstFreeze = true;

    /// <summary>
    /// Fills the score labels, reads the target and the timings, then starts the first blank phase.
    /// Levels.game values 26–29 each set their own times; any other value keeps the serialized
    /// field values.
    /// </summary>
    void Start()
    {
        UpdatePlayerScores();

        numberOfAnswersToFinish = Levels.numberRightAnswers;

        isXFactor = true;
        xFactorMagicalNumber = 5;

        lastLoopTime = Time.time;

        // Read before any tint is applied, so it holds the quads' starting color.
        this.questionDefaultColor = WrongAndRightColorForQuad[0].GetComponent<Image>().color;
        startTime = Time.time;

        switch (Levels.game)
        {
            case 26:
                this.xJumpingTime = 3;
                this.xWaitingTime = 5;
                break;
            case 27:
                this.xJumpingTime = 2;
                this.xWaitingTime = 2;
                break;
            case 28:
                this.xJumpingTime = 1.3f;
                this.xWaitingTime = 1.5f;
                break;
            case 29:
                this.xJumpingTime = 0.8f;
                this.xWaitingTime = 0.1f;
                break;
        }

        // Starting with a blank phase gives both players a wait before the first question appears.
        NextEmptyGameLoop();

    }

    /// <summary>
    /// Any system language other than Portuguese or Spanish falls through to English. The Text1
    /// labels get the first-person caption and the Text2 labels the second-person one, each wrapped
    /// in rich-text color tags.
    /// </summary>
    private void UpdatePlayerScores()
    {

        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            //This is for PT

            playerOneScoreText1.text = "<color=#66ccff>Eu: </color>" + "<color=#ff677f>" + playerOneScore.ToString() + "</color>";
            playerOneScoreText2.text = "<color=#66ccff>Tu: </color>" + "<color=#ff677f>" + playerOneScore.ToString() + "</color>";
            playerTwoScoreText1.text = "<color=#66ccff>Eu: </color>" + "<color=#ff677f>" + playerTwoScore.ToString() + "</color>";
            playerTwoScoreText2.text = "<color=#66ccff>Tu: </color>" + "<color=#ff677f>" + playerTwoScore.ToString() + "</color>";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            //This is for ES

            playerOneScoreText1.text = "<color=#66ccff>Yo: </color>" + "<color=#ff677f>" + playerOneScore.ToString() + "</color>";
            playerOneScoreText2.text = "<color=#66ccff>Tú: </color>" + "<color=#ff677f>" + playerOneScore.ToString() + "</color>";
            playerTwoScoreText1.text = "<color=#66ccff>Yo: </color>" + "<color=#ff677f>" + playerTwoScore.ToString() + "</color>";
            playerTwoScoreText2.text = "<color=#66ccff>Tú: </color>" + "<color=#ff677f>" + playerTwoScore.ToString() + "</color>";
        }
        else
        {
            //This is for EN

            playerOneScoreText1.text = "<color=#66ccff>Me: </color>" + "<color=#ff677f>" + playerOneScore.ToString() + "</color>";
            playerOneScoreText2.text = "<color=#66ccff>You: </color>" + "<color=#ff677f>" + playerOneScore.ToString() + "</color>";
            playerTwoScoreText1.text = "<color=#66ccff>Me: </color>" + "<color=#ff677f>" + playerTwoScore.ToString() + "</color>";
            playerTwoScoreText2.text = "<color=#66ccff>You: </color>" + "<color=#ff677f>" + playerTwoScore.ToString() + "</color>";
        }

    }



    //All this given methpd does not contain a number
    private void NextEmptyGameLoop()
    {
        //PlaySound for OpenQuad
        gameSounds.PlaySquareChange();

        // Cleared first so Update cannot call back in while the blank wait is pending.
        canControlNextCicle = false;
        // Every quad is blanked and its buttons disabled, so no answer can be given during the
        // wait.
        MakeAllInterrogations();

        //For the First Freeze, the player can see the screen
        if (isFirstFreeze)
        {
            xWaitingTime = 3;
            isFirstFreeze = false;
        }
        else
        {
            //LevelChange for the Train mode

            switch (Levels.game)
            {
                // Each level draws a new blank wait in seconds, shorter at higher levels. Level 29
                // also redraws the question time, e.g. a value between 0.8 and 1.1 seconds.
                case 26:
                    xWaitingTime = UnityEngine.Random.Range(3f, 5f);
                    break;
                case 27:
                    xWaitingTime = UnityEngine.Random.Range(2f, 4f);
                    break;
                case 28:
                    xWaitingTime = UnityEngine.Random.Range(1f, 2f);
                    break;
                case 29:
                    xJumpingTime = UnityEngine.Random.Range(0.8f, 1.1f);
                    xWaitingTime = UnityEngine.Random.Range(0.2f, 1);
                    break;
            }
        }

        // After GameOver no further phase is scheduled, so the board stays blank.
        if (!gameOver)
        {
            StartCoroutine(NextEmptyGameLoopDelay());
        }


    }

    /// <summary>
    /// Waits out the blank phase, then stamps lastLoopTime so Update measures the question time
    /// from the moment the question appears.
    /// </summary>
    private IEnumerator NextEmptyGameLoopDelay()
    {
        yield return new WaitForSeconds(xWaitingTime);

        lastLoopTime = Time.time;
        canControlNextCicle = true;

        NextContentfullGameLoop();
    }

    /// <summary>
    /// Blanks all four quads, including the pair that held no question this round.
    /// </summary>
    private void MakeAllInterrogations()
    {
        Quad1_setUIElementsWithInterrogationsMarks();
        Quad2_setUIElementsWithInterrogationsMarks();
        Quad3_setUIElementsWithInterrogationsMarks();
        Quad4_setUIElementsWithInterrogationsMarks();
    }

    /// <summary>
    /// Looks up the AdController in the scene on each call. GameOver calls it by name through
    /// Invoke, so renaming it silently breaks the delayed call.
    /// </summary>
    private void ShowAdsForGameOver()
    {
        FindObjectOfType<AdController>().AdsForGameOver();
    }

    private void GameOver()
    {
        gameSounds.PlayGameOverSound();

        //Show the ad after a delay of 1 second (let the game over sound finish playing)
        Invoke("ShowAdsForGameOver", 1F);

        // Setting the flag here halts Update; CheckResult still finishes its own label updates
        // after this method returns.
        gameOver = true;

        ScorePanel.SetActive(true);

        // Side 1 captions player one as the viewer and player two as the opponent; side 2 reverses
        // this, so each side reads from its own player's view.
        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            playerOneScoreForSide1.text = "Eu: " + playerOneScore;
            playerTwoScoreForSide1.text = "Tu: " + playerTwoScore;
            playerOneScoreForSide2.text = "Tu: " + playerOneScore;
            playerTwoScoreForSide2.text = "Eu: " + playerTwoScore;
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            playerOneScoreForSide1.text = "Yo: " + playerOneScore;
            playerTwoScoreForSide1.text = "Tú: " + playerTwoScore;
            playerOneScoreForSide2.text = "Tú: " + playerOneScore;
            playerTwoScoreForSide2.text = "Yo: " + playerTwoScore;
        }
        else
        {
            playerOneScoreForSide1.text = "Me: " + playerOneScore;
            playerTwoScoreForSide1.text = "You: " + playerTwoScore;
            playerOneScoreForSide2.text = "You: " + playerOneScore;
            playerTwoScoreForSide2.text = "Me: " + playerTwoScore;
        }

        //Here is an exception in colors and strings

        //EddidTargetWinner
        if (playerOneScore > playerTwoScore)
        {
            // The winner gets the blue tag and the loser the red one; equal scores go to the draw
            // branch below, where both get blue.
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                PlayerOneWinCondition.text = "<color=#66ccff>Ganhaste</color>";
                PlayerTwoWinCondition.text = "<color=#ff677f>Perdeste</color>";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                PlayerOneWinCondition.text = "<color=#66ccff>Ganador!</color>";
                PlayerTwoWinCondition.text = "<color=#ff677f>Perdedor</color>";
            }
            else
            {
                PlayerOneWinCondition.text = "<color=#66ccff>You Won</color>";
                PlayerTwoWinCondition.text = "<color=#ff677f>You Lost</color>";
            }

        }
        else if (playerOneScore < playerTwoScore)
        {
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                PlayerOneWinCondition.text = "<color=#ff677f>Perdeste</color>";
                PlayerTwoWinCondition.text = "<color=#66ccff>Ganhaste!</color>";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                PlayerOneWinCondition.text = "<color=#ff677f>Perdedor</color>";
                PlayerTwoWinCondition.text = "<color=#66ccff>Ganador!</color>";
            }
            else
            {
                PlayerOneWinCondition.text = "<color=#ff677f>You Lost</color>";
                PlayerTwoWinCondition.text = "<color=#66ccff>You Won!</color>";
            }
        }
        else
        {
            //Tie
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                PlayerOneWinCondition.text = "<color=#66ccff>Empate!</color>";
                PlayerTwoWinCondition.text = "<color=#66ccff>Empate!</color>";

            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                PlayerOneWinCondition.text = "<color=#66ccff>Empate!</color>";
                PlayerTwoWinCondition.text = "<color=#66ccff>Empate!</color>";
            }
            else
            {
                PlayerOneWinCondition.text = "<color=#66ccff>Draw!</color>";
                PlayerTwoWinCondition.text = "<color=#66ccff>Draw!</color>";
            }
        }
    }


  





    //The NextGame GameLoop - The real one
    private void NextContentfullGameLoop() {

        // Counts question phases shown.
        NumberOfSquaresShown++;

        rightAnswersPerSquare = 0;

        //Reset Indexes
        indexQuestionResults = 0;
        displayIndexAnswers = 0;
        nQuadClosed = 0;

        // Per-phase counters are reset before the new question so presses are counted per phase.
        GenerateQuestion();
    }

        /// <summary>
        /// Re-enables both second-question quads and clears their tint; called only when the second
        /// question is the one shown.
        /// </summary>
        private void ResetButtonsState_Question2() {

        for (int i = 0; i < 4; i++) {
            UI_Button_mathAnswersQuad2[i].interactable = true;
            UI_Button_mathAnswersQuad4[i].interactable = true;
        }

        WrongAndRightColorForQuad[1].GetComponent<Image>().color = questionDefaultColor;
        WrongAndRightColorForQuad[3].GetComponent<Image>().color = questionDefaultColor;
    }

    /// <summary>
    /// Same as above for the first-question quads, indexes 0 and 2.
    /// </summary>
    private void ResetButtonsState_Question1() {

        for (int i = 0; i < 4; i++) {
            UI_Button_mathAnswersQuad1[i].interactable = true;
            UI_Button_mathAnswersQuad3[i].interactable = true;
        }

        WrongAndRightColorForQuad[0].GetComponent<Image>().color = questionDefaultColor;
        WrongAndRightColorForQuad[2].GetComponent<Image>().color = questionDefaultColor;
    }



//Method for generating Question
private void GenerateQuestion() {

        //GEnerate Random Question
        List<int> questions = new List<int>();

        // Removing one random operator and then picking among the other three still gives each of
        // the four a 1/4 chance: (3/4)·(1/3). Random.Range with int bounds excludes the upper
        // bound, so the indexes are 0–3 and then 0–2.
        questions.Add(1);
        questions.Add(2);
        questions.Add(3);
        questions.Add(4);

        //Get Operator
        int randomIndexOperator = questions[UnityEngine.Random.Range(0, 4)];
        questions.Remove(randomIndexOperator);

        //Get First Number and second Number
        //It's random when the index is random
        int firstQuestion = questions[UnityEngine.Random.Range(0,3)];

        //This will generate the Question Content
        //Get the Result Depending on the selected Operation
        //First Math Circle: 

                            OperationToCall(firstQuestion);
    
}

    /// <summary>
    /// Values 1–4 select sum, subtraction, multiplication and division. NumbersGenerator holds the
    /// operands and Result that the following steps read, so this call must come before
    /// GetRandomAnswers and the Save and Set methods.
    /// </summary>
    private void OperationToCall(int op)
    {

        switch (op)
        {

            case 1:
                NumbersGenerator.Sum();
                stringOperator = "+";
                break;
            case 2:
                NumbersGenerator.Subtraction();
                stringOperator = "-";
                break;
            case 3:
                NumbersGenerator.Multiplication();
                stringOperator = "x";
                break;
                
            case 4:
                NumbersGenerator.Division();
                stringOperator = ":";
                break;

        }

        // Must follow the generator call because it reads NumbersGenerator.Result.
        GetRandomAnswers();

        //Generate a Random Value Form 0.0 to 1.0
        //In case the result is smaller then 0.5 - Execute First Question
        //In case the result is bigger then 0.5 - Execute Second Question
        if (UnityEngine.Random.value < 0.5f)
        {
            // About half the time the question goes to quads 0 and 2, otherwise to 1 and 3; the
            // other pair stays blank from MakeAllInterrogations. Save runs before Set because Set
            // reads the saved array.
            SaveQuestionsAndAnswers_FirstQuestion();
            SetUIElementsWithContent_FirstQuestion();
            ResetButtonsState_Question1();
        }
        else
        {
            SaveQuestionsAndAnswers_SecondQuestion();
            SetUIElementsWithContent_SecondQuestion();
            ResetButtonsState_Question2();
        }
    }

        /// <summary>
        /// Copies the staged choices so they survive the next GetRandomAnswers call.
        /// </summary>
        private void SaveQuestionsAndAnswers_FirstQuestion()
    {
        //1. Save Both Questions Possible Answers in a Giiven Array
        //2. Save one Correct Answer wehere the button Matchs for both Quesstions
        for (int i = 0; i < this.mathAnswer_FirstQuestion.Length; i++) {
            this.mathAnswer_FirstQuestion[i] = this.mathAnswersProv[i];
        }
            
        //Save Right Answer
            firstAnswer = NumbersGenerator.Result;

    }

    private void SaveQuestionsAndAnswers_SecondQuestion()
    {
        //1. Save Both Questions Possible Answers in a Giiven Array
        //2. Save one Correct Answer wehere the button Matchs for both Quesstions
        for (int i = 0; i < this.mathAnswer_SecondQuestion.Length; i++)
        {
            this.mathAnswer_SecondQuestion[i] = this.mathAnswersProv[i];
        }

        //Save Right Answer
        this.secondAnswer = NumbersGenerator.Result;
    }


    /// <summary>
    /// Both players see the same text and the same button order. string.Empty adds nothing, so
    /// operands 7 and 3 with "x" render as "7x3 = ? ".
    /// </summary>
    private void SetUIElementsWithContent_FirstQuestion() {

            this.UI_Text_mathQuestion[0].text = NumbersGenerator.FirstNumber + string.Empty + stringOperator + string.Empty + NumbersGenerator.SecondNumber + " = ? ";
            this.UI_Text_mathQuestion[2].text = NumbersGenerator.FirstNumber + string.Empty + stringOperator + string.Empty + NumbersGenerator.SecondNumber + " = ? ";

        for (int i = 0; i < 4; i++) {
            this.UI_Button_mathAnswersQuad1[i].GetComponentInChildren<Text>().text = this.mathAnswer_FirstQuestion[i].ToString();
            this.UI_Button_mathAnswersQuad3[i].GetComponentInChildren<Text>().text = this.mathAnswer_FirstQuestion[i].ToString();
        }
    }

    /// <summary>
    /// Same as the first-question version, for quads 1 and 3.
    /// </summary>
    private void SetUIElementsWithContent_SecondQuestion()
    {

        this.UI_Text_mathQuestion[1].text = NumbersGenerator.FirstNumber + string.Empty + stringOperator + string.Empty + NumbersGenerator.SecondNumber + " = ? ";
        this.UI_Text_mathQuestion[3].text = NumbersGenerator.FirstNumber + string.Empty + stringOperator + string.Empty + NumbersGenerator.SecondNumber + " = ? ";

        for (int i = 0; i < 4; i++)
        {
            this.UI_Button_mathAnswersQuad4[i].GetComponentInChildren<Text>().text = this.mathAnswer_SecondQuestion[i].ToString();
            this.UI_Button_mathAnswersQuad2[i].GetComponentInChildren<Text>().text = this.mathAnswer_SecondQuestion[i].ToString();
        }
    }

    //Management of the Interrogation MArks
    private void Quad1_setUIElementsWithInterrogationsMarks()
    {
        // Buttons are disabled as well as relabeled, so a hidden quad cannot be answered.
        this.UI_Text_mathQuestion[0].text = "???";

        for (int i = 0; i < 4; i++)
        {
            this.UI_Button_mathAnswersQuad1[i].GetComponentInChildren<Text>().text = "??";
            this.UI_Button_mathAnswersQuad1[i].interactable = false;
        }
    }

    private void Quad2_setUIElementsWithInterrogationsMarks()
    {
        this.UI_Text_mathQuestion[1].text = "???";

        for (int i = 0; i < 4; i++)
        {
            this.UI_Button_mathAnswersQuad2[i].GetComponentInChildren<Text>().text = "??";
            this.UI_Button_mathAnswersQuad2[i].interactable = false;
        }
    }

    private void Quad3_setUIElementsWithInterrogationsMarks()
    {
        this.UI_Text_mathQuestion[2].text = "???";

        for (int i = 0; i < 4; i++)
        {
            this.UI_Button_mathAnswersQuad3[i].GetComponentInChildren<Text>().text = "??";
            this.UI_Button_mathAnswersQuad3[i].interactable = false;
        }
    }


    private void Quad4_setUIElementsWithInterrogationsMarks()
    {
        this.UI_Text_mathQuestion[3].text = "???";

        for (int i = 0; i < 4; i++)
        {
            this.UI_Button_mathAnswersQuad4[i].GetComponentInChildren<Text>().text = "??";
            this.UI_Button_mathAnswersQuad4[i].interactable = false;
        }
    }

    /// <summary>
    /// Puts Result in a random slot 0–3 and fills the other slots in order from wrongAnswersArray.
    /// Example: right slot 2 gives slots 0, 1 and 3 the wrong answers at indexes 0, 1 and 2, so
    /// only the first three entries are read.
    /// </summary>
    private void GetRandomAnswers()
    {
        //Get Right Answer
        int randomAmongTheResultToBeInTheRightAnswerPosition = UnityEngine.Random.Range(0, this.mathAnswersProv.Length);
        int index = 0;

        this.mathAnswersProv[randomAmongTheResultToBeInTheRightAnswerPosition] = NumbersGenerator.Result;

        // RandomiseAnswers must refresh wrongAnswersArray before the loop below reads it.
        NumbersGenerator.RandomiseAnswers();

        for (int i = 0; i < this.mathAnswersProv.Length;i++) {
            if (i != randomAmongTheResultToBeInTheRightAnswerPosition) {
                this.mathAnswersProv[i] = NumbersGenerator.wrongAnswersArray[index];
                index++;
            }
        }
    }

    /// <summary>
    /// buttonPosition runs 0–15, e.g. 9 is slot 1 of quad 2. Quads 0 and 1 score for player one and
    /// quads 2 and 3 for player two; quads 0 and 2 are checked against the first question, 1 and 3
    /// against the second.
    /// </summary>
    public void CheckResult(int buttonPosition)
    {

        //Depending on the Quadrant get the Index A, B, C, D
        int indexQuad = buttonPosition / 4;

        switch (indexQuad) {

            case 0:
                //Verifico se a resposta escolhida pertence ao index que eu predefini
                if (this.mathAnswer_FirstQuestion[buttonPosition % 4] == firstAnswer)
                {
                        // On a right answer this quad is locked and the score rises.
                        // MakeAllInterrogations then blanks every quad so the opponent can no
                        // longer answer, while Update still waits out xJumpingTime before the next
                        // blank phase.
                        for (int i = 0; i < 4; i++)
                        {
                            //As Respostas respetivas
                            this.UI_Button_mathAnswersQuad1[i].interactable = false;
                        }

                        RightAnswer(buttonPosition);
                        playerOneScore++;

                        // GameOver runs as soon as the target is reached; the label updates and
                        // blanking below still follow it.
                        if (playerOneScore >= numberOfAnswersToFinish)
                        {
                            GameOver();
                        }

                        UpdatePlayerScores();
                        MakeAllInterrogations();
                    }
                else {
                        // On a wrong answer the score drops by one but stays at zero or above, the
                        // quad turns red, and its buttons stay enabled so the player can try
                        // again.
                        if(this.playerOneScore > 0)
                        playerOneScore--;

                        UpdatePlayerScores();

                        WrongAnswer(buttonPosition);
                    }
                    break;

            // Same flow for player one on the second question.
            case 1:
                //Verifico se a resposta escolhida pertence ao index que eu predefini
                if (this.mathAnswer_SecondQuestion[buttonPosition % 4] == secondAnswer)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            //As Respostas respetivas
                            this.UI_Button_mathAnswersQuad2[i].interactable = false;
                        }

                        RightAnswer(buttonPosition);
                        playerOneScore++;

                        if (playerOneScore >= numberOfAnswersToFinish)
                        {
                            GameOver();
                        }

                        UpdatePlayerScores();
                        MakeAllInterrogations();
                }
                else
                    {
                        if (this.playerOneScore > 0)
                        playerOneScore--;

                        UpdatePlayerScores();
                        WrongAnswer(buttonPosition);
                   }
                    break;

            // Same flow for player two on the first question.
            case 2:
                //Verifico se a resposta escolhida pertence ao index que eu predefini
                if (this.mathAnswer_FirstQuestion[buttonPosition % 4] == firstAnswer)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            //As Respostas respetivas
                            this.UI_Button_mathAnswersQuad3[i].interactable = false;
                        }

                        RightAnswer(buttonPosition);
                        playerTwoScore++;

                        if (playerTwoScore >= numberOfAnswersToFinish)
                        {
                            GameOver();
                        }

                        UpdatePlayerScores();
                        MakeAllInterrogations();
                    }
                else
                    {
                        if (this.playerTwoScore > 0)
                        playerTwoScore--;

                        UpdatePlayerScores();
                        WrongAnswer(buttonPosition);
                    }
                    break;

            // Same flow for player two on the second question.
            case 3:
                //Verifico se a resposta escolhida pertence ao index que eu predefini
                if (this.mathAnswer_SecondQuestion[buttonPosition % 4] == secondAnswer)
                {
                        for (int i = 0; i < 4; i++)
                        {
                            //As Respostas respetivas
                            this.UI_Button_mathAnswersQuad4[i].interactable = false;
                        }

                        RightAnswer(buttonPosition);
                        playerTwoScore++;

                        if (playerTwoScore >= numberOfAnswersToFinish)
                        {
                            GameOver();
                        }

                        UpdatePlayerScores();
                        MakeAllInterrogations();
                }
                else
                    {
                        if (this.playerTwoScore > 0)
                        playerTwoScore--;

                        UpdatePlayerScores();
                        WrongAnswer(buttonPosition);
                }
                    break;
        }

         // Counted on every press, right or wrong.
         nQuadClosed++;

    }

    /// <summary>
    /// Tints the pressed quad the same blue as the #66ccff label tags. The tint stays through
    /// blanking until this pair's ResetButtonsState runs.
    /// </summary>
    private void RightAnswer(int buttonPosition)
    {

        absoluteRightAnswer++;

        rightAnswersPerSquare++;

        gameSounds.PlayRightAnswer();

        WrongAndRightColorForQuad[buttonPosition / 4].GetComponent<Image>().color = new Color32(102, 204, 255, 255);
          
    }

    /// <summary>
    /// Tints the pressed quad red; like the right-answer tint, it is cleared only when this pair
    /// next gets a question.
    /// </summary>
    private void WrongAnswer(int buttonPosition)
    {
        wrongAnswer++;

        gameSounds.PlayWrongAnswer();

        WrongAndRightColorForQuad[buttonPosition / 4].GetComponent<Image>().color = new Color32(255, 103, 125, 255);
    }


    /// <summary>
    /// LoadScene finds a scene by this name only if it is in the build settings.
    /// </summary>
    public void BackToMainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }

    /// <summary>
    /// Hides the ad banner before reloading this scene; the reload resets every field here.
    /// </summary>
    public void RestartGame()
    {
        //Before we restart the Game we have to Hide in case the app Show the ad
        AdController adController = FindObjectOfType<AdController>();
        adController.HideBannerForPlaying();

        SceneManager.LoadScene("Duel Two Guns");
    }


    /// <summary>
    /// Ends a question phase once xJumpingTime seconds have passed since lastLoopTime.
    /// NextEmptyGameLoop clears canControlNextCicle, so this fires once per phase.
    /// </summary>
    void Update()
    {
        if (canControlNextCicle && !gameOver)
        {
            if (Time.time - lastLoopTime >= this.xJumpingTime)
            {
                NextEmptyGameLoop();
            }
        }
    }


}
