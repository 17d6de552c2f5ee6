/*
 * Keeps one background-music object alive across scene loads and copies the saved sound-mute flag
 * into Levels.isSoundOff.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{

    public static MusicPlayer mpInstance = null;
    AudioSource myMusicPlayer;

    GameSaver gameSaver;

    private void Awake()
    {
        // A second copy arriving with a reloaded scene destroys itself, so the first instance
        // keeps playing.
        if(mpInstance != null){
            Destroy(gameObject);
        }else{
            DontDestroyOnLoad(this);
            mpInstance = this;

            gameSaver = FindObjectOfType(typeof(GameSaver)) as GameSaver;

            if(gameSaver.soundMute){
                Levels.isSoundOff = true;
            }else{
                Levels.isSoundOff = false;
            }

        }
    }

    // Use this for initialization
    void Start()
    {
        myMusicPlayer = GetComponent<AudioSource>();

        // Plays only when music is not muted in the save data.
        if(gameSaver.musicMute == false){
            myMusicPlayer.Play();
        }  
    }

    public void PlayMusic(bool isToPlayMusic)
    {
        if (isToPlayMusic)
        {
            myMusicPlayer.Play();
        }
        else if (isToPlayMusic == false)
        {
            myMusicPlayer.Stop();
        }
    }
}
