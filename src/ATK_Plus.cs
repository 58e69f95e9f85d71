/*
 * Builds the music playlist from stored player preferences and starts it through AudioController.
 * Start reads four per-song flags and a shuffle setting, turns each selected song into a track
 * name in song order, then sets the playlist, then the shuffle flag, then starts playback. Awake
 * keeps the object alive across scene loads.
 */
using System;
[System.Serializable]
public class ATK_Plus : UnityEngine.MonoBehaviour
{
    public bool MusicBool;
    public string[] playlist;
    public float shuffle_state;
    public float[] Song_state;
    public AudioController AudioControllerMUSIC;
    public virtual void  Start()
    {
        // Five slots let songs be indexed 1 to 4 directly, and slot 0 stays unused. Keys never
        // saved read as 0, which means not selected.
        this.Song_state = new float[5];
        this.shuffle_state = UnityEngine.PlayerPrefs.GetFloat("shuffle_pp");
        this.Song_state[1] = UnityEngine.PlayerPrefs.GetFloat("song1_pp");
        this.Song_state[2] = UnityEngine.PlayerPrefs.GetFloat("song2_pp");
        this.Song_state[3] = UnityEngine.PlayerPrefs.GetFloat("song3_pp");
        this.Song_state[4] = UnityEngine.PlayerPrefs.GetFloat("song4_pp");
        //1 is on and 2 is off, the little if statement will make sure to work this properly
        if (Song_state[1] == 2) Song_state[1] = 0;
        if (Song_state[2] == 2) Song_state[2] = 0;
        if (Song_state[3] == 2) Song_state[3] = 0;
        if (Song_state[4] == 2) Song_state[4] = 0;
        // Once off is mapped to 0, the sum counts the selected songs. For example, flags 1,2,1,0
        // become 1,0,1,0, giving a length of 2 filled with Slapstick and PrototypeRaptor.
        this.playlist = new string[(int) (Song_state[1] + Song_state[2] + Song_state[3] + Song_state[4])];
        float playlistIndex = 0;
        for (int songNumber = 1; songNumber <= 4; songNumber++)
        {
            if (this.Song_state[songNumber] == 1) //checks which songs got selected
            {
                switch (songNumber)
                {
                    case 1:
                    {
                        this.playlist[(int) playlistIndex] = "Slapstick";
                        break;
                    }
                    case 2:
                    {
                        this.playlist[(int) playlistIndex] = "TheFatRat";
                        break;
                    }
                    case 3:
                    {
                        this.playlist[(int) playlistIndex] = "PrototypeRaptor";
                        break;
                    }
                    case 4:
                    {
                        this.playlist[(int) playlistIndex] = "GameG";
                        break;
                    }
                }
                // The index moves on only after a name is written, so selected songs fill
                // consecutive slots.
                playlistIndex += 1;
            }
        }
        AudioController.SetMusicPlaylist(this.playlist);
        // Any value other than 0 or 1 leaves the controller's shuffle setting as it was.
        if (this.shuffle_state == 0) this.AudioControllerMUSIC.shufflePlaylist = false;
        else if (this.shuffle_state == 1) this.AudioControllerMUSIC.shufflePlaylist = true;
        // The flag is set just before it is checked, so playback starts every time.
        this.MusicBool = true;
        if (this.MusicBool) AudioController.PlayMusicPlaylist();
    }
    public virtual void  Update()
    {
    }
    public virtual void  Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this);
    }
    public virtual void  Main()
    {
    }
}
