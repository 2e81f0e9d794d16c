using UnityEngine;

public enum GameState
{
    GAMEMENU,
    GAMEPLAY,
    GAMESETTING,
    GAMESHOP,
    GAMEOVER
}

/// <summary>
/// The game's shared data: score, coins, the guns, the screen being shown and the package check's state.
/// </summary>
public class GameData
{
    public static int score = 0;
    public static int shotdown = 0;
    public static int coinCount = 0;

    // One attack power per gun
    public static float[] gunsAttackPower = { 20, 35, 50 };
    public static int curSelectedGun = 0;

    public static GameState gameState = GameState.GAMEMENU;

    public static bool bCh = false;
    public static string packageName = "com.example.flightshooter";

    // The stored time that OpenPay reads
    public static float preTime = 0;
}
