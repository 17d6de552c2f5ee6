/*
 * Runs a timed 20-question drill whose operations depend on the static Levels.game value: games 1
 * to 3 mix addition and subtraction, and games 4 to 6 mix multiplication and division. Start calls
 * the generator's difficulty setup, writes localized labels, records the start time and asks the
 * first question through nextGameLoop. checkResult scores each pick and, when it is right, calls
 * nextGameLoop again at once. A question missed any number of times adds one to the wrong count.
 * After 20 right answers nextGameLoop shows the score panel with elapsed time plus five seconds
 * per wrong question, and stores that total in Levels.score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MentalArithmetic : MonoBehaviour
{
    [SerializeField] private GameSounds gameSounds;

    public Text levelGameText;
    public Text numberOfQuestionResponded;

    public Text Title;

    public Text UI_Text_mathQuestion;
    public Button[] UI_Button_mathAnswers;

    private string mathQuestion = "2 + 2 = ?";
    private int[] mathAnswers = new int[4];

    /// <summary>
    /// Which operation of the pair the current question uses; GenerateAddSub or GenerateMultDiv
    /// sets it, and setUIElementsWithContent reads it to pick the operator symbol.
    /// </summary>
    private bool isSum;
    private bool isMult;
    private int score;

    public Text nQuestionsRightText;
    public Text totalTimeText;
    public Text nQuestionsWrongText;
    public Text penalizationText;

    public Text finalScoreText;

    public GameObject ScorePanel;

    /// <summary>
    /// Time.time at the end of Start; the final time is measured from here.
    /// </summary>
    private float startTime;

    /// <summary>
    /// rightAnswer counts correct picks and ends the game at 20; wrongAnswer counts questions that
    /// had at least one miss, not individual misses.
    /// </summary>
    private int rightAnswer;
    private int wrongAnswer;
    /// <summary>
    /// Per-question guard, so repeated misses on one question add to wrongAnswer only once;
    /// nextGameLoop clears it.
    /// </summary>
    private bool wrongAlready;

    private AudioClip rightSound;

    public Image WrongAndRightColorForQuad;
    private Color questionDefaultColor;

    private void Start()
    {
        // Called first, before nextGameLoop generates any question in this scene.
        NumbersGenerator.fixGameDifficulty();

        gameSounds.PlayGameStartingSceneSound();

        questionDefaultColor = WrongAndRightColorForQuad.GetComponent<Image>().color;
        levelGameText.color = new Color32(102, 204, 255, 255);
        levelGameText.supportRichText = true;


        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            // Shows the level within its group of three: ((game - 1) % 3) + 1 maps games 1 to 3
            // and games 4 to 6 both onto 1 to 3; for example game 5 gives (4 % 3) + 1 = 2.
            levelGameText.text = "<color=#464463FF>Nível </color>" + "<color=#464463FF>" + (((Levels.game - 1) % 3) + 1).ToString() + "</color>";
            numberOfQuestionResponded.text = "<color=#66ccff>0 </color><color=#464463FF>/</color>" + "<color=#464463FF> 20</color>";

            // Games above 3 are the multiplication and division set, matching the ranges in
            // GenerateQuestion.
            if (Levels.game > 3)
            {
                Title.text = "<color=#5fa8f4>M</color><color=#464463FF>ultiplicação <size=48>&</size> </color>" +
                    "<color=#ff677f>D</color><color=#464463FF>ivisão</color>";
            }
            else
            {
                Title.text = "<color=#5fa8f4>A</color><color=#464463FF>dição <size=48>&</size> </color>" +
                    "<color=#ff677f>S</color><color=#464463FF>ubtração</color>";
            }
        }

        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            levelGameText.text = " <color=#464463FF>Nivel </color>" + "<color=#464463FF>" + (((Levels.game - 1) % 3) + 1).ToString() + "</color>";
            numberOfQuestionResponded.text = " <color=#66ccff>0 </color><color=#464463FF>/</color>" + "<color=#464463FF> 20</color>";

            if (Levels.game > 3)
            {
                Title.text = "<color=#5fa8f4>M</color><color=#464463FF>ultiplicación <size=48>&</size> </color>" +
                    "<color=#ff677f>D</color><color=#464463FF>ivisión</color>";
            }
            else
            {
                Title.text = "<color=#5fa8f4>A</color><color=#464463FF>dición <size=48>&</size> </color>" +
                               "<color=#ff677f>S</color><color=#464463FF>ustracción</color>";
            }
        }

        else
        {
            levelGameText.text = " <color=#464463FF>Level </color>" + "<color=#464463FF>" + (((Levels.game - 1) % 3) + 1).ToString() + "</color>";
            numberOfQuestionResponded.text = " <color=#66ccff>0 </color><color=#464463FF>/</color>" + "<color=#464463FF> 20</color>";

            if (Levels.game > 3)
            {
                Title.text = "<color=#5fa8f4>M</color><color=#464463FF>ultiplication <size=48>&</size> </color>" +
                    "<color=#ff677f>D</color><color=#464463FF>ivision</color>";
            }
            else
            {
                Title.text = "<color=#5fa8f4>A</color><color=#464463FF>ddition <size=48>&</size> </color>" +
                    "<color=#ff677f>S</color><color=#464463FF>ubtraction</color>";
            }
        }
        
        // Taken after the labels are set and just before the first question, so timing starts with
        // that question.
        startTime = Time.time;
        nextGameLoop();
    }

    private void nextGameLoop()
    {
        // Reset before each question, so a miss on the new question is counted again.
        wrongAlready = false;

        WrongAndRightColorForQuad.GetComponent<Image>().color = questionDefaultColor;

        // The game ends only after 20 correct picks; misses never end it.
        if (rightAnswer < 20)
        {
            GenerateQuestion();
            GetRandomAnswers();
            setUIElementsWithContent();
        }
        else
        {
            float timedelay = Time.time - startTime;
            // Each wrong question adds 5 s; for example 62.5 s elapsed with 3 wrong gives 62.5 +
            // 15 = 77.50.
            float totalTime = timedelay + wrongAnswer * 5;

            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                // 20 - wrongAnswer is the number of questions answered right on the first try,
                // because each question counts as wrong at most once; for example 3 wrong gives 17
                // of 20.
                nQuestionsRightText.text = "Acertou em " + (20 - wrongAnswer) + " de 20"; 
                totalTimeText.text = "Num tempo total de " + timedelay.ToString("0.00") + " s";
                nQuestionsWrongText.text = "Falhou " + wrongAnswer + " pergunta(s)";
                penalizationText.text = "Com uma penalização de: " + wrongAnswer * 5 + " s";
                finalScoreText.text = "Score Final" + "\n<color=#ff677f>*** </color>" + totalTime.ToString("0.00") + " s<color=#ff677f> ***</color>";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                nQuestionsRightText.text = "Correcto: " + (20 - wrongAnswer) + " en 20 Preguntas";
                totalTimeText.text = "En un tiempo total de " + timedelay.ToString("0.00") + " s";
                nQuestionsWrongText.text = "Incorrecto: " + wrongAnswer + " Preguntas";
                penalizationText.text = "Su penalización es: " + wrongAnswer * 5 + " s";
                finalScoreText.text = "Su puntuación es" + "\n<color=#ff677f>*** </color>" + totalTime.ToString("0.00") + " s<color=#ff677f> ***</color>";
            }
            else
            {
                nQuestionsRightText.text = (20 - wrongAnswer) + " questions right in 20";
                totalTimeText.text = "Total time of " + timedelay.ToString("0.00");
                nQuestionsWrongText.text = wrongAnswer + " questions wrong";
                penalizationText.text = "Penalization: " + wrongAnswer * 5 + " s";
                finalScoreText.text = "Final Score" + "\n<color=#ff677f>*** </color>" + totalTime.ToString("0.00") + " s<color=#ff677f> ***</color>";
            }
            // Stored in static Levels, so it can still be read after this scene is left.
            Levels.score = totalTime;
            ScorePanel.SetActive(true);
        }
    }

    private void GenerateQuestion()
    {
        // Only game values 1 to 6 generate a question; any other value makes no generator call.
        if (Levels.game == 1 || Levels.game == 2 || Levels.game == 3)
        {
            GenerateAddSub();
        }
        else if(Levels.game == 4 || Levels.game == 5 || Levels.game == 6)
        {
            GenerateMultDiv();
        }
    }

    private void GenerateMultDiv()
    {
        // Random.value lies in [0, 1], so each operation comes up about half the time.
        isMult = Random.value > 0.5f;
        if (isMult)
        {
            NumbersGenerator.Multiplication();
        }
        else
        {
            NumbersGenerator.Division();
        }
    }

    private void GenerateAddSub()
    {
        isSum = Random.value > 0.5f;
        if (isSum)
        {
            NumbersGenerator.Sum();
        }
        else
        {
            NumbersGenerator.Subtraction();
        }
    }

    private void setUIElementsWithContent()
    {
        // Uses the same game ranges and the flag set in GenerateQuestion, so it must run after
        // that call for the operator to match the numbers.
        if (Levels.game == 1 || Levels.game == 2 || Levels.game == 3)
        {
            if (isSum)
            {
                UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " + " + NumbersGenerator.SecondNumber.ToString() + " = ? ";
            }
            else
            {
                UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " - " + NumbersGenerator.SecondNumber.ToString() + " = ? ";
            }
        }
        else if (Levels.game == 4 || Levels.game == 5 || Levels.game == 6)
        {
            if (isMult)
            {
                UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " x " + NumbersGenerator.SecondNumber.ToString() + " = ? ";
            }
            else
            {
                UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " : " + NumbersGenerator.SecondNumber.ToString() + " = ? ";
            }
        }

        for (int i = 0; i < mathAnswers.Length; i++)
        {
            UI_Button_mathAnswers[i].GetComponentInChildren<Text>().text = mathAnswers[i].ToString();
        }
    }

    /// <summary>
    /// The result goes into a random slot of four, and the other three slots take wrongAnswersArray
    /// entries 0, 1 and 2 in order; this must follow the generator call that sets Result.
    /// </summary>
    private void GetRandomAnswers()
    {
        int rightButtonPos = Random.Range(0, mathAnswers.Length);
        mathAnswers[rightButtonPos] = NumbersGenerator.Result;
        NumbersGenerator.RandomiseAnswers();

        int k = 0;
        for (int i = 0; i < mathAnswers.Length; i++)
        {
            if (i != rightButtonPos)
            {
                mathAnswers[i] = NumbersGenerator.wrongAnswersArray[k];
                k++;
            }
        }
    }

    public void checkResult(int buttonPosition)
    {
        // Compared by value against the generator's current Result.
        if (mathAnswers[buttonPosition] == NumbersGenerator.Result)
        {
            score = score + 1;
            rightAnswer = rightAnswer + 1;
            gameSounds.PlayRightAnswer();

            WrongAndRightColorForQuad.GetComponent<Image>().color = new Color32(102, 204, 255, 255);
            // Progress counts correct answers only, out of 20.
            numberOfQuestionResponded.text = " <color=#66ccff>" + rightAnswer.ToString() + "</color>" +
                "<color=#464463FF> /</color>" + "<color=#464463FF> 20</color>";

            // Moves on at once, with no pause on the solved question; on the 20th right answer
            // this call shows the score panel instead.
            nextGameLoop();
        }
        else
        {
            gameSounds.PlayWrongAnswer();

            // Buttons stay enabled after a miss, so the same question can be tried again until a
            // right pick.
            WrongAndRightColorForQuad.GetComponent<Image>().color = new Color32(255, 103, 125, 255);
            if (wrongAlready == false)
            {
                wrongAnswer = wrongAnswer + 1;
                wrongAlready = true;
            }
        }
    }

    public void BackToMainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }

    public void RestartGame()
    {
        AdController adController = FindObjectOfType<AdController>();
        adController.HideBannerForPlaying();
        SceneManager.LoadScene("Standard Aritmetic Menu");
    }
}
