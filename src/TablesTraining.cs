/*
 * Drills one times table at a time, in multiplication or division, stepping through the table in
 * order instead of at random. tableReferenceNumber picks the table, and two counters track the
 * next step: after each question numberToMultiplyFor cycles through 1 to 10 and numberToDivideFor
 * cycles through the table's multiples. TableReferenceNumber, ChangeGameToDivision and
 * ChangeGameToMultiplication reset the relevant counter, refresh the label and ask a question.
 * Each question puts the generator's Result on one of four buttons and its wrong answers on the
 * rest. A right pick locks the buttons and shows the solved equation until NextTrainingLoop runs
 * again, while a wrong pick disables only the pressed button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TablesTraining : MonoBehaviour {

    public enum Operation { Sum, Subtraction, Multiplication, Division }

    [SerializeField] private GameSounds gameSounds;

    public Text levelText;

    public Text titleHead;

    private bool randomOperation;

    /// <summary>
    /// The table being drilled; the mode and table setters reset the counters against it.
    /// </summary>
    private int tableReferenceNumber = 1;
    /// <summary>
    /// Next multiplier, kept in 1 to 10.
    /// </summary>
    private int numberToMultiplyFor = 1;
    /// <summary>
    /// Next value passed with the table to DivisionForTables; it stays a multiple of
    /// tableReferenceNumber from t to 10t.
    /// </summary>
    private int numberToDivideFor = 1;


    /// <summary>
    /// Only Multiplication and Division are ever assigned in this class, so Sum and Subtraction
    /// never reach the switches.
    /// </summary>
    private Operation operation = Operation.Multiplication;

    public Text UI_Text_mathQuestion;
    public Button[] UI_Button_mathAnswers;

    private Color questionDefaultColor;

    public Image WrongAndRightColorForQuad;

    private string mathQuestion = "2 x 2 = ?";
    private int[] mathAnswers = new int[4];

    private void Start()
    {
        gameSounds.PlayTrainingStartSceneSound();

        questionDefaultColor = WrongAndRightColorForQuad.GetComponent
            <Image>().color;

        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            levelText.text = " <color=#66ccff>Tabuada/Mult </color>" +
            "<color=#ff677f>" + tableReferenceNumber.ToString() + "</color>";

            titleHead.text = "<color=#5fa8f4>T</color><color=#464463FF>abuada </color>" +
                "<color=#ff677f>L</color><color=#464463FF>ivre</color>";
        }

        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            levelText.text = " <color=#66ccff>Tablas/Mult </color>" +
            "<color=#ff677f>" + tableReferenceNumber.ToString() + "</color>";

            titleHead.text = "<color=#5fa8f4>T</color><color=#464463FF>ablas </color>";
        }

        else
        {
            levelText.text = " <color=#66ccff>Mult/Table </color>" +
            "<color=#ff677f>" + tableReferenceNumber.ToString() + "</color>";

            titleHead.text = "<color=#5fa8f4>T</color><color=#464463FF>ables </color>";
        }

        NextTrainingLoop();
    }

    public void NextTrainingLoop()
    {
        // Re-enables every button, including any that a wrong pick disabled.
        SetAnswersButtonsInteractable(true);

        WrongAndRightColorForQuad.GetComponent<Image>().color = questionDefaultColor;

        switch (operation)
        {
            case Operation.Multiplication:
                // Generates before GetRandomAnswers, which reads this question's Result and wrong
                // answers.
                NumbersGenerator.MultiplcationForTables(tableReferenceNumber, numberToMultiplyFor);
                GetRandomAnswers();
                UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " x " + NumbersGenerator.SecondNumber.ToString() + " = ? ";
                // Advances after the question is built, so the next call uses the next multiplier:
                // 1 to 2 up to 9 to 10, and 10 % 10 + 1 wraps back to 1.
                numberToMultiplyFor = numberToMultiplyFor % 10 + 1;
                break;
            case Operation.Division:
                NumbersGenerator.DivisionForTables(tableReferenceNumber, numberToDivideFor);
                GetRandomAnswers();
                UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " : " + NumbersGenerator.SecondNumber.ToString() + " = ? ";
                // Steps through t, 2t up to 10t and wraps; for table 3: 3 % 30 + 3 = 6, then 9, up
                // to 27 % 30 + 3 = 30, and 30 % 30 + 3 = 3. This holds only while the counter
                // starts at a multiple of t, which the setters keep by resetting it to t.
                numberToDivideFor = numberToDivideFor % (tableReferenceNumber * 10) + tableReferenceNumber;
                break;
            default:
                break;
        }

        for (int i = 0; i < mathAnswers.Length; i++)
        {
            UI_Button_mathAnswers[i].GetComponentInChildren<Text>().text = mathAnswers[i].ToString();
        }
    }

    private void SetAnswersButtonsInteractable(bool buttonsOn)
    {
        foreach (Button button in UI_Button_mathAnswers)
        {
            button.interactable = buttonsOn;
        }
    }

    /// <summary>
    /// The result goes into a random slot of four, and the other three slots take wrongAnswersArray
    /// entries 0, 1 and 2 in order.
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
    /// <summary>
    /// The match is by value. A right pick locks all buttons and shows the result until
    /// NextTrainingLoop runs; a wrong pick disables only that button.
    /// </summary>
    public void CheckResult(int buttonPosition)
    {
        if (mathAnswers[buttonPosition] == NumbersGenerator.Result)
        {
            gameSounds.PlayRightAnswer();

            SetAnswersButtonsInteractable(false);

            WrongAndRightColorForQuad.GetComponent<Image>().color = new Color32(102, 204, 255, 255);
            switch (operation)
            {
                case Operation.Multiplication:
                    UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " x " +
                        NumbersGenerator.SecondNumber.ToString() + " = " + NumbersGenerator.Result;
                    break;
                case Operation.Division:
                    UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " : " +
                        NumbersGenerator.SecondNumber.ToString() + " = " + NumbersGenerator.Result;
                    break;
                default:
                    break;
            }
        }
        else
        {
            UI_Button_mathAnswers[buttonPosition].interactable = false;

            gameSounds.PlayWrongAnswer();

            WrongAndRightColorForQuad.GetComponent<Image>().color = new Color32(255, 103, 125, 255);
        }
    }
    public void UpLevel()
    {
        // Changes the shared Levels.trainingLevel, while the label and the questions here both use
        // tableReferenceNumber, which this leaves unchanged; the NextTrainingLoop call also
        // advances the active counter by one step.
        Levels.trainingLevel = Levels.trainingLevel + 1;
        if (operation == Operation.Multiplication)
        {
            SetLevelTextMultiplication();
        }
        else
        {
            SetLevelTextDivision();
        }
        NextTrainingLoop();
    }

    public void DownLevel()
    {
        Levels.trainingLevel = Levels.trainingLevel - 1;
        if (operation == Operation.Multiplication)
        {
            SetLevelTextMultiplication();
        }
        else
        {
            SetLevelTextDivision();
        }
        NextTrainingLoop();
    }

    /// <summary>
    /// Resets only the active mode's counter; ChangeGameToDivision resets numberToDivideFor itself,
    /// so an old counter never carries into division.
    /// </summary>
    public void TableReferenceNumber(int rn)
    {
        tableReferenceNumber = rn;
        if(operation == Operation.Multiplication)
        {
            numberToMultiplyFor = 1;
            SetLevelTextMultiplication();
        }
        else if(operation == Operation.Division)
        {
            numberToDivideFor = tableReferenceNumber;
            SetLevelTextDivision();
        }
        NextTrainingLoop();
    }

    public void ChangeGameToDivision()
    {
        // The counter must start at the table number so the stepping in NextTrainingLoop stays on
        // multiples of it.
        numberToDivideFor = tableReferenceNumber;
        operation = Operation.Division;
        SetLevelTextDivision();
        NextTrainingLoop();
    }

    public void ChangeGameToMultiplication()
    {
        // Restarts the table at multiplier 1 whenever multiplication is chosen.
        numberToMultiplyFor = 1;
        operation = Operation.Multiplication;
        SetLevelTextMultiplication();
        NextTrainingLoop();
    }

    public void BackToMainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }

    /// <summary>
    /// Shows the table number with a mode tag in the system language; Portuguese and Spanish are
    /// matched, and any other language gets the English text.
    /// </summary>
    private void SetLevelTextMultiplication()
    {
        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            levelText.text = " <color=#66ccff>Tabuada/Mult </color>" +
             "<color=#ff677f>" + tableReferenceNumber.ToString() + "</color>";
        }

        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            levelText.text = " <color=#66ccff>Tablas/Mult </color>" +
             "<color=#ff677f>" + tableReferenceNumber.ToString() + "</color>";
        }

        else
        {
            levelText.text = " <color=#66ccff>Mult/Table </color>" +
             "<color=#ff677f>" + tableReferenceNumber.ToString() + "</color>";
        }
    }

    private void SetLevelTextDivision()
    {
        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            levelText.text = " <color=#66ccff>Tabuada/Div </color>" +
            "<color=#ff677f>" + tableReferenceNumber.ToString() + "</color>";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            levelText.text = " <color=#66ccff>Tablas/Div </color>" +
            "<color=#ff677f>" + tableReferenceNumber.ToString() + "</color>";
        }

        else
        {
            levelText.text = " <color=#66ccff>Div/Table </color>" +
            "<color=#ff677f>" + tableReferenceNumber.ToString() + "</color>";
        }
    }
}
