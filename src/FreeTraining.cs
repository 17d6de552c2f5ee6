/*
 * Runs an open-ended practice screen: each round asks the number generator for one problem in the
 * current operation, puts its result on one of four answer buttons at random and fills the other
 * three with the generator's wrong answers. Start sets localized labels, marks the static Levels
 * state as free training at level 5 and asks the first question. After that, the public methods
 * drive each round. A correct pick locks all buttons and shows the solved equation. A wrong pick
 * disables only the pressed button. A new question appears only when NextTrainingLoop is called
 * again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FreeTraining : MonoBehaviour {

    /// <summary>
    /// SetUpOperation maps the numbers 1 to 4 onto these members in declared order.
    /// </summary>
    public enum Operation { Sum, Subtraction, Multiplication, Division }

    [SerializeField] private GameSounds gameSounds;

    public Image WrongAndRightColor;
    public Text levelText;

    public Text titleHead;

    /// <summary>
    /// When true, NextTrainingLoop draws a fresh operation before each question; only
    /// SetUpOperation(5) sets it, and SwitchOperation clears it.
    /// </summary>
    private  bool randomOperation;
    /// <summary>
    /// Starts as Sum, the enum's default value, until SwitchOperation or random mode changes it.
    /// </summary>
    private Operation operation;

    public Text UI_Text_mathQuestion;
    public Button[] UI_Button_mathAnswers;

    /// <summary>
    /// Quad color captured in Start, so each new question can restore it after the right or wrong
    /// tint.
    /// </summary>
    private Color questionDefaultColor;

    public Image WrongAndRightColorForQuad;

    private string mathQuestion = "2 + 2 = ?";
    /// <summary>
    /// One value per answer button, index-aligned with UI_Button_mathAnswers; CheckResult looks up
    /// the pressed index here and compares it with the generator's Result.
    /// </summary>
    private int[] mathAnswers = new int[4];

    private void Start()
    {
        gameSounds.PlayTrainingStartSceneSound();

        questionDefaultColor = WrongAndRightColorForQuad.GetComponent<Image>().color;

        // Levels fields are static, so these values outlive this scene; BackToMainMenu clears the
        // free-training flag again.
        Levels.trainingFree = true;
        Levels.trainingLevel = 5;


        if (Application.systemLanguage == SystemLanguage.Portuguese) 
        {
            levelText.text = "Nível: " + Levels.trainingLevel;
            titleHead.text  = "<color=#5fa8f4>T</color><color=#464463FF>reino </color>" +
                "<color=#ff677f>L</color><color=#464463FF>ivre</color>";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            levelText.text = "Nivel: " + Levels.trainingLevel;

            titleHead.text = "<color=#5fa8f4>E</color><color=#464463FF>ntrenamiento </color>" +
                 "<color=#ff677f>L</color><color=#464463FF>ibre</color>";
        }
        else
        {
            levelText.text = "Level: " + Levels.trainingLevel;

            titleHead.text = "<color=#5fa8f4>F</color><color=#464463FF>ree </color>" +
                "<color=#ff677f>T</color><color=#464463FF>raining</color>";
        }
        NextTrainingLoop();
    }

    public void NextTrainingLoop ()
    {
        // Re-enables every button, including any that a wrong pick disabled, and hides the
        // WrongAndRightColor overlay.
        SetAnswersButtonsInteractable(true);

        WrongAndRightColorForQuad.GetComponent<Image>().color = questionDefaultColor;

        // Random mode picks the operation before generation, so the switch below sees the new
        // value.
        if (randomOperation)
        {
            RandomizeOperation();
        }

        switch (operation)
        {
            case Operation.Sum:
                // Each case generates first and only then builds answers, because GetRandomAnswers
                // reads the Result and wrong answers produced by this call.
                NumbersGenerator.Sum();
                GetRandomAnswers();
                UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " + " + NumbersGenerator.SecondNumber.ToString() + " = ? ";
                break;
            case Operation.Subtraction:
                NumbersGenerator.Subtraction();
                GetRandomAnswers();
                UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " - " + NumbersGenerator.SecondNumber.ToString() + " = ? ";
                break;
            case Operation.Multiplication:
                NumbersGenerator.Multiplication();
                GetRandomAnswers();
                UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " x " + NumbersGenerator.SecondNumber.ToString() + " = ? ";
                break;
            case Operation.Division:
                NumbersGenerator.Division();
                GetRandomAnswers();
                UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " : " + NumbersGenerator.SecondNumber.ToString() + " = ? ";
                break;
            default:
                break;
        }

        // The loop runs over the four answers, so at least four buttons must be assigned or the
        // indexing throws.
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

        // Color is a struct, so the copy is edited and written back; alpha is set to 0 whatever
        // buttonsOn is, so the overlay is hidden both when locking and when unlocking.
        Color c = WrongAndRightColor.GetComponent<Image>().color;
        c.a = 0;
        WrongAndRightColor.GetComponent<Image>().color = c;
    }

    private void RandomizeOperation()
    {
        // The int overload of Range excludes the upper bound, so rnd is 0 to 3 and SetUpOperation
        // gets 1 to 4, never 5; for example rnd 2 gives 3, Multiplication.
        int rnd = Random.Range(0, 4);
        SetUpOperation(rnd + 1);
    }

    /// <summary>
    /// Puts the correct result in a random slot and fills the other three slots, in order, with the
    /// first three entries of wrongAnswersArray; for example rightButtonPos 2 gives [w0, w1,
    /// Result, w2].
    /// </summary>
    private void GetRandomAnswers()
    {
        int rightButtonPos = Random.Range(0, mathAnswers.Length);
        mathAnswers[rightButtonPos] = NumbersGenerator.Result;
        // Must run after Result is set for this question; the loop then reads exactly three
        // entries, k = 0 to 2, from wrongAnswersArray.
        NumbersGenerator.RandomiseAnswers();

        int k = 0;
        for(int i = 0; i < mathAnswers.Length; i++)
        {
            if(i != rightButtonPos)
            {
                mathAnswers[i] = NumbersGenerator.wrongAnswersArray[k];
                k++;
            }
        }
    }

    /// <summary>
    /// The match is by value, so the pressed button counts as right whenever its number equals
    /// Result. A right pick freezes the round until NextTrainingLoop is called. A wrong pick
    /// disables only the pressed button, so the remaining ones can still be tried.
    /// </summary>
    public void CheckResult(int buttonPosition)
    {
        if (mathAnswers[buttonPosition] == NumbersGenerator.Result)
        {
            gameSounds.PlayRightAnswer();
            SetAnswersButtonsInteractable(false);

            // Right-answer tint; NextTrainingLoop restores questionDefaultColor.
            WrongAndRightColorForQuad.GetComponent<Image>().color = new Color32(102, 204, 255, 255);

            // Rewrites the question with the result in place of the question mark, using the same
            // operator symbol as NextTrainingLoop.
            switch (operation)
            {
                case Operation.Sum:
                    UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " + " +
                        NumbersGenerator.SecondNumber.ToString() + " = " + NumbersGenerator.Result;
                    break;
                case Operation.Subtraction:
                    UI_Text_mathQuestion.text = NumbersGenerator.FirstNumber.ToString() + " - " +
                        NumbersGenerator.SecondNumber.ToString() + " = " + NumbersGenerator.Result;
                    break;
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
            gameSounds.PlayWrongAnswer();

            UI_Button_mathAnswers[buttonPosition].interactable = false;

            WrongAndRightColorForQuad.GetComponent<Image>().color = new Color32(255, 103, 125, 255);

        }
    }

    /// <summary>
    /// Random mode is cleared first, so picking 1 to 4 leaves it off. Picking 5 turns it back on
    /// and leaves operation as it was until NextTrainingLoop draws a new one.
    /// </summary>
    public void SwitchOperation(int n)
    {
        randomOperation = false;
        SetUpOperation(n);
        NextTrainingLoop();
    }

    /// <summary>
    /// Values outside 1 to 5 change nothing.
    /// </summary>
    private void SetUpOperation(int n)
    {
        switch (n)
        {
            case 1:
                operation = Operation.Sum;
                break;
            case 2:
                operation = Operation.Subtraction;
                break;
            case 3:
                operation = Operation.Multiplication;
                break;
            case 4:
                operation = Operation.Division;
                break;
            // Only sets the flag; the operation itself is chosen per question in NextTrainingLoop.
            case 5:
                randomOperation = true;
                break;
            default:
                break;
        }
    }

    public void UpLevel()
    {
        // The level stays within 1 to 50. At 50 this only refreshes the label and asks a new
        // question; DownLevel does the same at 1.
        if (Levels.trainingLevel < 50)
        {
            Levels.trainingLevel = Levels.trainingLevel + 1;
        }

        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            levelText.text = "Nível: " + Levels.trainingLevel;
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            levelText.text = "Nivel: " + Levels.trainingLevel; 
        }
        else
        {
            levelText.text = "Level: " + Levels.trainingLevel;
        }
        NextTrainingLoop();
    }

    public void DownLevel()
    {
        if (Levels.trainingLevel > 1)
        {
            Levels.trainingLevel = Levels.trainingLevel - 1;
        }

        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            levelText.text = "Nível: " + Levels.trainingLevel;
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            levelText.text = "Nivel: " + Levels.trainingLevel;
        }
        else
        {
            levelText.text = "Level: " + Levels.trainingLevel;
        }
        NextTrainingLoop();
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Resets the shared free-training flag before leaving, since the static Levels state would
    /// otherwise keep it across scenes.
    /// </summary>
    public void BackToMainMenu()
    {
        Levels.trainingFree = false;
        SceneManager.LoadScene("Main Menu");
    }
}
