using UnityEngine;

/// <summary>
/// Hint bank. Lives on the coinsManager prefab that GameHome instantiates once per app run and
/// survives scene loads; the hint count itself is kept in PlayerPrefs.
/// </summary>
public class CoinsManager : MonoBehaviour
{
    public static CoinsManager This;
    /// <summary>
    /// Hints paid once for each social reward (share, rate, like).
    /// </summary>
    public static int rateforSocial = 5;
    public static int coinsPerVideo = 3;
    // A new player starts with a few hints.
    int startCoins = 5;

    public int TotalHintRemain
    {
        get { return GetCoins(); }
    }

    void Awake()
    {
        This = this;
        DontDestroyOnLoad(gameObject);
    }

    public int GetCoins()
    {
        return PlayerPrefs.GetInt("TotalHints", startCoins);
    }

    public void AddCoins(int coins)
    {
        PlayerPrefs.SetInt("TotalHints", GetCoins() + coins);
        PlayerPrefs.Save();
    }

    public void ConsumeCoins(int coins)
    {
        PlayerPrefs.SetInt("TotalHints", GetCoins() - coins);
        PlayerPrefs.Save();
    }
}
