/*
 * Selects which of three game controllers runs in the play scene, based on Levels.game, and
 * forwards answer-button presses to it. Start and GetButtonNumber use the same mode split, so
 * changing one without the other would route presses to a disabled controller.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InGameButtonController : MonoBehaviour
{

    public Button restartButton;
    public Button timeButton;

    [SerializeField]
    private GameSounds gameSounds;

    public TwentySquares twentySquares;

    public JumpingSquares jumpingSquares;

    public UltimateGame ultimateGame;
    
  
    public void GetButtonNumber(int n)
    {
        // && binds tighter than ||, so this branch covers modes 13-20, 7 and 8. Modes 21-23 go to
        // the Ultimate game, and all others (1-6 and 9-12) go to the jumping-squares controller.
        if(Levels.game >= 13 && Levels.game <= 20 || (Levels.game == 7) || (Levels.game == 8)){
            twentySquares.CheckResult(n);
        }else if (Levels.game >= 21 && Levels.game <= 23)
        {
            ultimateGame.CheckResult(n);
        }
        else
        {
            jumpingSquares.CheckResult(n);
        }
        
    }
  
    public void BackToMainMenu()
    {
        SceneManager.LoadScene("Main Menu");
        
    }

    public void RestartGame()
    {
        AdController AdControl =
            FindObjectOfType(typeof(AdController)) as AdController;            
        // Hides the banner before the play scene reloads.
        AdControl.HideBannerForPlaying();
        SceneManager.LoadScene("Magical Squares Ground");
    }

   
    void Start()
    {
        gameSounds.PlayGameStartingSceneSound();

        // Exactly one controller is enabled and activated, and the Ultimate modes show the time
        // button in place of restart.
        if(Levels.game >= 13 && Levels.game <= 20 || (Levels.game == 7) || (Levels.game == 8)){
            EnableUltimate(false);
            EnableJumpingSquares(false);
            Enable20Squares(true);
            restartButton.gameObject.SetActive(true);
            timeButton.gameObject.SetActive(false);
        }else if(Levels.game >= 21 && Levels.game <= 23){
            EnableUltimate(true);
            EnableJumpingSquares(false);
            Enable20Squares(false);
            restartButton.gameObject.SetActive(false);
            timeButton.gameObject.SetActive(true);
        }else{
            EnableUltimate(false);
            EnableJumpingSquares(true);
            Enable20Squares(false);
            restartButton.gameObject.SetActive(true);
            timeButton.gameObject.SetActive(false);
        }
    }
   
    void Update()
    {
        
    }

    private void EnableUltimate(bool isEnabled){
        ultimateGame.enabled = isEnabled;
        ultimateGame.gameObject.SetActive(isEnabled);
    }
    
     private void Enable20Squares(bool isEnabled){
        twentySquares.enabled = isEnabled;
        twentySquares.gameObject.SetActive(isEnabled);
    }

    private void EnableJumpingSquares(bool isEnabled){
        jumpingSquares.enabled = isEnabled;
        jumpingSquares.gameObject.SetActive(isEnabled);
    }
   
   
}
