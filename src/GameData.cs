using UnityEngine;

public class GameData
{
    // Starts from the saved purchase, so a Play Offline bought in an earlier run counts at once.
    public static int playOffline = PlayerPrefs.GetInt("PlayOffline", 0);
}
