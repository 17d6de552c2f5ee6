/*
 * Drives the music and sound toggle buttons. Start shows icons that match the saved mute flags,
 * and each toggle flips its flag, applies it to the music player or to GameSounds, swaps the icon
 * and saves. MusicPlayer.mpInstance must already exist when music is toggled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{

    public Button musicOffOn;
    public Sprite musicOffSpritePressed;
    public Sprite musicOffSpriteNormal;

    public Sprite musicOnSpritePressed;
    public Sprite musicOnSpriteNormal;

    public Button soundOffOn;
    public Sprite soundOffSpritePressed;
    public Sprite soundOffSpriteNormal;

    public Sprite soundOnSpritePressed;
    public Sprite soundOnSpriteNormal;



    [SerializeField]
    private GameSounds gameSounds;

    [SerializeField]
    private GameSaver gameSaver;

    void Start()
    {
        if (gameSaver.soundMute)
        {
            ChangeSprintesForSoundOff();
        }
        else
        {
            ChangeSprintesForSoundOn();
        }

        if (gameSaver.musicMute)
        {
            ChangeSprintesForMusicOff();
        }
        else
        {
            ChangeSprintesForMusicOn();
        }

    }

    public void ToogleMusic()
    {
        // The saved flag is the only state, and the icon is rebuilt from it each time.
        if (gameSaver.musicMute)
        {
            gameSaver.musicMute = false;
            MusicPlayer.mpInstance.PlayMusic(true);
            ChangeSprintesForMusicOn();
        }
        else
        {
            gameSaver.musicMute = true;
            MusicPlayer.mpInstance.PlayMusic(false);
            ChangeSprintesForMusicOff();
        }
        // Saves after every toggle so the choice outlasts the session.
        gameSaver.SaveGameData();

    }

    public void ToogleSound()
    {
        if (gameSaver.soundMute)
        {
            gameSaver.soundMute = false;
            gameSounds.SoundOfforOn(true);
            ChangeSprintesForSoundOn();
        }
        else
        {
            gameSaver.soundMute = true;
            gameSounds.SoundOfforOn(false);
            ChangeSprintesForSoundOff();
        }
        gameSaver.SaveGameData();
    }

    private void ChangeSprintesForMusicOff()
    {
        // A fresh SpriteState has empty highlighted and disabled sprites, so only the pressed
        // sprite is set; the normal look comes from the image sprite.
        SpriteState st = new SpriteState();
        st.pressedSprite = musicOffSpritePressed;
        musicOffOn.spriteState = st;
        musicOffOn.image.sprite = musicOffSpriteNormal;
    }

    private void ChangeSprintesForMusicOn()
    {
        SpriteState st = new SpriteState();
        st.pressedSprite = musicOnSpritePressed;
        musicOffOn.spriteState = st;
        musicOffOn.image.sprite = musicOnSpriteNormal;
    }

    private void ChangeSprintesForSoundOff()
    {
        SpriteState st = new SpriteState();
        st.pressedSprite = soundOffSpritePressed;
        soundOffOn.spriteState = st;
        soundOffOn.image.sprite = soundOffSpriteNormal;
    }

    private void ChangeSprintesForSoundOn()
    {
        SpriteState st = new SpriteState();
        st.pressedSprite = soundOnSpritePressed;
        soundOffOn.spriteState = st;
        soundOffOn.image.sprite = soundOnSpriteNormal;
    }

    public void CallMathChallengeAdress(){
        // Opens a store page outside the game through the platform's URL handler.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solsario.DesafioMatematico");
    }

    public void CallTetris(){
        // Opens a second store page the same way.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solsario.cubefitter");
    }

   
}
