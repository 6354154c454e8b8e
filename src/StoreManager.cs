/*
 * Stores the coin balance in PlayerPrefs under "Coins"; an unset balance reads as 0.
 */
using UnityEngine;

public static class StoreManager
{
    public static int GetCoins()
    {
        return PlayerPrefs.GetInt("Coins");
    }

    public static void AddCoins(int coins)
    {
        PlayerPrefs.SetInt("Coins", GetCoins() + coins);
    }
}
