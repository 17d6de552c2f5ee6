using UnityEngine;

public static class Levels
{

    public static bool trainingFree=false;
    public static float score = 0.0f;


    /// <summary>
    /// Current mode, from 1 to 23. Other scripts use game - 1 as the index into the score tables.
    /// </summary>
    public static int game = 1;

    public static int numberRightAnswers = 10;

    //This code is only for Training and you may change
    public static int trainingLevel = 5;
    public static int x_factor = 6;
    
    public static string Language = "English";

    public static bool isSoundOff = true;

}
