/*
 * Runs one game per test against a private temporary save directory, and plays it the way a player
 * would by sending text commands through Program.Execute. Run captures what the commands print.
 * Screen and Shown read the values on the screen dump, and NewGame, Hire and RunUntil build game
 * state and move the turn loop on. Restart builds a new Scene over the same directory, so anything
 * saved earlier can be loaded. Dispose undoes the process-wide changes a test may make: the
 * environment variable, the random source of UnityEngine.Random and the current culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// 测试共用 Game.Instance 和主循环，只能一个一个地跑
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 一局游戏：临时存档目录里搭好场景，像玩家一样敲命令（example 的命令），读屏幕和游戏状态
/// </summary>
public class Play : IDisposable
{
    protected string Dir;
    protected Scene Scene;
    /// <summary>
    /// Captured at construction so that Dispose can put back a culture a test changed, such as the
    /// de-DE culture set in the save test.
    /// </summary>
    private CultureInfo culture = CultureInfo.CurrentCulture;

    public Play()
    {
        // The "N" format gives 32 hex digits with no dashes, so each Play instance gets its own
        // directory.
        Dir = Path.Combine(Path.GetTempPath(), "hotel_test_" + Guid.NewGuid().ToString("N"));
        // Set before Scene.Build; Restart leaves the variable and Dir as they are, so a rebuilt
        // scene still sees the same save directory.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Dir);
        Scene = Scene.Build();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", null);
        // A fresh System.Random undoes FixRandom, so a fixed sequence cannot leak into the next
        // test. The statistical check in RuleTests would fail under QuarterRandom.
        RandomField().SetValue(null, new System.Random());
        CultureInfo.CurrentCulture = culture;
        if (Directory.Exists(Dir))
        {
            Directory.Delete(Dir, true);
        }
    }

    private static FieldInfo RandomField()
    {
        return typeof(UnityEngine.Random).GetField("rand", BindingFlags.NonPublic | BindingFlags.Static);
    }

    /// <summary>
    /// 区间里总取四分之一处的随机数
    /// </summary>
    private class QuarterRandom : System.Random
    {
        public override int Next(int minValue, int maxValue)
        {
            // Integer arithmetic: Next(0, 100) gives 25, and Next(10, 14) gives 10 + 4/4 = 11.
            return minValue + (maxValue - minValue) / 4;
        }
    }

    /// <summary>
    /// 让 UnityEngine.Random 不再随机（0..1 总是 0.25）：正态随机数正好取均值，结果算得出来
    /// </summary>
    protected static void FixRandom()
    {
        RandomField().SetValue(null, new QuarterRandom());
    }

    protected static GameDataManager Data
    {
        get { return Game.GameDataManager; }
    }

    /// <summary>
    /// 关掉游戏再打开：同一个存档目录，新的场景
    /// </summary>
    protected void Restart()
    {
        // Only the scene is replaced; the directory and the environment variable are kept.
        Scene = Scene.Build();
    }

    /// <summary>
    /// 逐行执行命令，返回命令的输出（连同 Application.OpenURL 打印的地址）
    /// </summary>
    protected string Run(params string[] lines)
    {
        // Console.Out is pointed at the same writer as the command output, so whatever the game
        // prints ends up in the returned string. The finally block restores the console even if a
        // command throws.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            for (int i = 0; i < lines.Length; i++)
            {
                Program.Execute(Scene, lines[i], output);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected string Screen()
    {
        return Run("screen");
    }

    /// <summary>
    /// 屏幕上这个路径的值（文字、[按钮]、(开关)），没显示时为 null
    /// </summary>
    protected string Shown(string path)
    {
        string value = null;
        // Each screen line has the form "path = value". The loop keeps the last matching line, and
        // the extra 3 characters skip " = ". TrimEnd removes a CR left by CRLF line ends.
        string[] lines = Screen().Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i].StartsWith(path + " = "))
            {
                value = lines[i].Substring(path.Length + 3).TrimEnd('\r');
            }
        }
        return value;
    }

    protected void NewGame(string name)
    {
        // Main-menu Begin, then the name typed into the input field, then button 0 of the input
        // dialog.
        Run("call MainUI Begin", "type InputUI/plane/inputNode/InputField " + name, "call InputUI BtnClickEvent 0");
    }

    /// <summary>
    /// 给部门招一名员工：按游戏自己的办法生成应聘者并录用（省去等简历的日子）
    /// </summary>
    protected PeopleInfo Hire(DepType type)
    {
        PeopleInfo people = new PeopleInfo();
        // Uses the social recruitment channel's settings and the target department to generate the
        // candidate.
        people.ZhaoPinInitData(Data.GetZhaoPinInfo(ZhaoPingType.ZhaoPingType_shehui), Data.GetDepartInfo(type));
        Data.ZhaoPinPeople(people);
        return people;
    }

    protected void HireCore()
    {
        Hire(DepType.DepType_xingzheng);
        Hire(DepType.DepType_caiwu);
        Hire(DepType.DepType_gongcheng);
        Hire(DepType.DepType_kefang);
    }

    protected bool IsPopBoxShown()
    {
        return Game.Instance.PopBox.IsShowIng();
    }

    /// <summary>
    /// 弹框显示着，标题或内容以 text 开头
    /// </summary>
    protected Func<bool> IsPopBox(string text)
    {
        return delegate
        {
            return IsPopBoxShown() && (Shown("PopBox/plane/title").StartsWith(text) || Shown("PopBox/plane/des").StartsWith(text));
        };
    }

    /// <summary>
    /// 像不想多管的玩家那样关掉弹框：按最后一个按钮（拒绝、结算、确定）
    /// </summary>
    protected void Dismiss()
    {
        // Counts down from the highest index, so the last active button is the one pressed. If no
        // button is active, nothing is clicked.
        for (int i = PopBoxInfo.btnSize - 1; 0 <= i; i--)
        {
            if (Game.Instance.PopBox.transform.Find("plane/btnlist/" + i).gameObject.activeSelf)
            {
                Run("call PopBox BtnClickEvent " + i);
                return;
            }
        }
    }

    /// <summary>
    /// 开门营业，让日子过到第 day 天或条件成立；路上的弹框随手关掉，月底暂停后接着营业；到了就暂停
    /// </summary>
    protected void RunUntil(int day, Func<bool> until = null)
    {
        // Each pass waits 0.5 s, and 40 * day passes cap the run; for day 6 that is at most 240
        // passes. The loop also stops when Data.Day reaches day or until() holds.
        for (int i = 0; i < 40 * day && Data.Day < day && (until == null || !until()); i++)
        {
            if (IsPopBoxShown())
            {
                Dismiss();
            }
            else if (Game.TurnBased.IsPause)
            {
                // A paused game, such as after month-end settlement, is resumed so that days keep
                // passing.
                Run("call FuncUI RunClick");
            }
            Run("wait 0.5");
        }
        if (!Game.TurnBased.IsPause)
        {
            // Clicking run again while the game is running stops the turn loop, so the test sees a
            // paused game.
            Run("call FuncUI RunClick");
        }
    }
}
