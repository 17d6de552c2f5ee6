/*
 * Runs once on the game-over screen. It schedules an ad, reports the final score to the
 * play-services helper, loads the save data and decides whether Levels.score enters the current
 * mode's top 100. A placement inserts the score into the shared GameSaver arrays, shifts lower
 * entries down and records the row in highScorePlace. When the player then submits a name,
 * PutNameInHighScore writes it into that same row and saves again, so the ranking step must come
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoresController : MonoBehaviour
{

    [SerializeField]
    private GameSounds gameSounds;
    private GameSaver gameSaver;

    GooglePlayServicesForMathChallenge googlePlaySer;

    public GameObject particleSystem;


    public InputField inputPlayerName;

    /// <summary>
    /// Row of the newly inserted score; 200 means no row was taken.
    /// </summary>
    private int highScorePlace;
    public Text defaultPlayerNameForInput;
    public Text ResultsWithPlayerName;
    public Text HighScorePosition;

    //UI
    public GameObject Quadrantes;
    
    public Image gameTitleMainImage;
    public Sprite portTitleMainImage;
    public Sprite espTitleMainImage;
    public Sprite engTitleMainImage;

    private void ShowAdsForGameOver(){
        // FindObjectOfType returns null when no AdController is loaded, and the call below would
        // then throw.
        AdController AdControl =
            FindObjectOfType(typeof(AdController)) as AdController;
            
            AdControl.AdsForGameOver();   
    }

    void Start(){

        // Invoke finds the method by its string name, so renaming ShowAdsForGameOver would
        // silently stop the ad.
        Invoke("ShowAdsForGameOver", 2.0f);
        
        googlePlaySer = FindObjectOfType(typeof(GooglePlayServicesForMathChallenge)) as GooglePlayServicesForMathChallenge;
        googlePlaySer.CheckLeaderBoardsAndAchievements(Levels.score);

        gameSounds.PlayGameOverSound();

        gameSaver = FindObjectOfType(typeof(GameSaver)) as GameSaver;
        // Must run before CheckResultForHighScore, which reads gameSaver.highScores and
        // playerName.
        gameSaver.InitializeGame();

        CheckResultForHighScore(Levels.score);
        defaultPlayerNameForInput.text = gameSaver.defaultName;
        
        //UI
        if(Levels.game > 6){
            // Modes above 6 hide this object and swap the title image by system language; modes
            // 1-6 keep both as set up in the scene.
            Quadrantes.SetActive(false);
            if(Application.systemLanguage == SystemLanguage.Portuguese){
                gameTitleMainImage.sprite = portTitleMainImage;
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                gameTitleMainImage.sprite = espTitleMainImage;
            }else{
                gameTitleMainImage.sprite = engTitleMainImage;
            }
        }
    }


    private void CheckResultForHighScore(float finalResult)
    {
        // Modes 1-7 rank lower results higher, and modes 8 and up rank higher results higher. The
        // result must strictly beat row 99, the 100th place; equalling it does not qualify.
        if (Levels.game < 8)
        {
            if (finalResult < gameSaver.highScores[99, (Levels.game - 1)])
            {
                inputPlayerName.gameObject.SetActive(true);
                string playerName = inputPlayerName.text;
                // Arrays are reference types, so the insertion changes gameSaver.highScores
                // itself.
                AssessRankingLessIsBetter(gameSaver.highScores, finalResult, playerName);
                ResultsWithPlayerName.text = "<color=#ff677f>R</color>esults for " + gameSaver.defaultName;
                particleSystem.SetActive(true);
                gameSounds.PlayHighScoreSound();
                // Shown 1-based, so a highScorePlace of 0 displays as 1º.
                HighScorePosition.text = "HighScore Pos: " + (highScorePlace + 1) + "º";
            }
            else
            {
                ResultsWithPlayerName.text = "<color=#ff677f>R</color>esults";
                HighScorePosition.text = string.Empty;
            }
        }
        else
        {
            if (finalResult > gameSaver.highScores[99, (Levels.game - 1)])
            {
                inputPlayerName.gameObject.SetActive(true);
                string playerName = inputPlayerName.text;
                AssessRankingMoreIsBetter(gameSaver.highScores, finalResult, playerName);
                ResultsWithPlayerName.text = "<color=#ff677f>R</color>esults for " + gameSaver.defaultName;
                particleSystem.SetActive(true);
                gameSounds.PlayHighScoreSound();
                HighScorePosition.text = "HighScore Pos: " + (highScorePlace + 1) + "º";
            }
            else
            {
                ResultsWithPlayerName.text = "<color=#ff677f>R</color>esults";
                HighScorePosition.text = string.Empty;
            }
        }
    }

    private void AssessRankingLessIsBetter(float[,] scores, float finalResult, string name)
    {
        // Sentinel kept when the scan finds no slot.
        highScorePlace = 200;

        int i = 0;
        // Finds the first row the result strictly beats, so ties land below existing equal scores.
        // For a column of 5, 7, 9… and a result of 6, the scan stops at i = 1.
        while (i < 100)
        {
            if (finalResult < scores[i, (Levels.game - 1)])
            {
                break;
            }
            i++;
        }
        if(i<100)
        {
            // Shifts rows i..98 down by one, working from the bottom up so that nothing is
            // overwritten before it is copied; the old 100th entry is dropped.
            for (int j = 99; j > i; j--)
            {
                scores[j, (Levels.game - 1)] = scores[j - 1, (Levels.game - 1)];
                gameSaver.playerName[j, (Levels.game - 1)] = gameSaver.playerName[j - 1, (Levels.game - 1)];
            }
            scores[i, (Levels.game - 1)] = finalResult;
            // The row first gets the remembered default name, and PutNameInHighScore replaces it
            // if the player enters one.
            gameSaver.playerName[i, (Levels.game - 1)] = gameSaver.defaultName;
            highScorePlace = i;
            gameSaver.SaveGameData();

        }
     }

     private void AssessRankingMoreIsBetter(float[,] scores, float finalResult, string name)
    {
        highScorePlace = 200;

        int i = 0;
        while (i < 100)
        {
            // Mirrored scan: the first row holding a smaller score takes the result. For example,
            // 40 placed into 50, 35, 30 stops at i = 1.
            if (finalResult > scores[i, (Levels.game - 1)])
            {
                break;
            }
            i++;
        }
        if (i < 100)
        {
            for (int j = 99; j > i; j--)
            {
                scores[j, (Levels.game - 1)] = scores[j - 1, (Levels.game - 1)];
                gameSaver.playerName[j, (Levels.game - 1)] = gameSaver.playerName[j - 1, (Levels.game - 1)];
            }
            scores[i, (Levels.game - 1)] = finalResult;
            gameSaver.playerName[i, (Levels.game - 1)] = gameSaver.defaultName;
            highScorePlace = i;
            gameSaver.SaveGameData();

        }
    }

    public void PutNameInHighScore(string name)
    {
        // An empty submission is stored as Player.
        if (name == string.Empty)
        {
            name = "Player";
        }
        inputPlayerName.gameObject.SetActive(false);
        // Writes to the row that the ranking step recorded.
        gameSaver.playerName[highScorePlace,  (Levels.game - 1)] = name;
        // Becomes the default name shown next time and used for later placements.
        gameSaver.defaultName = name;
        defaultPlayerNameForInput.text = gameSaver.defaultName;
        ResultsWithPlayerName.text = "<color=#ff677f>R</color>esults for " + gameSaver.defaultName;
        gameSaver.SaveGameData();
    }




}
