/*
 * Routes button presses for the two duel variants. Start switches on one duel component from the
 * mode in Levels.game and switches the other off. GetButtonNumber makes the same choice when it
 * passes a button's number on, so any mode other than duelTwoGuns goes to the jumping variant.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DuelTwoGunsButtonController: MonoBehaviour
{
	public DuelTwoGuns duelTwoGuns;
	public DuelTwoGunsJumping duelTwoGunsJumping;
	
  // ---------------------------------------------
  //  public methods
  // ---------------------------------------------
	public void GetButtonNumber(int n)
  {

		if (Levels.game == PlayWith.duelTwoGuns) 
		{
			duelTwoGuns.CheckResult (n);
		} 
		else {
			duelTwoGunsJumping.CheckResult (n);
		}
	}
		

  public void BackToMainMenu()
  {
    SceneManager.LoadScene("Main Menu");
  }

  public void RestartGame()
  {
    SceneManager.LoadScene("Duel Two Guns");
  }

  // ---------------------------------------------
  //  private methods
  // ---------------------------------------------
  /// Use this for initialization
  private void Start()
  {

		if (Levels.game == PlayWith.duelTwoGuns) 
		{
			EnableDuelTwoGuns(true);
			EnableDuelTwoGunsJumping(false);
		} else {
			EnableDuelTwoGuns(false);
			EnableDuelTwoGunsJumping(true);
		}
		
  }

  /// <summary>
  /// Both the component and its game object are toggled, so the unused variant neither runs nor
  /// shows.
  /// </summary>
  private void EnableDuelTwoGuns(bool isEnabled)
  {
    duelTwoGuns.enabled = isEnabled;
    duelTwoGuns.gameObject.SetActive(isEnabled);
  }

 	private void EnableDuelTwoGunsJumping(bool isEnabled)
  {
		duelTwoGunsJumping.enabled = isEnabled;
		duelTwoGunsJumping.gameObject.SetActive(isEnabled);
  }
}
