/*
 * Generates the numbers for each arithmetic question and its three wrong choices, leaving them in
 * the static fields FirstNumber, SecondNumber, Result and wrongAnswersArray for callers to read.
 * The range comes from fixGameDifficulty, which uses the mode or the training level. Each
 * operation keeps a five-pair history, and a pair asked recently is redrawn. RandomiseAnswers must
 * follow a question call because it builds its choices from Result.
 */
using UnityEngine;

public static class NumbersGenerator 
{
    /// <summary>
    /// Inclusive bounds shared by all operations; modes above 6 keep whatever cap the last call
    /// set.
    /// </summary>
    private static int minimo = 1;
    private static int maximo = 12;
    public static int FirstNumber;
    public static int SecondNumber;
    public static int Result = 0;
    //UI novo
    public static int[] wrongAnswersArray = new int[3];

    /// <summary>
    /// Holds the five most recent pairs per operation, newest at index 0; -100 never equals a drawn
    /// number because draws start at 1.
    /// </summary>
    private static int[] firstNumberSum = {-100, -100, -100, -100, -100};
    private static int[] secondNumberSum = { -100, -100, -100, -100, -100};

    private static int[] firstNumberSub = { -100, -100, -100, -100, -100};
    private static int[] secondNumberSub = { -100, -100, -100, -100, -100};

    private static int[] firstNumberMult = { -100, -100, -100, -100, -100};
    private static int[] secondNumberMult = { -100, -100, -100, -100, -100};

    private static int[] firstNumberDiv = { -100, -100, -100, -100, -100};
    private static int[] secondNumberDiv = { -100, -100, -100, -100, -100};

    public static void fixGameDifficulty()
    {
        // Training uses 1 to twice the training level, so level 5 gives 1-10.
        if(Levels.trainingFree){
            minimo = 1;
            maximo = Levels.trainingLevel*2;
        }else{
            switch(Levels.game){
                case 1:
                    minimo = 1;
                    maximo = 10;
                    break;
                case 2:
                    minimo = 1;
                    maximo = 20;
                    break;
                case 3:
                    minimo = 1;
                    maximo = 50;
                    break;
                case 4:
                    minimo = 1;
                    maximo = 10;
                    break;
                case 5:
                    minimo = 1;
                    maximo = 20;
                    break;
                case 6:
                    minimo = 1;
                    maximo = 50;
                    break;
            }
        }
    }
    
    private static void generateNumbers(int min, int max)
    {
        // The difficulty is set again here and its limits are the ones used, so the min and max
        // passed in can differ from them. In modes above 6 this call leaves the range unchanged,
        // so the cap that the caller set still applies.
        fixGameDifficulty();
        // Random.Range with ints excludes its upper bound, hence the + 1: a range of 1-10 calls
        // Range(1, 11).
        FirstNumber = Random.Range(minimo, maximo + 1);
        SecondNumber = Random.Range(minimo, maximo + 1);
    }

    private static void generateNumbersDiv(int min, int max)
    {
        // Builds division from a product. With the pair 3 and 4, the product 12 becomes
        // FirstNumber and 3 becomes Result, so the question 12 / 4 divides exactly. This
        // Multiplication call also records the pair in the multiplication history.
        Multiplication();

        int f = Result;
        Result = FirstNumber;
        FirstNumber = f;
    }

    public static void Sum()
    {
        if(Levels.game > 6){
            maximo = 12;
        }
        generateNumbers(minimo,maximo);
        int count = 0;
        // Redraws at most 11 times, after which the pair may still repeat a recent one.
        while (WasMathQuestionAskedRecently(firstNumberSum, secondNumberSum))
        {
            generateNumbers(minimo, maximo);
            count++;
            if (count > 10){
                break;
            }
        }
        Result = FirstNumber + SecondNumber;
        AdjustRecentlyAskedQuestions(firstNumberSum, secondNumberSum);
    }
    
