/*
 * Runs a two-player arithmetic duel on one screen, split into four answer panels (quads). Quads 1
 * and 3 show the first question and quads 2 and 4 show the second; player one answers in quads 1
 * and 2, player two in quads 3 and 4. Each round starts masked with question marks, waits, then
 * draws two different operations from NumbersGenerator and spreads the correct result and three
 * wrong ones over each quad's buttons. CheckResult takes button presses, recolours the quad and
 * adjusts scores. A player who clears both of their quads scores a point and starts the next
 * round, until someone reaches the target score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class DuelTwoGuns : MonoBehaviour
{
    /////////////////////////////////////////////////////////////////// VARIABLE SETUP /////////////////////////////////////////////////////////////////
    #region variable setup
    /////////////////////////////////////////// PUBLIC ////////////////////////////////////////////
    //// OTHER
    public Image[] WrongAndRightColorForQuad;

    ////////// MATH
    private int firstAnswer;
    /// <summary>
    /// Correct results of the round's two questions, compared by value in CheckResult; so any
    /// button showing that number counts as right, not just the slot where the correct result was
    /// placed.
    /// </summary>
    private int secondAnswer;

    private int multResult;
    private int divResult;

    ////////////// ARRAYS PARA GUARDAR AS RESPOSTAS DAS PERGUNTAS E TMB O ARRAY INICIAL COM AS PERGUNTAS

    public Text[] UI_Text_mathQuestion = new Text[4];

    ////////////// PARA CADA QUAD, OS BOTOÕES DENTRO DO QUAD RESPEITIVO
    public Button[] UI_Button_mathAnswersQuad1;

    public Button[] UI_Button_mathAnswersQuad2;
    public Button[] UI_Button_mathAnswersQuad3;
    public Button[] UI_Button_mathAnswersQuad4;

    ////////////// ARRAY PARA COLOCAR OS BOTOES DOS RESULTADOS (MISTURADOS COM O RESULTADO CORRECT, NUM STRING POS)
    private int[] mathAnswer_FirstQuestion = new int[4];
    /// <summary>
    /// Per-question copies of the four options in button order, taken from mathAnswersProv before
    /// the next question overwrites that buffer.
    /// </summary>
    private int[] mathAnswer_SecondQuestion = new int[4];
    private int[] mathAnswerMult = new int[4];
    private int[] mathAnswerDiv = new int[4];

    /// <summary>
    /// Shared scratch buffer that GetRandomAnswers fills for whichever question is being built.
    /// </summary>
    private int[] mathAnswersProv = new int[4];

    private int[] results = new int[4];

    //PARA SER USADO COMO INDEX DOS ARRAY DE INTS = RESULTADOS
    private int indexQuestionResults;

    //// PARA SIMULAR AS CORES DA RESOLUÇÃO
    private int displayIndexAnswers; // SERVE PARA REPRESENTAR A COR DE ATUAL
    //RESPOSTA E A COR DO PROXIMO GRUPO A APARECER

    ////////////////  BOOLEANS PARA DIFERENTES OPERAÇÕES POSSIVEIS
    private bool isAddSub;

    private bool isSum;

    private bool isMult;

    // PARA REGISTAR QUANTAS RESPOSTAS CORRETAS FORAM DADAS
    private int rightAnswersPerSquare;

    //// SCOREPANEL SETUP
    public GameObject ScorePanel;
    private float startTime;
    private int nQuadClosed;

    // PARA CONTAR QUANTOS QUADS APAREC,ERAM
    private int NumberOfSquaresShown;

    // PARA LIMITAR O NUMERO DE INTERROGAÇõES,
    private int nSquaresClosed;

    private int wrongAnswer;

    /// <summary>
    /// Scores never drop below zero: a wrong answer only subtracts while the score is above zero.
    /// </summary>
    private int playerOneScore;
    private int playerTwoScore;
    /// <summary>
    /// How many of their two quads each player has answered correctly this round; reaching 2 wins
    /// the round, and both counters then go back to zero.
    /// </summary>
    private int playerOneLoopAnswerCount;
    private int playerTwoLoopAnswerCount;

    //// SCORE E FINALIZAÇÃO DA PARTIDA
    public Text playerOneScoreText1;

    public Text playerOneScoreText2;
    public Text playerTwoScoreText1;
    public Text playerTwoScoreText2;

    /// <summary>
    /// Assigned in the inspector; every round change, answer and game over plays a sound through
    /// it, so it must not be left empty.
    /// </summary>
    [SerializeField] private GameSounds gameSounds;

    /// <summary>
    /// Captured in Start from quad 0's image and used to reset all four quads, so all quads are
    /// assumed to share that starting colour.
    /// </summary>
    private Color questionDefaultColor;

    public Text playerOneScoreForSide1;
    public Text playerTwoScoreForSide1;
    public Text playerOneScoreForSide2;
    public Text playerTwoScoreForSide2;

    public Text PlayerOneWinCondition;
    public Text PlayerTwoWinCondition;

    /// <summary>
    /// Once true, NextEmptyGameLoop no longer starts the delay coroutine, so no new questions
    /// appear after game over.
    /// </summary>
    private bool gameOver;

    private int absoluteRightAnswer;

    public bool isXFactor;
    public int xFactorMagicalNumber;

    private float lastLoopTime;

    /// <summary>
    /// False while the quads are masked between rounds, true once the delay ends and new questions
    /// are about to be generated.
    /// </summary>
    private bool canControlNextCicle;

    /// <summary>
    /// xWaitingTime is overwritten in NextEmptyGameLoop on every round, so any inspector value is
    /// replaced by 3 s for the first round and 1 s afterwards.
    /// </summary>
    public float xFreezeTime;
    public float xWaitingTime;

    private int numberOfQuestionsToAnswer = 10;

    private string stringOperator = string.Empty;

    /// <summary>
    /// Score a player must reach to end the match; this default of 2 is replaced in Start by
    /// Levels.numberRightAnswers.
    /// </summary>
    private int numberOfAnswersToFinish = 2;

    /// <summary>
    /// Alternates on every OperationToCall so the first call of a pair fills the first question and
    /// the second call fills the second; after a full pair it is back to false.
    /// </summary>
    private bool printedFirstQuestion;

    /// <summary>
    /// Makes only the very first masked pause longer than the pauses between later rounds.
    /// </summary>
    private bool isFirstFreeze = true;

    #endregion

    #region startUpdate

    // Use this for initialization
    private void Start()
    {
        // Writes the starting scores of zero before the first round appears.
        UpdatePlayerScores();
        // The win threshold is read through the Levels type, so it must be set before this scene
        // starts.
        numberOfAnswersToFinish = Levels.numberRightAnswers;

        // These assignments override whatever the inspector holds for the two fields.
        isXFactor = true;
        xFactorMagicalNumber = 5; //parecia bom antes de dar os tempos

        lastLoopTime = Time.time;

        // Must run before any answer recolours quad 0, or the saved default colour would be a blue
        // or red answer tint.
        questionDefaultColor = WrongAndRightColorForQuad[0].GetComponent<Image>().color;

        startTime = Time.time;
        // Starts the first round: masked quads, a 3 second wait, then the first pair of questions.
        NextEmptyGameLoop();
    }

    /// <summary>
    /// Rewrites all four score labels with rich-text colour tags: the label in blue, the number in
    /// red. Each player's score appears twice, once after a first-person word and once after a
    /// second-person word, in the device language (Portuguese, Spanish, or English for any other).
    /// </summary>
    private void UpdatePlayerScores() {
        if (Application.systemLanguage == SystemLanguage.Portuguese) {
            playerOneScoreText1.text = "<color=#66ccff>Eu: </color>" + "<color=#ff677f>"
                                     + playerOneScore.ToString() +
                                     "</color>";
            playerOneScoreText2.text = "<color=#66ccff>Tu: </color>" + "<color=#ff677f>"
                                     + playerOneScore.ToString()
                                     + "</color>";

            playerTwoScoreText1.text = "<color=#66ccff>Eu: </color>" + "<color=#ff677f>"
                                     + playerTwoScore.ToString()
                                     + "</color>";
            playerTwoScoreText2.text = "<color=#66ccff>Tu: </color>" + "<color=#ff677f>"
                                     + playerTwoScore.ToString()
                                     + "</color>";
        } else if (Application.systemLanguage == SystemLanguage.Spanish) {
            playerOneScoreText1.text = "<color=#66ccff>Yo: </color>" + "<color=#ff677f>"
                                     + playerOneScore.ToString() +
                                     "</color>";
            playerOneScoreText2.text = "<color=#66ccff>Tú: </color>" + "<color=#ff677f>"
                                     + playerOneScore.ToString()
                                     + "</color>";

            playerTwoScoreText1.text = "<color=#66ccff>Yo: </color>" + "<color=#ff677f>"
                                     + playerTwoScore.ToString()
                                     + "</color>";
            playerTwoScoreText2.text = "<color=#66ccff>Tú: </color>" + "<color=#ff677f>"
                                     + playerTwoScore.ToString()
                                     + "</color>";
        } else {
            playerOneScoreText1.text = "<color=#66ccff>Me: </color>" + "<color=#ff677f>"
                                     + playerOneScore.ToString() +
                                     "</color>";
            playerOneScoreText2.text = "<color=#66ccff>You: </color>" + "<color=#ff677f>"
                                     + playerOneScore.ToString()
                                     + "</color>";

            playerTwoScoreText1.text = "<color=#66ccff>Me: </color>" + "<color=#ff677f>"
                                     + playerTwoScore.ToString()
                                     + "</color>";
            playerTwoScoreText2.text = "<color=#66ccff>You: </color>" + "<color=#ff677f>"
                                     + playerTwoScore.ToString()
                                     + "</color>";
        }
    }
    // Update is called once per frame

    private void Update()
    {
    }
    #endregion

    // FUNCTION TO STOP FOR AWHILE, WITHOUT BEING A PAUSE METHOD
    // SHOW THE RESULTS, STOP TO THINK ABOUT THEM, THEN GO TO THE NEXT LOOP
    #region Loops

    private void NextEmptyGameLoop()
    {
        gameSounds.PlaySquareChange();
        // Blocks the round controls while the quads are masked; the coroutine turns this back on
        // when the wait ends.
        canControlNextCicle = false;

        // TO KEEP THE FIRST INTERROGATIONS EVEN ON SECOND EMPTY LOOP
        MakeAllInterrogations();

        // Example: the first call waits 3 seconds, every later round waits 1 second.
        if (isFirstFreeze) {
            xWaitingTime = 3f;
            isFirstFreeze = false;
        } else {
            xWaitingTime = 1f;
        }

        // GameOver sets gameOver before CheckLoopFirstPlayer or CheckLoopSecondPlayer calls this
        // method, so the last round only masks the quads and does not start another.
        if (!gameOver)
        {
            StartCoroutine(NextEmptyGameLoopDelay());
        }
    }

    /// <summary>
    /// Waits the chosen delay, records when the round began, re-enables control and then fills the
    /// quads with the next pair of questions.
    /// </summary>
    private IEnumerator NextEmptyGameLoopDelay()
    {
        yield return new WaitForSeconds(xWaitingTime);
        lastLoopTime = Time.time;

        canControlNextCicle = true;

        NextContentfullGameLoop();
    }

    /// <summary>
    /// Hides both questions on all four quads and disables their buttons, so nobody can answer
    /// during the pause.
    /// </summary>
    private void MakeAllInterrogations()
    {
        Quad1_setUIElementsWithInterrogationsMarks();
        Quad2_setUIElementsWithInterrogationsMarks();
        Quad3_setUIElementsWithInterrogationsMarks();
        Quad4_setUIElementsWithInterrogationsMarks();
    }

    /// <summary>
    /// Called by name through Invoke in GameOver, so renaming it breaks that call; it needs an
    /// AdController in the scene.
    /// </summary>
    private void ShowAdsForGameOver () {
        FindObjectOfType<AdController>().AdsForGameOver();
    }

    /// <summary>
    /// Ends the match: plays the sound, schedules the ad one second later, shows the score panel
    /// and writes the final scores and result for both sides.
    /// </summary>
    private void GameOver()
    {
        gameSounds.PlayGameOverSound();
        Invoke("ShowAdsForGameOver", 1f);

        gameOver = true;
        ScorePanel.SetActive(true);

        // Side 1 labels player one as "me" and player two as "you"; side 2 reverses them, so each
        // player reads their own score as their own.
        if (Application.systemLanguage == SystemLanguage.Portuguese) {
            playerOneScoreForSide1.text = "Eu: " + playerOneScore.ToString();
            playerTwoScoreForSide1.text = "Tu: " + playerTwoScore.ToString();
            playerOneScoreForSide2.text = "Tu: " + playerOneScore.ToString();
            playerTwoScoreForSide2.text = "Eu: " + playerTwoScore.ToString();

        } else if (Application.systemLanguage == SystemLanguage.Spanish) {
            playerOneScoreForSide1.text = "Yo: " + playerOneScore.ToString();
            playerTwoScoreForSide1.text = "Tú: " + playerTwoScore.ToString();
            playerOneScoreForSide2.text = "Tú: " + playerOneScore.ToString();
            playerTwoScoreForSide2.text = "Yo: " + playerTwoScore.ToString();


        } else {
            playerOneScoreForSide1.text = "Me: " + playerOneScore.ToString();
            playerTwoScoreForSide1.text = "You: " + playerTwoScore.ToString();
            playerOneScoreForSide2.text = "You: " + playerOneScore.ToString();
            playerTwoScoreForSide2.text = "Me: " + playerTwoScore.ToString();


        }

        // The higher score wins; each player's text gets blue for a win and red for a loss.
        if (playerOneScore > playerTwoScore)
        {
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
            // Equal scores give both players the same blue draw text.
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

    /// <summary>
    /// Starts a round with content: counts the round, clears the per-round counters, re-enables all
    /// buttons and resets colours, then builds the new questions.
    /// </summary>
    private void NextContentfullGameLoop()
    {
        NumberOfSquaresShown++;

        rightAnswersPerSquare = 0;

        // Must come before GenerateQuestion so the buttons are usable again after
        // MakeAllInterrogations disabled them.
        ResetButtonsState();

        indexQuestionResults = 0;
        displayIndexAnswers = 0;
        nQuadClosed = 0;

        GenerateQuestion();
    }

    #endregion

    /// <summary>
    /// Re-enables all sixteen answer buttons and clears every quad tint back to the saved default
    /// colour; each quad array needs at least four buttons.
    /// </summary>
    private void ResetButtonsState()
    {
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad1[i].interactable = true;
            UI_Button_mathAnswersQuad2[i].interactable = true;
            UI_Button_mathAnswersQuad3[i].interactable = true;
            UI_Button_mathAnswersQuad4[i].interactable = true;
        }


        // Removes the blue or red tint left from the previous round's answers.
        for (int i = 0; i < 4; i++)
        {
            WrongAndRightColorForQuad[i].GetComponent<Image>().color =
                questionDefaultColor;
        }

    }

    /////////////////////////////////////////////////////////////////// GENERATE QUESTIONS /////////////////////////////////////////////////////////////////
    #region GenerateQuestion
    private void GenerateQuestion()
    {
        // Pool of operation codes 1 to 4 (sum, subtraction, multiplication, division).
        List<int> list = new List<int>();
        list.Add(1);
        list.Add(2);
        list.Add(3);
        list.Add(4);

        // Removing the first pick before the second draw keeps the two questions on different
        // operations. Example: firstOp 3 leaves {1, 2, 4}, and index 2 of that list gives
        // division.
        int firstOp = list[Random.Range(0, 4)];
        list.Remove(firstOp);
        int secondOp = list[Random.Range(0, 3)];
        // Must be called exactly twice, in this order, so printedFirstQuestion fills the first
        // question and then the second.
        OperationToCall(firstOp);
        OperationToCall(secondOp);
    }

    /// <summary>
    /// Builds one question: NumbersGenerator produces the operands and result for the chosen
    /// operation, the operator symbol is recorded, the options are shuffled into mathAnswersProv,
    /// then the first or second question is saved and displayed depending on printedFirstQuestion.
    /// </summary>
    private void OperationToCall (int op) {
        switch (op) {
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

            // An unknown code keeps the previous operands and symbol, but the steps below still
            // run and the flag still flips.
            default:
                break;
        }

        // Has to follow the NumbersGenerator call so the options are built from this question's
        // result and not the previous one.
        GetRandomAnswers();
        if (!printedFirstQuestion) {
            SaveQuestionsAndAnswers_FirstQuestion();
            SetUIElementsWithContent_FirstQuestion();
        }
        else {
            SaveQuestionsAndAnswers_SecondQuestion();
            SetUIElementsWithContent_SecondQuestion();
        }
        // Flipping here, after the save, is what sends the next call of the pair to the second
        // question.
        printedFirstQuestion = !printedFirstQuestion;
    }

    /// <summary>
    /// Copies the option buffer and the current result before the second question overwrites both
    /// through NumbersGenerator and GetRandomAnswers.
    /// </summary>
    private void SaveQuestionsAndAnswers_FirstQuestion() {
        for (int i = 0; i < 4; i++) {
            mathAnswer_FirstQuestion[i] = mathAnswersProv[i];
        }

        firstAnswer = NumbersGenerator.Result;
    }

    private void SaveQuestionsAndAnswers_SecondQuestion() {
        for (int i = 0; i < 4; i++) {
            mathAnswer_SecondQuestion[i] = mathAnswersProv[i];
        }

        secondAnswer = NumbersGenerator.Result;
    }

    /// <summary>
    /// Writes the first question text as "first, operator, second = ?" (for example "7x3 = ? ") on
    /// labels 0 and 2 and the same four options on quads 1 and 3, so both players face the same
    /// question and layout.
    /// </summary>
    private void SetUIElementsWithContent_FirstQuestion() {
        UI_Text_mathQuestion[0].text = NumbersGenerator.FirstNumber + string.Empty + stringOperator + string.Empty +
                                       NumbersGenerator.SecondNumber + " = ? ";
        UI_Text_mathQuestion[2].text = NumbersGenerator.FirstNumber + string.Empty + stringOperator + string.Empty +
                                       NumbersGenerator.SecondNumber + " = ? ";

        for (int i = 0; i < 4; i++) {
            UI_Button_mathAnswersQuad1[i].GetComponentInChildren<Text>().text =
                mathAnswer_FirstQuestion[i].ToString();
            UI_Button_mathAnswersQuad3[i].GetComponentInChildren<Text>().text =
                mathAnswer_FirstQuestion[i].ToString();
        }
    }

    /// <summary>
    /// Same as the first-question version, but for labels 1 and 3 and the buttons of quads 4 and 2.
    /// </summary>
    private void SetUIElementsWithContent_SecondQuestion() {
        UI_Text_mathQuestion[1].text = NumbersGenerator.FirstNumber + string.Empty + stringOperator + string.Empty +
                                       NumbersGenerator.SecondNumber + " = ? ";
        UI_Text_mathQuestion[3].text = NumbersGenerator.FirstNumber + string.Empty + stringOperator + string.Empty +
                                       NumbersGenerator.SecondNumber + " = ? ";

        for (int i = 0; i < 4; i++) {
            UI_Button_mathAnswersQuad4[i].GetComponentInChildren<Text>().text =
                mathAnswer_SecondQuestion[i].ToString();
            UI_Button_mathAnswersQuad2[i].GetComponentInChildren<Text>().text =
                mathAnswer_SecondQuestion[i].ToString();
        }
    }

    /// <summary>
    /// Masks quad 1 with question marks and disables its buttons; the three methods below do the
    /// same for quads 2 to 4.
    /// </summary>
    private void Quad1_setUIElementsWithInterrogationsMarks()
    {
        UI_Text_mathQuestion[0].text = "???";

        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad1[i].GetComponentInChildren<Text>().text = "??";
            UI_Button_mathAnswersQuad1[i].interactable = false;
        }
    }
    private void Quad2_setUIElementsWithInterrogationsMarks()
    {
        UI_Text_mathQuestion[1].text = "???";

        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad2[i].GetComponentInChildren<Text>().text = "??";
            UI_Button_mathAnswersQuad2[i].interactable = false;
        }
    }
    private void Quad3_setUIElementsWithInterrogationsMarks()
    {
        UI_Text_mathQuestion[2].text = "???";

        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad3[i].GetComponentInChildren<Text>().text = "??";
            UI_Button_mathAnswersQuad3[i].interactable = false;
        }
    }
    private void Quad4_setUIElementsWithInterrogationsMarks()
    {
        UI_Text_mathQuestion[3].text = "???";

        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad4[i].GetComponentInChildren<Text>().text = "??";
            UI_Button_mathAnswersQuad4[i].interactable = false;
        }
    }
    #endregion
    #region getRandomAnswers
    /// <summary>
    /// Puts the correct result in a random slot of the four and fills the other three slots in
    /// order from NumbersGenerator's wrong answers.
    /// </summary>
    private void GetRandomAnswers()
    {
        int correctPosition = Random.Range(0, mathAnswersProv.Length);
        mathAnswersProv[correctPosition] = NumbersGenerator.Result;

        // Called after the correct slot is chosen, so wrongAnswersArray must hold at least three
        // entries for the loop below.
        NumbersGenerator.RandomiseAnswers();

        // c counts only the slots that are filled. Example: correctPosition 2 gives slots 0, 1 and
        // 3 the wrong answers at indexes 0, 1 and 2.
        int c = 0;
        for (int i = 0; i < mathAnswersProv.Length; i++)
        {
            if (i != correctPosition)
            {
                mathAnswersProv[i] = NumbersGenerator.wrongAnswersArray[c];
                c++;
            }
        }
    }
    #endregion
    #region getResults
    /// <summary>
    /// Handles a press on one of sixteen buttons: buttonPosition / 4 picks the quad and % 4 picks
    /// the button. Example: 9 gives quad index 2 (quad 3, player two, first question) and button 1.
    /// A right answer locks that quad and advances the player's round; a wrong one costs a point
    /// but leaves the quad open for more tries.
    /// </summary>
    public void CheckResult(int buttonPosition)
    {
        switch (buttonPosition / 4)
        {
            case 0:
                // Quad index 0 is player one's copy of the first question; index 2 below is player
                // two's copy of the same question.
                if (mathAnswer_FirstQuestion[buttonPosition % 4] == firstAnswer)
                {
                    #region interactableToFalse
                    // Locking the quad stops a second right press from counting toward the same
                    // player's two answers.
                    for (int i = 0; i < 4; i++)
                    {
                        UI_Button_mathAnswersQuad1[i].interactable = false;
                    }
                    #endregion

                    RightAnswer(buttonPosition);

                    CheckLoopFirstPlayer();

                }
                else
                {
                    // Floors the score at zero, so a wrong press at 0 only changes the colour and
                    // plays the sound.
                    if (playerOneScore > 0)
                    {
                        playerOneScore--;
                    }
                    UpdatePlayerScores();
                    WrongAnswer(buttonPosition);
                }
                break;

            case 1:
                if (mathAnswer_SecondQuestion[buttonPosition % 4] == secondAnswer)
                {
                    #region interactableToFalse
                    for (int i = 0; i < 4; i++)
                    {
                        UI_Button_mathAnswersQuad2[i].interactable = false;
                    }

                    #endregion

                    RightAnswer(buttonPosition);
                    CheckLoopFirstPlayer();

                }
                else
                {
                    if (playerOneScore > 0)
                    {
                        playerOneScore--;
                    }
                    UpdatePlayerScores();
                    WrongAnswer(buttonPosition);
                }
                break;

            case 2:
                if (mathAnswer_FirstQuestion[buttonPosition % 4] == firstAnswer)
                {
                    #region interactableToFalse

                    for (int i = 0; i < 4; i++)
                    {
                        UI_Button_mathAnswersQuad3[i].interactable = false;
                    }

                    #endregion

                    RightAnswer(buttonPosition);
                    CheckLoopSecondPlayer();

                }
                else
                {
                    if (playerTwoScore > 0)
                    {
                        playerTwoScore--;
                    }
                    UpdatePlayerScores();
                    WrongAnswer(buttonPosition);
                }
                break;

            case 3:
                if (mathAnswer_SecondQuestion[buttonPosition % 4] == secondAnswer)
                {
                    #region interactableToFalse
                    for (int i = 0; i < 4; i++)
                    {
                        UI_Button_mathAnswersQuad4[i].interactable = false;
                    }
                    #endregion

                    RightAnswer(buttonPosition);

                    CheckLoopSecondPlayer();

                }
                else
                {
                    if (playerTwoScore > 0)
                    {
                        playerTwoScore--;
                    }
                    UpdatePlayerScores();
                    WrongAnswer(buttonPosition);
                }
                break;


            default:
                break;

        }

        // Incremented after every call, right or wrong, including positions outside 0 to 15.
        nQuadClosed++;
    }

    /// <summary>
    /// Adds one right answer for player one. The second right answer (both quads cleared) scores a
    /// point, checks the win threshold, clears both players' progress and starts a new masked
    /// round. Example: if player two had already cleared one quad, that progress is lost.
    /// </summary>
    private void CheckLoopFirstPlayer()
    {
        playerOneLoopAnswerCount++;

        if (playerOneLoopAnswerCount >= 2) {
            playerOneScore++;
            UpdatePlayerScores();

            // WHEN PLAYER FINISHES
            if (playerOneScore >= numberOfAnswersToFinish)
            {
                // gameOver is set here, before NextEmptyGameLoop below, so that call masks the
                // quads without starting another round.
                GameOver();
            }

            // Both counters are reset, because the new questions make any partial progress of the
            // opponent meaningless.
            playerOneLoopAnswerCount = 0;
            playerTwoLoopAnswerCount = 0;
            NextEmptyGameLoop();
        }
    }

    /// <summary>
    /// Same flow as CheckLoopFirstPlayer, with player two's counter and score.
    /// </summary>
    private void CheckLoopSecondPlayer()
    {
        playerTwoLoopAnswerCount++;

        if (playerTwoLoopAnswerCount >= 2) {
            playerTwoScore++;
            UpdatePlayerScores();

            // WHEN PLAYER FINISHES
            if (playerTwoScore >= numberOfAnswersToFinish)
            {
                GameOver();
            }

            playerTwoLoopAnswerCount = 0;
            playerOneLoopAnswerCount = 0;
            NextEmptyGameLoop();
        }
    }

    #endregion

    #region Results

    /// <summary>
    /// Counts the right answer and tints the pressed quad blue (102, 204, 255), the same colour as
    /// the #66ccff used in the score labels.
    /// </summary>
    private void RightAnswer(int buttonPosition)
    {
        absoluteRightAnswer++;
        rightAnswersPerSquare++;

        gameSounds.PlayRightAnswer();

        WrongAndRightColorForQuad[buttonPosition / 4].GetComponent<Image>().color =
            new Color32(102, 204, 255, 255);
    }

    /// <summary>
    /// Counts the wrong answer and tints the pressed quad red; the quad stays open, so this can run
    /// several times per round.
    /// </summary>
    private void WrongAnswer(int buttonPosition)
    {
        wrongAnswer++;

        gameSounds.PlayWrongAnswer();

        WrongAndRightColorForQuad[buttonPosition / 4].GetComponent<Image>().color =
            new Color32(255, 103, 125, 255);
    }
    #endregion

    #region goBack
    /// <summary>
    /// Loads the scene by name, so the name must match a scene in the build settings.
    /// </summary>
    public void BackToMainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }

    /// <summary>
    /// Hides the banner ad and reloads this scene, which rebuilds this component with fresh scores
    /// and counters; it needs an AdController in the scene.
    /// </summary>
    public void RestartGame()
    {
        AdController adController = FindObjectOfType<AdController>();
        adController.HideBannerForPlaying();
        SceneManager.LoadScene("Duel Two Guns");
    }
    #endregion
}
