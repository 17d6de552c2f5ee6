/*
 * Runs a two-player math duel in which both players answer the same arithmetic question on their
 * own set of four answer buttons, and the first to reach the target score wins. Each round starts
 * with NextEmptyGameLoop, which hides both questions and disables every button. After a delay, a
 * coroutine calls NextContentfullGameLoop, which re-enables the buttons and builds a question
 * through NumbersGenerator. CheckResult handles each button press. A right answer scores a point
 * and starts the next masked round. A wrong answer costs a point and leaves the buttons live,
 * until GameOver sets the gameOver flag that stops further rounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// All round state lives in fields shared by the methods below, so it is reset at the start of each
/// round in NextContentfullGameLoop rather than passed between calls.
/// </summary>
public class DuelOneGun : MonoBehaviour
{
    /// <summary>
    /// Index 0 is player one's quad background and index 1 is player two's, selected by
    /// buttonPosition / 4. Element 0's starting colour is saved in Start as the colour to restore
    /// each round.
    /// </summary>
    public Image[] WrongAndRightColorForQuad;

    /*
     * UI_Text_mathQuestion[0] -> Quad 1 (0,1)
     * UI_Text_mathQuestion[1] -> Quad 2 (0,1)
    */

    public Text[] UI_Text_mathQuestion = new Text[2];

    /// <summary>
    /// The four answer options in the order they appear on the buttons. Both quads show this same
    /// order, so CheckResult can compare any button by index against firstAnswer.
    /// </summary>
    private int[] mathAnswers = { 0, 0, 0, 0 };
    /// <summary>
    /// The correct result of the current question, copied from NumbersGenerator.Result when the
    /// round is built.
    /// </summary>
    private int firstAnswer;
    /// <summary>
    /// Staging array that GetRandomAnswers fills in place before it is copied into mathAnswers.
    /// </summary>
    private int[] mathAnswersProv = { 0, 0, 0, 0 };

    int[] results = { 0, 0, 0, 0 };

    // Array só Quad de Cima
    public Button[] UI_Button_mathAnswersQuad1;
    // Array só Quad Baixo
    public Button[] UI_Button_mathAnswersQuad3;

    // é o valor meu, que abre com o separador | -> superior e | -> inferior
    private int indexQuestionResults = 0;
    // é o contador para saber a posição que cada quad deve abrir.
    private int displayIndexAnswers = 0;

    private int numberOfQuestionsToAnswer = 10;
    private bool isAddSub = false;
    private bool isSum = false;
    private bool isMult = false;
    private string stringOperator = string.Empty;

    /// <summary>
    /// Replaced in Start by Levels.numberRightAnswers. The first player whose score reaches this
    /// value ends the game.
    /// </summary>
    private int numberOfAnswersToFinish = 10;
    private int rightAnswersPerSquare = 0;

    public GameObject ScorePanel;
    private float startTime;
    /// <summary>
    /// Set to zero each round and incremented on every CheckResult call, right or wrong.
    /// </summary>
    private int nQuadClosed = 0;
    private int NumberOfSquaresShown = 0;
    private int nSquaresClosed = 0;
    private int wrongAnswer = 0;
    private int playerOneScore = 0;
    private int playerTwoScore = 0;

    public Text playerOneScoreText1;
    public Text playerOneScoreText2;

    public Text playerTwoScoreText1;
    public Text playerTwoScoreText2;

    /// <summary>
    /// Makes only the first masked wait last 3 seconds; every later wait lasts 1 second.
    /// </summary>
    private bool isFirstFreeze = true;

    [SerializeField]
    private GameSounds gameSounds;
    private Color questionDefaultColor;

    public Text playerOneScoreForSide1;
    public Text playerTwoScoreForSide1;
    public Text playerOneScoreForSide2;
    public Text playerTwoScoreForSide2;

    public Text PlayerOneWinCondition;
    public Text PlayerTwoWinCondition;

    /// <summary>
    /// Once true, NextEmptyGameLoop still masks the quads but no longer starts the delay coroutine,
    /// so no further question appears.
    /// </summary>
    private bool gameOver = false;
    private int absoluteRightAnswer = 0;

    public bool isXFactor;
    public int xFactorMagicalNumber;
    private float lastLoopTime;
    /// <summary>
    /// False while the quads are masked and waiting, and true from the moment the next question is
    /// generated.
    /// </summary>
    private bool canControlNextCicle;

    public float xFreezeTime;
    public float xWaitingTime;

    private bool printedFirstQuestion;

    /// <summary>
    /// questionDefaultColor must be captured before any round tints a quad, because
    /// ResetButtonsState restores that colour. NextEmptyGameLoop then starts the first masked wait.
    /// </summary>
    private void Start()
    {
        UpdatePlayerScores();
        numberOfAnswersToFinish = Levels.numberRightAnswers;
        isXFactor = true;
        xFactorMagicalNumber = 5;
        lastLoopTime = Time.time;

        questionDefaultColor = WrongAndRightColorForQuad[0].GetComponent<Image>().color;
        startTime = Time.time;
        NextEmptyGameLoop();
    }

    /// <summary>
    /// Writes each player's score into two texts, one labelled "me" and one labelled "you", so the
    /// score reads correctly from either side. The labels follow the device language: Portuguese,
    /// Spanish, or English for anything else.
    /// </summary>
    private void UpdatePlayerScores()
    {
        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            playerOneScoreText1.text = "<color=#66ccff>Eu: </color><color=#ff677f>" + "" + playerOneScore.ToString() + "</color>";
            playerOneScoreText2.text = "<color=#66ccff>Tu: </color><color=#ff677f>" + "" + playerOneScore.ToString() + "</color>";
            playerTwoScoreText1.text = "<color=#66ccff>Eu: </color><color=#ff677f>" + "" + playerTwoScore.ToString() + "</color>";
            playerTwoScoreText2.text = "<color=#66ccff>Tu: </color><color=#ff677f>" + "" + playerTwoScore.ToString() + "</color>";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            playerOneScoreText1.text = "<color=#66ccff>Yo: </color><color=#ff677f>" + "" + playerOneScore.ToString() + "</color>";
            playerOneScoreText2.text = "<color=#66ccff>Tú: </color><color=#ff677f>" + "" + playerOneScore.ToString() + "</color>";
            playerTwoScoreText1.text = "<color=#66ccff>Yo: </color><color=#ff677f>" + "" + playerTwoScore.ToString() + "</color>";
            playerTwoScoreText2.text = "<color=#66ccff>Tú: </color><color=#ff677f>" + "" + playerTwoScore.ToString() + "</color>";
        }
        else
        {
            playerOneScoreText1.text = "<color=#66ccff>Me: </color><color=#ff677f>" + "" + playerOneScore.ToString() + "</color>";
            playerOneScoreText2.text = "<color=#66ccff>You: </color><color=#ff677f>" + "" + playerOneScore.ToString() + "</color>";
            playerTwoScoreText1.text = "<color=#66ccff>Me: </color><color=#ff677f>" + "" + playerTwoScore.ToString() + "</color>";
            playerTwoScoreText2.text = "<color=#66ccff>You: </color><color=#ff677f>" + "" + playerTwoScore.ToString() + "</color>";
        }
    }
    private void Update()
    {
    }

    /// <summary>
    /// Starts the masked phase of a round. It plays the square-change sound, hides both questions
    /// and answers, and schedules the next question.
    /// </summary>
    private void NextEmptyGameLoop()
    {

        gameSounds.PlaySquareChange();

        canControlNextCicle = false;
        // Disables all eight buttons, so no answer can be pressed during the wait.
        MakeAllInterrogations();

        if (isFirstFreeze)
        {
            xWaitingTime = 3f;
            isFirstFreeze = false;
        }
        else
        {
            xWaitingTime = 1f;
        }

        // Called from CheckResult after GameOver may already have run. This check is what ends the
        // round cycle.
        if (!gameOver)
        {
            StartCoroutine(NextEmptyGameLoopDelay());
        }
    }

    /// <summary>
    /// Waits xWaitingTime seconds, records the time, opens the control flag, and then builds and
    /// shows a new question.
    /// </summary>
    private IEnumerator NextEmptyGameLoopDelay()
    {
        yield return new WaitForSeconds(xWaitingTime);
        lastLoopTime = Time.time;
        canControlNextCicle = true;
        NextContentfullGameLoop();
    }

    private void MakeAllInterrogations()
    {
        Quad1_setUIElementsWithInterrogationsMarks();
        Quad3_setUIElementsWithInterrogationsMarks();
    }

    /// <summary>
    /// Finds an AdController in the scene and shows the game-over ad. It is called by name through
    /// Invoke in GameOver.
    /// </summary>
    private void ShowAdsForGameOver()
    {
        AdController adController = FindObjectOfType<AdController>();
        adController.AdsForGameOver();
    }
    private void GameOver()
    {

        gameSounds.PlayGameOverSound();

        // Invoke looks up the method by its string name one second later, so renaming
        // ShowAdsForGameOver would stop the ad from showing.
        Invoke("ShowAdsForGameOver", 1.0f);

        gameOver = true;

        ScorePanel.SetActive(true);

        // Side 1 labels player one as "me" and side 2 labels player two as "me", so each half of
        // the panel reads from its own player's seat.
        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            //PlayerOneScoreText
            playerOneScoreForSide1.text = "Eu: " + "" + playerOneScore.ToString();
            playerTwoScoreForSide1.text = "Tu: " + "" + playerTwoScore.ToString();
            playerOneScoreForSide2.text = "Tu: " + "" + playerOneScore.ToString();
            playerTwoScoreForSide2.text = "Eu: " + "" + playerTwoScore.ToString();

        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            playerOneScoreForSide1.text = "Yo: " + "" + playerOneScore.ToString();
            playerTwoScoreForSide1.text = "Tú: " + "" + playerTwoScore.ToString();
            playerOneScoreForSide2.text = "Tú: " + "" + playerOneScore.ToString();
            playerTwoScoreForSide2.text = "Yo: " + "" + playerTwoScore.ToString();
        }
        else
        {
            playerOneScoreForSide1.text = "Me: " + "" + playerOneScore.ToString();
            playerTwoScoreForSide1.text = "You: " + "" + playerTwoScore.ToString();
            playerOneScoreForSide2.text = "You: " + "" + playerOneScore.ToString();
            playerTwoScoreForSide2.text = "Me: " + "" + playerTwoScore.ToString();
        }


        // The higher score gets the winning text in blue and the other gets the losing text in
        // red. Equal scores give both players the draw text.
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
    // Gera um novo Loop com Conteudo matemático - Perguntas e respostas
    private void NextContentfullGameLoop()
    {
        // Numero de Quadrados Mostrados
        NumberOfSquaresShown++;

        // Repor as respostas certas a zeros
        rightAnswersPerSquare = 0;

        // Re-enables all eight buttons and restores both quad colours. This undoes the masking and
        // the previous round's blue or red tint.
        ResetButtonsState();

        // Reset aos Valores de Controlo
        //      indexQuestionResults 
        indexQuestionResults = 0;
        //      displayIndex
        displayIndexAnswers = 0;
        //      quadClosed
        nQuadClosed = 0;

        GenerateQuestion();
    }


    private void ResetButtonsState()
    {
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad1[i].interactable = true;
            UI_Button_mathAnswersQuad3[i].interactable = true;
        }

        for (int i = 0; i < 2; i++)
        {
            WrongAndRightColorForQuad[i].GetComponent<Image>().color = questionDefaultColor;
        }
    }

    private void GenerateQuestion()
    {
        // The integer overload of Random.Range excludes the upper bound, so op is 1 to 4 and every
        // value maps to a case in OperationToCall.
        int rand = UnityEngine.Random.Range(1, 5);
        OperationToCall(rand);
    }

    /// <summary>
    /// Each NumbersGenerator call sets FirstNumber, SecondNumber and Result. This must happen
    /// before GetRandomAnswers and SaveQuestionsAndAnswers_FirstQuestion read Result, and before
    /// the question text is built.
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
            default:
                break;
        }

        GetRandomAnswers();
        SaveQuestionsAndAnswers_FirstQuestion();
        SetUIElementsWithContent_FirstQuestion();
    }

    /// <summary>
    /// Copies the staged options and the correct result into the fields that CheckResult compares.
    /// </summary>
    private void SaveQuestionsAndAnswers_FirstQuestion()
    {
        for (int i = 0; i < 4; i++)
        {
            mathAnswers[i] = mathAnswersProv[i];
        }
        firstAnswer = NumbersGenerator.Result;
    }

    private void SetUIElementsWithContent_FirstQuestion()
    {
        // Both quads get identical question text, and the loop below gives both the same answer
        // order, so the duel is symmetric.
        UI_Text_mathQuestion[0].text = NumbersGenerator.FirstNumber + "" + stringOperator + "" + NumbersGenerator.SecondNumber + " = ? ";
        UI_Text_mathQuestion[1].text = NumbersGenerator.FirstNumber + "" + stringOperator + "" + NumbersGenerator.SecondNumber + " = ? ";
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad1[i].GetComponentInChildren<Text>().text = "" + mathAnswers[i];
            UI_Button_mathAnswersQuad3[i].GetComponentInChildren<Text>().text = "" + mathAnswers[i];
        }
    }

    /// <summary>
    /// Replaces player one's question and answers with question marks and disables its buttons. The
    /// Quad3 version does the same for player two.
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

    private void Quad3_setUIElementsWithInterrogationsMarks()
    {
        UI_Text_mathQuestion[1].text = "???";
        for (int i = 0; i < 4; i++)
        {
            UI_Button_mathAnswersQuad3[i].GetComponentInChildren<Text>().text = "??";
            UI_Button_mathAnswersQuad3[i].interactable = false;
        }
    }

    // Preenche um array do tamanho da resposta que contém a respostas (0 a 3) EX: [1 | 4 | 6 | 8]
    // Preenche a posição 0 com o resultado ... Ex: [____| | | |] & pre-faz variáveis para preencher
    // [_1__| | | |] Em que 1 é o resultado pedido da resposta de 4 posições aleatórias
    // [_1__| 5 | 7 | 11 |] 
    private void GetRandomAnswers()
    {
        // Generate random number between 0 and 4 ( in totao 4 numbers)
        // Call a NumbersGenerator Method to  make 3 random wrong Answers
        int rand = UnityEngine.Random.Range(0, mathAnswersProv.Length);

        // Insert right answer in a random position
        mathAnswersProv[rand] = NumbersGenerator.Result;

        // RandomiseAnswers fills wrongAnswersArray, and the loop takes its first three entries in
        // order for the non-correct slots. For example, with rand 2, Result 12 and wrong answers
        // 10, 14, 15, the array becomes [10, 14, 12, 15].
        NumbersGenerator.RandomiseAnswers();
        int wrongAnswerArrayIndex = 0;

        // Array of wrong answers, generator

        for (int i = 0; i < mathAnswersProv.Length; i++)
        {
            if (i != rand)
            {
                mathAnswersProv[i] = NumbersGenerator.wrongAnswersArray[wrongAnswerArrayIndex];
                wrongAnswerArrayIndex++;
            }
        }
    }

    // Função que verifica se o resultado escolhido pelo jogador é igual ao resultado da operação, através de '0', '1' já é varrido
    public void CheckResult(int buttonPosition)
    {
        // Button positions 0–3 belong to player one's quad and 4–7 to player two's. Division by 4
        // picks the player and % 4 picks the answer slot. For example, position 6 means player
        // two, slot 2.
        switch (buttonPosition / 4)
        {
            case 0:
                if (mathAnswers[buttonPosition % 4] == firstAnswer)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        // Locks only the scoring player's own buttons before the round changes.
                        UI_Button_mathAnswersQuad1[i].interactable = false;
                    }

                    RightAnswer(buttonPosition);
                    playerOneScore++;
                    // GameOver runs before NextEmptyGameLoop, so the gameOver flag is already set
                    // when NextEmptyGameLoop decides whether to schedule another round.
                    if (playerOneScore >= numberOfAnswersToFinish)
                    {
                        GameOver();
                    }
                    UpdatePlayerScores();
                    // Ends the round for both players: the other quad is masked too, even though
                    // that player did not answer.
                    NextEmptyGameLoop();
                }
                else
                {
                    // A wrong answer costs one point but never takes a score below zero. The
                    // buttons stay enabled, so the player can keep guessing, and each miss costs
                    // another point.
                    if (playerOneScore > 0)
                    {
                        playerOneScore--;
                    }
                    UpdatePlayerScores();
                    WrongAnswer(buttonPosition);
                }

                break;
            case 1:

                // Same flow as case 0, but for player two's quad and score.
                if (mathAnswers[buttonPosition % 4] == firstAnswer)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        UI_Button_mathAnswersQuad3[i].interactable = false;

                    }
                    RightAnswer(buttonPosition);
                    playerTwoScore++;
                    if (playerTwoScore >= numberOfAnswersToFinish)
                    {
                        GameOver();
                    }
                    UpdatePlayerScores();
                    NextEmptyGameLoop();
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
        }
        // Runs after either branch, and also for positions that match no case.
        nQuadClosed++;
    }

    /// <summary>
    /// Counts the correct answer and tints the answering player's quad blue, the same blue as the
    /// score labels.
    /// </summary>
    private void RightAnswer(int buttonPosition)
    {
        absoluteRightAnswer++;
        rightAnswersPerSquare++;

        gameSounds.PlayRightAnswer();
        WrongAndRightColorForQuad[buttonPosition / 4].GetComponent<Image>().color = new Color32(0x66, 0xCC, 0xFF, 255);
    }

    /// <summary>
    /// Counts the miss and tints the answering player's quad red.
    /// </summary>
    private void WrongAnswer(int buttonPosition)
    {
        wrongAnswer++;

        gameSounds.PlayWrongAnswer();
        WrongAndRightColorForQuad[buttonPosition / 4].GetComponent<Image>().color = new Color32(0xFF, 0x67, 0x7D, 255);
    }

    /// <summary>
    /// Loads the scene by name, so the name must match a scene in the build settings.
    /// </summary>
    public void BackToMainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }
    /// <summary>
    /// Hides the banner ad before reloading this duel scene by name. This resets every field to its
    /// start value.
    /// </summary>
    public void RestartGame()
    {
        AdController adController = FindObjectOfType<AdController>();
        adController.HideBannerForPlaying();
        SceneManager.LoadScene("Duel One Guns");
    }
}