    public static void Subtraction()
    {
        fixGameDifficulty();
        if (Levels.game > 6)
        {
            maximo = 12;
        }
        generateNumbers(minimo,maximo);
        int count = 0;
        while (WasMathQuestionAskedRecently(firstNumberSub, secondNumberSub))
        {
            generateNumbers(minimo, maximo);
            count++;
            if (count > 10)
            {
                break;
            }
        }
        // Result can be negative, e.g. 3 - 7 = -4.
        Result = FirstNumber - SecondNumber;
        AdjustRecentlyAskedQuestions(firstNumberSub, secondNumberSub);
    }

    public static void Multiplication()
    {
        if (Levels.game > 6)
        {
            maximo = 10;
        }
        generateNumbers(minimo,maximo);
        int count = 0;
        while (WasMathQuestionAskedRecently(firstNumberMult, secondNumberMult))
        {
            generateNumbers(minimo, maximo);
            count++;
            if (count > 10)
            {
                break;
            }
        }
        Result = FirstNumber * SecondNumber;
        AdjustRecentlyAskedQuestions(firstNumberMult, secondNumberMult);
    }
    
    public static void Division()
    {
        if (Levels.game > 6)
        {
            maximo = 10;
        }
        generateNumbersDiv(1, 12);
        int count = 0;
        while (WasMathQuestionAskedRecently(firstNumberDiv, secondNumberDiv))
        {
            generateNumbersDiv(1, 12);
            count++;
            if (count > 10)
            {
                break;
            }
        }
        // Exact, because FirstNumber was built as a product of SecondNumber.
        Result = FirstNumber / SecondNumber;
        AdjustRecentlyAskedQuestions(firstNumberDiv, secondNumberDiv);
    }

    private static bool WasMathQuestionAskedRecently(int[] firstNumber, int[] secondNumber){
        for (int i = 0; i < firstNumber.Length;i++){
            if(firstNumber[i]==FirstNumber && secondNumber[i]==SecondNumber){
                return true;
            }
        }
        return false;
    }

    private static void AdjustRecentlyAskedQuestions(int[] firstNumber, int[] secondNumber)
    {
        // Shifts from the end so each slot is copied before it is overwritten; the oldest pair
        // falls off.
        for (int i = (firstNumber.Length - 1); i > 0; i--)
        {
            firstNumber[i] = firstNumber[i - 1];
            secondNumber[i] = secondNumber[i - 1];
        }
        firstNumber[0] = FirstNumber;
        secondNumber[0] = SecondNumber;
    }

    //UI novo
    public static void RandomiseAnswers(){

        int w=0;
        while (w < 3)
        {
            int WrongAnswer;

            bool AddOrSub = Random.value > (0.5f);

            // Offsets run from 1 to 4, since the integer upper bound is exclusive.
            int randomAddition = Random.Range(1, 5);
            if (AddOrSub){
                WrongAnswer = Result + randomAddition;
            }else{
                WrongAnswer = Result - randomAddition;
            }


            if (w == 0)
            {
                wrongAnswersArray[w] = WrongAnswer;
                w++;
            }
            else
            {
                // On a clash the candidate keeps stepping away from Result in its chosen
                // direction, so a wrong answer never equals Result. For example, with Result 10
                // and a first choice of 12, a second draw of 12 clashes and becomes 13.
                bool gerarNovamente = true;
                while (gerarNovamente)
                {
                    
                    gerarNovamente = false;
                    for (int t = 0; t < w; t++)
                    {
                        if (WrongAnswer == wrongAnswersArray[t])
                        {
                            gerarNovamente = true;
                        }
                    }
                    if (gerarNovamente)
                    {
                        if (AddOrSub)
                        {
                            WrongAnswer++;
                        }
                        else
                        {
                            WrongAnswer--;
                        }

                    }
                    else
                    {
                        wrongAnswersArray[w] = WrongAnswer;
                        w++;
                    }

                }

            }
        }
    }

    public static void MultiplcationForTables(int multiplicationNumber, int factor)
    {
        FirstNumber = multiplicationNumber;
        SecondNumber = factor;
        Result = FirstNumber * SecondNumber;
    }

    public static void DivisionForTables(int DivisionNumber, int factor)
    {
        FirstNumber = factor;
        SecondNumber = DivisionNumber;
        // Integer division truncates when the factor isn't a multiple, so 7 / 2 gives 3, and a
        // DivisionNumber of 0 throws.
        Result = FirstNumber/SecondNumber;
    }

}
