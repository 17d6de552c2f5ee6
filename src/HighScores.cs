/*
 * Shows the stored top-100 table for one game mode at a time, reading names and scores from the
 * GameSaver arrays at column Levels.game - 1. Start clamps the mode, then sets the localized title
 * and fills the table. NextScorePanel advances Levels.game and repeats the same two steps, so the
 * static mode number is the only state that links the calls. ChangeTitle picks the heading text
 * from the mode and the device's system language, and BackToMainMenu leaves the screen by loading
 * another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HighScores : MonoBehaviour
{
    /// <summary>
    /// Public field that this class never assigns, so it must be set from outside before Start
    /// runs; both of its tables are indexed [rank 0-99, mode - 1].
    /// </summary>
    public GameSaver gameSaver;

    /// <summary>
    /// Heading that ChangeTitle overwrites with the mode's localized name.
    /// </summary>
    public Text titleScore;
    /// <summary>
    /// Receives the whole 100-line table as a single string.
    /// </summary>
    public Text highScoresText;

    void Start()
    {
        // Modes run from 1 to 23, so a higher value left over in the static Levels.game is reset
        // to the first mode, keeping the array column in range.
        if(Levels.game > 23){
            Levels.game = 1;
        }
        // Title and table are both derived from Levels.game, so they must be refreshed together
        // whenever it changes.
        ChangeTitle();
        PrintScores();
    }

    public void NextScorePanel()
    {
        // Wraps around the 23 modes: 5 % 23 + 1 = 6, and 23 % 23 + 1 = 1 returns to the first
        // mode. Because Levels.game is static, the chosen mode stays selected after this screen
        // closes.
        Levels.game = Levels.game % 23 + 1;
        ChangeTitle();
        PrintScores();
    }

    private void PrintScores()
    {
        string playerNamesAndScores = string.Empty;
        // Always prints all 100 ranks, filled or not; ranks are shown 1-based while the array rows
        // are 0-based.
        for (int i = 0; i < 100; i++)
        {
            // Each row is rank, name, then the score with exactly two decimals: row 0 with name
            // Player and score 7.5 becomes "1º Player, Score: 7.50" followed by a newline.
            playerNamesAndScores = playerNamesAndScores + (i + 1) + "º " + gameSaver.playerName[i, (Levels.game - 1)] + ", " + "Score: " + gameSaver.highScores[i, (Levels.game - 1)].ToString("0.00") + "\n";
        }
        // Assigned once after the loop, so the UI text is rebuilt a single time.
        highScoresText.text = playerNamesAndScores;
    }

    private void ChangeTitle()
    {
        // Each case sets Portuguese or Spanish text for those system languages and falls back to
        // English for every other language. A mode outside 1-23 matches no case and leaves the
        // previous title in place.
        switch(Levels.game){
        // Modes 1-3 are the addition/subtraction levels at rising difficulty.
        case 1:    
            // Application.systemLanguage reflects the device setting, so the title follows the
            // operating system rather than Levels.Language, which is not read here.
            if(Application.systemLanguage == SystemLanguage.Portuguese){
                titleScore.text = "Adiç/Sub: Fácil";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "Adiç/Sus: Fácil";
            }else{
                titleScore.text = "Add/Sub: Easy";
            }
            break;
        case 2:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Adiç/Sub: Médio";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "Adiç/Sus: Medio";
            }else{
                titleScore.text = "Add/Sub: Medium";
            }
            break;
        case 3:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Adiç/Sub: Difícil";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "Adiç/Sus: Difícil";
            }else{
                titleScore.text = "Add/Sub: Hard";
            }
            break;
        // Modes 4-6 repeat the three difficulties for multiplication/division.
        case 4:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Mult/Div: Fácil";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "Mult/Div: Fácil";
            }else{
                titleScore.text = "Mult/Div: Easy";
            }
            break;
        case 5:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Mult/Div: Médio";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "Mult/Div: Medio";
            }else{
                titleScore.text = "Mult/Div: Medium";
            }
            break;
        case 6:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Mult/Div: Difícil";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "Mult/Div: Difícil";
            }else{
                titleScore.text = "Mult/Div: Hard";
            }
            break;
        // Modes 7 and 8 are the 20-square round and the 60-second round.
        case 7:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.I. :20 Quadrados";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.I. :20 Cuadrados";
            }else{
                titleScore.text = "M. Sq.: 20 Squares";
            }
            break;
        case 8:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.I. :60 Segundos!";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.I. :60 Segundos";
            }else{
                titleScore.text = "M. Sq.: 60 Seconds";
            }
            break;
        // Modes 9-12 are four difficulty steps of the same game, ending in Chaos.
        case 9:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.S. : Fácil";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.S. : Fácil";
            }else{
                titleScore.text = "Jump. Sq.: Easy";
            }
            break;
        case 10:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.S. : Médio";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.S. : Medio";
            }else{
                titleScore.text = "Jump. Sq.: Medium";
            }
            break;
        case 11:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.S. : Difícil";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.S. : Difícil";
            }else{
                titleScore.text = "Jump. Sq.: Hard";
            }
            break;
        case 12:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.S. : Caos";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.S. : Caos";
            }else{
                titleScore.text = "Jump. Sq.: Chaos";
            }
            break;
        // Modes 13-20 are timed variants whose labels count down from 12 s to 3 s.
        case 13:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.I.: 12 s";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.I.:  12 s";
            }else{
                titleScore.text = "M. Sq.: 12 s";
            }
            break;
        case 14:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.I.: 10 s";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.I.:  10 s";
            }else{
                titleScore.text = "M. Sq.: 10 s";
            }
            break;
        case 15:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.I.: 8 s";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.I.:  8 s";
            }else{
                titleScore.text = "M. Sq.: 8 s";
            }
            break;
        case 16:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.I.: 7 s";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.I.:  7 s";
            }else{
                titleScore.text = "M. Sq.: 7 s";
            }
            break;
        case 17:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.I.: 6 s";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.I.:  6 s";
            }else{
                titleScore.text = "M. Sq.: 6 s";
            }
            break;
        case 18:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.I.: 5 s";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.I.:  5 s";
            }else{
                titleScore.text = "M. Sq.: 5 s";
            }
            break;
        case 19:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.I.: 4 s";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.I.:  4 s";
            }else{
                titleScore.text = "M. Sq.: 4 s";
            }
            break;
        case 20:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Q.I.: 3 s";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "C.I.: 3 s";
            }else{
                titleScore.text = "M. Sq.: 3 s";
            }
            break;
        // Modes 21-23 are the three difficulties of the Ultimate game.
        case 21:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Ultimate : Fácil";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "Ultimate : Fácil";
            }else{
                titleScore.text = "Ultimate: Easy";
            }
            break;
        case 22:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Ultimate : Médio";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "Ultimate : Medio";
            }else{
                titleScore.text = "Ultimate: Medium";
            }
            break;
        case 23:
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                titleScore.text = "Ultimate : Difícil";
            }else if(Application.systemLanguage == SystemLanguage.Spanish){
                titleScore.text = "Ultimate : Difícil";
            }else{
                titleScore.text = "Ultimate: Hard";
            }
            break;
        }
    }
    public void BackToMainMenu()
    {
        // Loads the scene by name, so it must be named exactly this and be included in the build.
        SceneManager.LoadScene("Main Menu");
    }

	// Update is called once per frame
	void Update () {
		
	}
}
