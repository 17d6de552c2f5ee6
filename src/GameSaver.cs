/*
 * Keeps settings, coins and two score tables in a single binary file under
 * Application.persistentDataPath, and mirrors them in public fields that other code reads and
 * edits. Awake runs InitializeGame, which loads the file. When there is no readable save, or the
 * stored flag asks for it, InitializeGame fills the fields with defaults, saves them and loads
 * them back. Edits to the fields reach disk only through SaveGameData, which copies every field
 * into GameData before serializing.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// The serialized shape of the save. BinaryFormatter stores its field names, so renaming or
/// retyping a field can stop existing save files from loading.
/// </summary>
[Serializable]
public class GameData
{
    // Data to save
    public float[,] highScores;
    public string[,] playerName;
    public string defaultName;
    /// <summary>
    /// A value of true, or no loaded data at all, leads to a reset. The reset saves false, so later
    /// launches keep the stored data.
    /// </summary>
    public bool isGameStartedForTheFirstTimeReset1104216;
    public float soundVolume;
    public float musicVolume;
    public bool soundMute;
    public bool musicMute;
    public int numberOfCoins;
}

public class GameSaver : MonoBehaviour
{
    // ---------------------------------------------
    //  private members
    // ---------------------------------------------
    /// The game data.
    private GameData gameData;

    /// Determines whether this instance is game started for the first time.
    private bool isGameStartedForTheFirstTime;


    // ---------------------------------------------
    //  public members
    // ---------------------------------------------
    /// The high scores n * m
    public float[,] highScores;

    /// The name of the player n * m
    public string[,] playerName;
    public string defaultName;
    public float soundVolume;
    public float musicVolume;
    public bool soundMute;
    public bool musicMute;
    /// <summary>
    /// Row count of both tables, which are 100 rows by 23 columns.
    /// </summary>
    private int numberOfScores = 100;
    public int numberOfCoins = 200;

    // ---------------------------------------------
    //  private methods
    // ---------------------------------------------
    /// Awake this instance.
    private void Awake()
    {
        InitializeGame();
    }

    // ---------------------------------------------
    //  public methods
    // ---------------------------------------------
    /// Initializes the game.
    public void InitializeGame()
    {
        LoadGameData();
        if (gameData != null)
        {
            isGameStartedForTheFirstTime = gameData.isGameStartedForTheFirstTimeReset1104216;
        }
        else
        {
            isGameStartedForTheFirstTime = true;
        }
        if (isGameStartedForTheFirstTime)
        {
            // reset parameter
            isGameStartedForTheFirstTime = false;
            soundVolume = 0.5f;
            musicVolume = 0.5f;
            soundMute = false;
            musicMute = false;
            numberOfCoins = 1000;
            highScores = new float[numberOfScores, 23];
            playerName = new string[numberOfScores, 23];
            defaultName = "Player";
            // In columns 0 to 6, row 0 holds 20 (80 in column 6) and row j holds 195 + 5j, so row
            // 1 is 200 and row 99 is 690.
            for (int i = 0; i < 7; i++)
            {
                highScores[0,i] = 20f;
                playerName[0, i] = "Albert Einstein";
                if (i == 6)
                    highScores[0, i] = 80f;
                for (int j = 1; j < numberOfScores; j++)
                {
                    highScores[j, i] = 195 + j * 5;
                    playerName[j, i] = "Walking Dead";
                }
            }
            // Columns 7 to 22 hold 4 in every row.
            for (int i = 7; i <  23; i++)
            {
                for (int j = 0; j < numberOfScores; j++)
                {
                    highScores[j, i] = 4f;
                    playerName[j, i] = "Walking Dead";
                }
            }
           
            gameData = new GameData();
            gameData.numberOfCoins = this.numberOfCoins;
            gameData.playerName = this.playerName;
            gameData.highScores = this.highScores;
            gameData.playerName = this.playerName;
            gameData.defaultName = this.defaultName;
            gameData.isGameStartedForTheFirstTimeReset1104216 = this.isGameStartedForTheFirstTime;
            // The reset leaves volume and mute out of gameData, but SaveGameData copies them in.
            // Loading again makes the fields match the file.
            SaveGameData();
            LoadGameData();
        }
    }

    /// Saves the game data.
    public void SaveGameData()
    {
        FileStream file = null;
        // Exceptions are swallowed, so a failed write gives the caller no signal, and the finally
        // block closes the stream in every case.
        try
        {
            BinaryFormatter bf = new BinaryFormatter();
            // Application.persistentDataPath is a string, so if you wanted you can put that into debug.log if you want to know where save games are located
            file = File.Create(Application.persistentDataPath + "/GameData.dat");
            if (gameData != null)
            {
                gameData.numberOfCoins = this.numberOfCoins;
                gameData.soundVolume = this.soundVolume;
                gameData.musicVolume = this.musicVolume;
                gameData.soundMute = this.soundMute;
                gameData.musicMute = this.musicMute;
                gameData.defaultName = this.defaultName;
                gameData.highScores = this.highScores;
                gameData.playerName = this.playerName;
                gameData.isGameStartedForTheFirstTimeReset1104216 = this.isGameStartedForTheFirstTime;
                bf.Serialize(file, gameData);
            }
        }
        catch (Exception)
        {
        }
        finally
        {
            if (file != null)
                file.Close();
        }
    }

  /// Loads the game data.
  private void LoadGameData()
  {
    FileStream file = null;
    try
    {
      BinaryFormatter bf = new BinaryFormatter();
      // A missing file throws here and leaves file null, so no backup is made. On a first call
      // gameData also stays null, which InitializeGame treats as a first start.
      file = File.Open(Application.persistentDataPath + "/GameData.dat", FileMode.Open);
            gameData = (GameData)bf.Deserialize(file);
            // The arrays are shared by reference, so later edits to highScores or playerName
            // change gameData too. The first-start flag is not copied here; InitializeGame reads
            // it from gameData instead.
            if (gameData != null)
            {
                this.numberOfCoins = gameData.numberOfCoins;
                this.soundVolume = gameData.soundVolume;
                this.musicVolume = gameData.musicVolume;
                this.soundMute = gameData.soundMute;
                this.musicMute = gameData.musicMute;
                this.defaultName = gameData.defaultName;
                this.highScores = gameData.highScores;
                this.playerName = gameData.playerName;
            }
    }
    catch (Exception)
    {
      // A save that is there but cannot be read is kept as GameData.dat.bak, so the defaults
      // that InitializeGame writes next do not destroy it.
      if (file != null)
      {
        // The stream is closed first so that File.Copy can read the file at file.Name.
        file.Close();
        File.Copy(file.Name, file.Name + ".bak", true);
      }
    }
    finally
    {
      if (file != null)
        file.Close();
    }
  }
}
