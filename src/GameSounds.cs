using UnityEngine;

public class GameSounds : MonoBehaviour
{
    private AudioSource musicSource;   

	public AudioClip rightAnswer, wrongAnswer, squareChange, nextQuestion, IntoHighScore, levelUp, newLife, buttonClick_1, 
	                        buttonClick_2, menuChangeGo, menuChangeBack, gameOver, trainingStartScene, gameStartingScene, mainMenuSound;

    
    public void OnEnable()
    {
		musicSource = GetComponent<AudioSource>();
    }
        // Use this for initialization
        void Start()
    {
		musicSource = GetComponent<AudioSource>();
		if (Levels.isSoundOff == true)
			musicSource.mute = true;
		else
			musicSource.mute = false;
    }

	public bool IsAudioOn()
	{
		return (musicSource.mute);
	}

	public void SoundOfforOn(bool isSoundOn)
	{
		if (isSoundOn == true) 
		{
			Levels.isSoundOff = false;
			musicSource.mute = false;
		} 
		else 
		{
			Levels.isSoundOff = true;
			musicSource.mute = true;
		}
	}


  public void PlayMainMenuSound()
  {
    musicSource.PlayOneShot(mainMenuSound, 0.2f);
  }
	public void PlayGameOverSound()
	{
		musicSource.PlayOneShot(gameOver);
	}

	public void PlayTrainingStartSceneSound ()
	{
		musicSource.PlayOneShot(trainingStartScene, 0.7f);
	}

	public void PlayGameStartingSceneSound ()
	{
		musicSource.PlayOneShot(gameStartingScene, 0.3f);
	}

	public void PlaybuttonClick_1Sound ()
	{
		musicSource.PlayOneShot(buttonClick_1);
	}
    
	public void PlaybuttonClick_2Sound ()
    {
		musicSource.PlayOneShot(buttonClick_2);
    }

	public void PlayMenuChangeGoSound ()
	{
		musicSource.PlayOneShot(menuChangeGo, 0.4f);
	}

	public void PlayMenuChangeBackSound ()
	{
		musicSource.PlayOneShot(menuChangeBack, 0.4f);
	}

	public void PlayLevelUpSound ()
	{
		musicSource.PlayOneShot(levelUp);
	}

	public void PlayNewLifeSound ()
	{
		musicSource.PlayOneShot(newLife);
	}

	public void PlayHighScoreSound ()
	{
		musicSource.PlayOneShot(IntoHighScore);
	}

	public void PlayNextQuestion ()
	{
		musicSource.PlayOneShot(nextQuestion);
	}

	public void PlayRightAnswer ()
	{
		musicSource.PlayOneShot(rightAnswer);
	}

	public void PlayWrongAnswer ()
	{
		musicSource.PlayOneShot(wrongAnswer);
	}

	public void PlaySquareChange ()
	{
		musicSource.PlayOneShot(squareChange);
	}

}
