/*
 * Static event hub for game-state changes. Listeners subscribe to the events, as CameraCrol does
 * in its Start, and SenceManager raises them through the Trigger methods. Each trigger checks for
 * null because raising an event with no subscribers would throw NullReferenceException.
 */
using UnityEngine;

public static class GameEventCrol {

    public delegate void GameEvent();
    //开始
    public static event GameEvent GameStart;
    //结束
    public static event GameEvent GameOver;
    //重新开始
    public static event GameEvent GameReplay;
    //暂停
    public static event GameEvent GamePause;
    //继续
    public static event GameEvent GameResume;

    public static void TriggerGameStart()
    {
        if (GameStart != null)
        {
            GameStart();
        }
    }

    public static void TriggerGameOver()
    {
        if (GameOver != null)
        {
            GameOver();
        }
    }

    public static void TriggerGameReplay()
    {
        if (GameReplay != null)
        {
            GameReplay();
        }
    }

    public static void TriggerGamePause()
    {
        if (GamePause != null)
        {
            GamePause();
        }
    }

    public static void TriggerGameResume()
    {
        if (GameResume != null)
        {
            GameResume();
        }
    }
}
