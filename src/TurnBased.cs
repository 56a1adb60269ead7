/*
 * Runs the game clock while the game is in the function UI state. Update adds up frame time, and
 * at most once per second it does one of three things: it blinks the pause text, it waits while a
 * popup is open, or it calls RunTurn. On the first turn of a day, RunTurn writes the day's time
 * report. It then runs events until a pause, a popup, RunNextEvent returning false, or a NextDay
 * call.
 */
using UnityEngine;

// 回合控制：每个回合（一秒）过一天，有弹框时等玩家处理
public class TurnBased : MonoBehaviour
{
    // 每回合的时间间隔（秒）
    private const float turnTime = 1f;
    private float passTime = 0;
    // 当天是否已经开始（已写入日期记录）
    private bool isDayBegin = false;
    // NextDayEvent执行后，本回合结束
    private bool isTurnEnd = false;

    public bool IsPause { get; set; }

    public void InitInfo()
    {
        IsPause = true;
        Reset();
    }

    // 新游戏或读档：下一回合开始新的一天
    public void Reset()
    {
        passTime = 0;
        isDayBegin = false;
        isTurnEnd = false;
    }

    // 由Game.NextDay调用：本回合结束，下一回合开始下一天
    public void NextDay()
    {
        isDayBegin = false;
        isTurnEnd = true;
    }

    void Update()
    {
        if (Game.Instance.GetGameState() != GameState.GameState_funcUI)
        {
            return;
        }
        passTime += Time.deltaTime;
        if (passTime < turnTime)
        {
            return;
        }
        // Resetting to zero rather than subtracting turnTime drops any overshoot, so one long
        // frame still yields only one turn.
        passTime = 0;

        if (IsPause)
        {
            // 暂停文字闪烁
            Game.Instance.PauseDay();
            return;
        }
        if (Game.Instance.PopBox.IsShowIng())
        {
            return;
        }
        RunTurn();
    }

    // 执行当天的事件，直到弹框、暂停或这一天结束
    private void RunTurn()
    {
        GameDataManager gameDataManager = Game.GameDataManager;
        if (!isDayBegin)
        {
            isDayBegin = true;
            gameDataManager.AddTimeReport();
        }
        // Cleared before the loop so that a NextDay call made by an event inside the loop ends
        // this turn.
        isTurnEnd = false;
        while (!IsPause && !isTurnEnd && !Game.Instance.PopBox.IsShowIng())
        {
            if (!gameDataManager.GameEventM.RunNextEvent(gameDataManager.Day))
            {
                break;
            }
        }
    }
}
