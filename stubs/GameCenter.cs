// Stand-in for the leaderboard service (not its code): prints the upload and keeps the last score.
using UnityEngine;

public static class GameCenter
{
    public static int lastScore;

    public static void uploadDataToGameCenter(int score)
    {
        lastScore = score;
        Debug.Log("Leaderboard: score " + score);
    }
}
