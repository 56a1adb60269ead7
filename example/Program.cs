/*
 * Drives the game without a screen, using text. Main builds the scene once, then reads commands
 * line by line and hands each one to Execute, which dispatches on the first word. The screen
 * command walks the Canvas tree and prints every active button, toggle, input field, line chart
 * and text as path = value lines. The click, type, toggle and call commands act on objects found
 * by those same paths or names, and they refuse hidden or non-interactable targets. GetPathName
 * writes paths in a name#n form and FindChild reads the same form back, so a path printed by
 * screen can be given to another command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 控制台入口：搭好场景，从标准输入逐行读命令，把命令变成玩家的点击，把屏幕打印成文字
/// </summary>
public static class Program
{
    /// <summary>
    /// Reading stops at end of input, on a quit line, or when the game sets PlayerLoop.IsQuit;
    /// blank lines are skipped without an echo.
    /// </summary>
    public static void Main(string[] args)
    {
        Scene scene = Scene.Build();
        string line = Console.ReadLine();
        while (line != null && !PlayerLoop.IsQuit)
        {
            line = line.Trim();
            if (line != string.Empty)
            {
                Console.WriteLine("> " + line);
                if (line == "quit")
                {
                    break;
                }
                Execute(scene, line, Console.Out);
            }
            line = Console.ReadLine();
        }
    }

    /// <summary>
    /// 执行一条命令，之后跑一帧（时间不走）让新显示的对象执行Start
    /// </summary>
    public static void Execute(Scene scene, string line, TextWriter output)
    {
        // The command word is everything before the first space, and rest is the trimmed
        // remainder; with no space the whole line is the command and rest is empty, e.g. 'wait
        // 2.5' gives cmd 'wait' and rest '2.5'.
        string cmd = line;
        string rest = string.Empty;
        int space = line.IndexOf(' ');
        if (0 < space)
        {
            cmd = line.Substring(0, space);
            rest = line.Substring(space + 1).Trim();
        }

        try
        {
            if (cmd == "screen")
            {
                PrintScreen(scene.Canvas.transform, string.Empty, output);
            }
            else if (cmd == "call")
            {
                Call(scene, rest, output);
            }
            else if (cmd == "click")
            {
                Click(scene, rest, output);
            }
            else if (cmd == "type")
            {
                TypeText(scene, rest, output);
            }
            else if (cmd == "toggle")
            {
                SetToggle(scene, rest, output);
            }
            else if (cmd == "wait")
            {
                // Time advances in 0.1 s frames, with the seconds rounded to a whole count: 'wait
                // 2.5' runs 25 frames and 'wait 0.04' runs none. Unparsable text throws
                // FormatException, which the catch below reports; the loop also stops early if a
                // frame quits the game.
                float seconds = float.Parse(rest, CultureInfo.InvariantCulture);
                int frames = (int)Math.Round(seconds * 10);
                for (int i = 0; i < frames && !PlayerLoop.IsQuit; i++)
                {
                    PlayerLoop.Frame(0.1f);
                }
            }
            else
            {
                output.WriteLine(string.Format("unknown command: {0}", cmd));
                // An unknown command returns before the trailing frame, so nothing in the game
                // moves.
                return;
            }
            // Every recognised command, screen included, ends with a zero-time frame, so objects
            // shown by the command get Start before the next command runs; the frame is skipped
            // once the game has quit.
            if (!PlayerLoop.IsQuit)
            {
                PlayerLoop.Frame(0f);
            }
        }
        catch (Exception e)
        {
            // Methods run by Call through reflection wrap their exceptions in
            // TargetInvocationException. Unwrapping it reports the game's own exception type and
            // message on stdout, while the full trace goes to stderr.
            if (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            output.WriteLine(string.Format("error: {0}: {1}", e.GetType().Name, e.Message));
            Console.Error.WriteLine(e.ToString());
        }
    }

    #region 屏幕

    /// <summary>
    /// 按兄弟顺序打印激活的文字、按钮、开关、输入框，最前面的面板（最后一个兄弟）最后打印
    /// </summary>
    private static void PrintScreen(Transform node, string path, TextWriter output)
    {
        // Only activeSelf is checked, but recursion enters only active children, so everything
        // under a hidden panel is skipped too; each object is printed before its children, depth
        // first.
        for (int i = 0; i < node.childCount; i++)
        {
            Transform child = node.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            string childPath = path + GetPathName(node, i);
            PrintObject(child.gameObject, childPath, output);
            PrintScreen(child, childPath + "/", output);
        }
    }

    /// <summary>
    /// One object prints several lines if it has several of these components; a button shows its
    /// child named Text as the label and is marked when not interactable.
    /// </summary>
    private static void PrintObject(GameObject go, string path, TextWriter output)
    {
        Button button = (Button)go.GetComponent(typeof(Button));
        if (button != null)
        {
            string label = string.Empty;
            Transform labelNode = FindChild(go.transform, "Text");
            if (labelNode != null)
            {
                Text labelText = (Text)labelNode.gameObject.GetComponent(typeof(Text));
                if (labelText != null)
                {
                    label = labelText.text;
                }
            }
            string state = button.interactable ? string.Empty : " (disabled)";
            output.WriteLine(string.Format("{0} = [{1}]{2}", path, ShowText(label), state));
        }

        Toggle toggle = (Toggle)go.GetComponent(typeof(Toggle));
        if (toggle != null)
        {
            output.WriteLine(string.Format("{0} = ({1})", path, toggle.isOn ? "on" : "off"));
        }

        InputField input = (InputField)go.GetComponent(typeof(InputField));
        if (input != null)
        {
            output.WriteLine(string.Format("{0} = \"{1}\"", path, input.text));
        }

        // 线图：各点的y值（绘制是渲染器的事）
        LineChat linechat = (LineChat)go.GetComponent(typeof(LineChat));
        if (linechat != null)
        {
            // The point list is private, so it is read by reflection on the field name; each y is
            // printed with one decimal in invariant culture, e.g. points (0,0.5) and (1,2) print
            // '0.5 2.0'.
            List<Vector2> points = (List<Vector2>)typeof(LineChat).GetField("pointList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(linechat);
            string[] ys = points.ConvertAll(p => p.y.ToString("0.0", CultureInfo.InvariantCulture)).ToArray();
            output.WriteLine(string.Format("{0} = {1}", path, string.Join(" ", ys)));
        }

        // Empty texts are left out, and so is a button's Text child, because the button line
        // already shows it.
        Text text = (Text)go.GetComponent(typeof(Text));
        if (text != null && !string.IsNullOrEmpty(text.text) && !IsButtonLabel(go))
        {
            output.WriteLine(string.Format("{0} = {1}", path, ShowText(text.text)));
        }
    }

    // 按钮的文字随按钮一起显示
    private static bool IsButtonLabel(GameObject go)
    {
        Transform parent = go.transform.parent;
        // Uses the same test as the label lookup in PrintObject: a child named exactly Text whose
        // direct parent has a Button.
        return go.name == "Text" && parent != null && parent.gameObject.GetComponent(typeof(Button)) != null;
    }

    // 富文本标签不显示，多行合成一行
    private static string ShowText(string str)
    {
        // Only b, i, size and color tags are removed, with or without a value, e.g. '<b>Hi</b>'
        // followed by a line break and 'Bye' becomes 'Hi | Bye'.
        str = Regex.Replace(str, "</?(b|i|size|color)(=[^>]*)?>", string.Empty);
        return str.Replace("\n", " | ");
    }

    /// <summary>
    /// 路径里的名字；同名的兄弟加上序号 name#n（从0开始）
    /// </summary>
    private static string GetPathName(Transform parent, int index)
    {
        // Counts siblings with the same name and how many of them come before this one. For
        // example, three children named cell at indices 0, 1 and 2 give cell#0, cell#1 and cell#2,
        // while a unique name stays bare.
        string name = parent.GetChild(index).name;
        int before = 0;
        int same = 0;
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).name == name)
            {
                if (i < index)
                {
                    before++;
                }
                same++;
            }
        }
        if (same == 1)
        {
            return name;
        }
        return string.Format("{0}#{1}", name, before);
    }

    #endregion

    #region 路径

    // 只找已有的子节点（Transform.Find 会建出缺的节点）
    private static Transform FindChild(Transform parent, string name)
    {
        // A suffix after the last # counts as the occurrence index only if it parses as an int and
        // the # is not the first character. Otherwise the whole name is matched literally at index
        // 0, so a name without a suffix finds the first of several same-named children.
        string childName = name;
        int index = 0;
        int mark = name.LastIndexOf('#');
        if (0 < mark && int.TryParse(name.Substring(mark + 1), out index))
        {
            childName = name.Substring(0, mark);
        }
        else
        {
            index = 0;
        }

        int count = 0;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == childName)
            {
                if (count == index)
                {
                    return child;
                }
                count++;
            }
        }
        return null;
    }

    /// <summary>
    /// 相对画布的路径，如 FuncUI/top/time
    /// </summary>
    private static GameObject FindPath(Scene scene, string path)
    {
        Transform cur = scene.Canvas.transform;
        // Each segment is looked up among the direct children of the previous node; the walk stops
        // at the first segment that finds nothing, and the result is then null.
        string[] names = path.Split('/');
        for (int i = 0; i < names.Length && cur != null; i++)
        {
            cur = FindChild(cur, names[i]);
        }
        if (cur == null)
        {
            return null;
        }
        return cur.gameObject;
    }

    #endregion

    #region 命令

    /// <summary>
    /// call 对象 方法 [参数]：调用画布下（或Game对象上）脚本的公有方法，参数为空、int或string；对象隐藏时拒绝
    /// </summary>
    private static void Call(Scene scene, string rest, TextWriter output)
    {
        // The split makes at most three parts, and the third keeps its spaces, so everything after
        // the method name is one argument.
        string[] parts = rest.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 2)
        {
            output.WriteLine("usage: call <Object> <Method> [arg]");
            return;
        }
        string objName = parts[0];
        string methodName = parts[1];
        string arg = parts.Length == 3 ? parts[2] : null;

        GameObject go = null;
        // The Game object is outside the Canvas, so it is matched by its name; any other name is
        // looked up only among the Canvas's direct children, not as a path.
        if (objName == scene.GameRoot.name)
        {
            go = scene.GameRoot;
        }
        else
        {
            Transform node = FindChild(scene.Canvas.transform, objName);
            if (node != null)
            {
                go = node.gameObject;
            }
        }
        if (go == null)
        {
            output.WriteLine(string.Format("no object: {0}", objName));
            return;
        }
        // 隐藏的界面上的按钮按不到
        if (!go.activeInHierarchy)
        {
            output.WriteLine(string.Format("refused, not shown: {0}", objName));
            return;
        }

        // Every public instance method with the requested name is sorted by signature. Across the
        // object's components, in component order, the first match of each shape is kept; generic
        // methods and other signatures are ignored.
        int intArg = 0;
        bool isInt = arg != null && int.TryParse(arg, out intArg);
        MonoBehaviour[] behaviours = go.GetComponents<MonoBehaviour>();
        MethodInfo intMethod = null;
        MethodInfo strMethod = null;
        MethodInfo noArgMethod = null;
        MonoBehaviour intTarget = null;
        MonoBehaviour strTarget = null;
        MonoBehaviour noArgTarget = null;
        for (int i = 0; i < behaviours.Length; i++)
        {
            MethodInfo[] methods = behaviours[i].GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public);
            for (int j = 0; j < methods.Length; j++)
            {
                if (methods[j].Name != methodName || methods[j].IsGenericMethod)
                {
                    continue;
                }
                ParameterInfo[] ps = methods[j].GetParameters();
                if (ps.Length == 0 && noArgMethod == null)
                {
                    noArgMethod = methods[j];
                    noArgTarget = behaviours[i];
                }
                else if (ps.Length == 1 && ps[0].ParameterType == typeof(int) && intMethod == null)
                {
                    intMethod = methods[j];
                    intTarget = behaviours[i];
                }
                else if (ps.Length == 1 && ps[0].ParameterType == typeof(string) && strMethod == null)
                {
                    strMethod = methods[j];
                    strTarget = behaviours[i];
                }
            }
        }

        // With no argument the parameterless method runs. An int-parsable argument uses the int
        // overload if there is one; any other argument, or an int with no int overload, goes to
        // the string overload, e.g. 'call FuncUI Foo 5' with only Foo(string) passes "5". An
        // argument given to a method that has only a parameterless form reports no method.
        if (arg == null && noArgMethod != null)
        {
            noArgMethod.Invoke(noArgTarget, null);
        }
        else if (isInt && intMethod != null)
        {
            intMethod.Invoke(intTarget, new object[] { intArg });
        }
        else if (arg != null && strMethod != null)
        {
            strMethod.Invoke(strTarget, new object[] { arg });
        }
        else
        {
            output.WriteLine(string.Format("no method: {0}.{1}({2})", objName, methodName, arg == null ? string.Empty : arg));
        }
    }

    /// <summary>
    /// click 路径：像玩家一样按下按钮（先设好EventSystem的选中对象）
    /// </summary>
    private static void Click(Scene scene, string path, TextWriter output)
    {
        // The checks run in order: the path must lead to a Button, the object must be active in
        // the hierarchy, and the button must be interactable.
        GameObject go = FindPath(scene, path);
        Button button = null;
        if (go != null)
        {
            button = (Button)go.GetComponent(typeof(Button));
        }
        if (button == null)
        {
            output.WriteLine(string.Format("no button: {0}", path));
            return;
        }
        if (!go.activeInHierarchy)
        {
            output.WriteLine(string.Format("refused, not shown: {0}", path));
            return;
        }
        if (!button.interactable)
        {
            output.WriteLine(string.Format("refused, not interactable: {0}", path));
            return;
        }
        // Selecting the button first lets handlers that read the EventSystem's selected object see
        // it, as after a real press; the listeners are then invoked directly.
        EventSystem.current.SetSelectedGameObject(go);
        button.onClick.Invoke();
    }

    /// <summary>
    /// type 路径 文字：路径取能找到输入框的最长前缀，其余是文字
    /// </summary>
    private static void TypeText(Scene scene, string rest, TextWriter output)
    {
        // Tries the whole text as a path, then cuts back at each space from the right until a
        // prefix leads to an InputField, so paths with spaces still work. For example,
        // 'InputUI/name Bob Lee' tries the whole text, then 'InputUI/name Bob', then
        // 'InputUI/name', which is set to 'Bob Lee'; when no space is left the loop ends with an
        // error.
        int end = rest.Length;
        while (0 < end)
        {
            GameObject go = FindPath(scene, rest.Substring(0, end));
            if (go != null && go.GetComponent(typeof(InputField)) != null)
            {
                InputField input = (InputField)go.GetComponent(typeof(InputField));
                // With no text after the path, the field is cleared.
                string text = end < rest.Length ? rest.Substring(end + 1) : string.Empty;
                input.text = text;
                return;
            }
            end = rest.LastIndexOf(' ', end - 1);
        }
        output.WriteLine(string.Format("no input field: {0}", rest));
    }

    /// <summary>
    /// toggle 路径 on|off
    /// </summary>
    private static void SetToggle(Scene scene, string rest, TextWriter output)
    {
        // The value is the last word, so the path may contain spaces; with no space at all the
        // value is empty, and usage is printed before the path would be cut.
        int space = rest.LastIndexOf(' ');
        string value = space < 0 ? string.Empty : rest.Substring(space + 1);
        if (value != "on" && value != "off")
        {
            output.WriteLine("usage: toggle <path> on|off");
            return;
        }
        string path = rest.Substring(0, space);
        GameObject go = FindPath(scene, path);
        Toggle toggle = null;
        if (go != null)
        {
            toggle = (Toggle)go.GetComponent(typeof(Toggle));
        }
        if (toggle == null)
        {
            output.WriteLine(string.Format("no toggle: {0}", path));
            return;
        }
        toggle.isOn = value == "on";
    }

    #endregion
}
