/*
 * Holds game statistics and forwards older data accessors to LocalDataCtrl and LocalConfigsCtrl.
 * The Obsolete marks make uses warn, or, for the riddle data, fail to compile.
 */
using System;
using UnityEngine;

public class GameDataManager : Singleton<GameDataManager>
{
    public static void Init()
    {
        // Each call replaces the statistics object with a fresh, initialized one.
        Instance._GameStatistics = new GameStatistics();
        Instance._GameStatistics.Init();
    }

    [Obsolete(" ")]
    public PlayerData _PlayerData
    {
        get { return LocalDataCtrl.Instance._PlayerData; }
    }

    [System.Obsolete(" ")]
    public PlayState _PlayState
    {
        get { return LocalDataCtrl.Instance._PlayState; }
    }

    [Obsolete(" ")]
    public GameSettings _GameSettings
    {
        get { return LocalDataCtrl.Instance._GameSettings; }
    }

    [Obsolete("use LocalConfigsCtrl")]
    public GameConfig _GameConfig
    {
        get { return LocalConfigsCtrl.Instance._GameConfig; }
    }

    [Obsolete("use Riddle Ctrl", true)]
    public RiddleGameData _CurrentRiddleData { get; set; }

    private GameStatistics _GameStatistics { get; set; }
}
