using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseLevelDuel : MonoBehaviour
{
  	// ---------------------------------------------
  	//  public methods
  	// ---------------------------------------------
    /// <summary>
    /// Best of the n.
    /// </summary>
    /// <param name="bestOf">Best of.</param>
    public void ChooseBestOf(int bestOf)
    {
        // Stored in a static, so the chosen count outlives this object and later scene loads.
        Levels.numberRightAnswers = bestOf;
    }

	public GameObject duelObjectCode, chooseLevelPanel;
}
