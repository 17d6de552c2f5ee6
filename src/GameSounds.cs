/*
 * Plays the game's sound effects through one AudioSource on the same object. Each Play method
 * fires its clip with PlayOneShot, some at a reduced volume scale, such as 0.2 for the main menu
 * sound. The mute state is shared through Levels.isSoundOff: Start applies it to the source, and
 * SoundOfforOn changes both the flag and the source.
 */
using UnityEngine;

public class GameSounds : MonoBehaviour
{
    private AudioSource soundSource;   

	public AudioClip rightAnswer, wrongAnswer, squareChange, nextQuestion, IntoHighScore, levelUp, newLife, buttonClick_1, 
	                        buttonClick_2, menuChangeGo, menuChangeBack, gameOver, trainingStartScene, gameStartingScene, mainMenuSound;

    
    /// <summary>
    /// OnEnable runs before Start, so fetching the source here as well means Play calls made before
    /// Start already have a source.
    /// </summary>
    public void OnEnable()
    {
		soundSource = GetComponent<AudioSource>();
    }
        // Use this for initialization
        void Start()
    {
		soundSource = GetComponent<AudioSource>();
		if (Levels.isSoundOff == true)
			soundSource.mute = true;
		else
			soundSource.mute = false;
    }

	/// <summary>
	/// Reports the source's mute state, which Start and SoundOfforOn set from Levels.isSoundOff.
	/// </summary>
	public bool IsAudioOff()
	{
		return (soundSource.mute);
	}

	public void SoundOfforOn(bool isSoundOn)
	{
		if (isSoundOn == true) 
		{
			Levels.isSoundOff = false;
			soundSource.mute = false;
		} 
		else 
		{
			Levels.isSoundOff = true;
			soundSource.mute = true;
		}
	}


  public void PlayMainMenuSound()
  {
    soundSource.PlayOneShot(mainMenuSound, 0.2f);
  }
	public void PlayGameOverSound()
	{
		soundSource.PlayOneShot(gameOver);
	}

	public void PlayTrainingStartSceneSound ()
	{
		soundSource.PlayOneShot(trainingStartScene, 0.7f);
	}

	public void PlayGameStartingSceneSound ()
	{
		soundSource.PlayOneShot(gameStartingScene, 0.3f);
	}

	public void PlaybuttonClick_1Sound ()
	{
		soundSource.PlayOneShot(buttonClick_1);
	}
    
	public void PlaybuttonClick_2Sound ()
    {
		soundSource.PlayOneShot(buttonClick_2);
    }

	public void PlayMenuChangeGoSound ()
	{
		soundSource.PlayOneShot(menuChangeGo, 0.4f);
	}

	public void PlayMenuChangeBackSound ()
	{
		soundSource.PlayOneShot(menuChangeBack, 0.4f);
	}

	public void PlayLevelUpSound ()
	{
		soundSource.PlayOneShot(levelUp);
	}

	public void PlayNewLifeSound ()
	{
		soundSource.PlayOneShot(newLife);
	}

	public void PlayHighScoreSound ()
	{
		soundSource.PlayOneShot(IntoHighScore);
	}

	public void PlayNextQuestion ()
	{
		soundSource.PlayOneShot(nextQuestion);
	}

	public void PlayRightAnswer ()
	{
		soundSource.PlayOneShot(rightAnswer);
	}

	public void PlayWrongAnswer ()
	{
		soundSource.PlayOneShot(wrongAnswer);
	}

	public void PlaySquareChange ()
	{
		soundSource.PlayOneShot(squareChange);
	}

}
