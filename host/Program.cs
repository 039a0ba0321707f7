// The start: does Unity's part and no more. It creates a GameObject for each start component named
// on the command line, runs the stand-in's frame loop, feeds typed input lines and prints the log.
//   mono host/bin/Debug/net48/Host.exe [--fps N] [--seconds S] [--fast] Component [Component ...]
// Input lines: a key name ("1", "Alpha1", "Escape") presses that key for a frame;
// "wait SECONDS" lets that much game time pass; "quit" ends the run; "click NAME" taps the named
// object and "drag NAME DX DY" presses it, drags it by (DX, DY) pixels and lets go (NGUI's camera).
// The loop runs in real time (--fast: as fast as frames go); the run ends --seconds (default 0)
// after the input ends.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        float fps = 30f, linger = 0f;
        bool fast = false;
        var starts = new System.Collections.Generic.List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--fps") fps = float.Parse(args[++i], CultureInfo.InvariantCulture);
            else if (args[i] == "--seconds") linger = float.Parse(args[++i], CultureInfo.InvariantCulture);
            else if (args[i] == "--fast") fast = true;
            else starts.Add(args[i]);
        }
        if (starts.Count == 0)
        {
            Console.Error.WriteLine("usage: Host.exe [--fps N] [--seconds S] [--fast] StartComponent [...]");
            return 2;
        }
        Debug.timestamps = true;
        var game = typeof(TestBehaviorTree).Assembly;
        foreach (string name in starts)
        {
            Type type = game.GetTypes().FirstOrDefault(t => t.FullName == name || t.Name == name);
            if (type == null || !typeof(Component).IsAssignableFrom(type))
            {
                Console.Error.WriteLine("no start component named " + name);
                return 2;
            }
            new GameObject(type.Name).AddComponent(type);
        }

        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        float dt = 1f / fps, waitUntil = 0f;
        bool ending = false;
        var clock = System.Diagnostics.Stopwatch.StartNew();
        long frame = 0;
        while (true)
        {
            if (Time.realtimeSinceStartup >= waitUntil)
            {
                string line;
                if (ending) break;
                if (lines.IsCompleted)
                {
                    ending = true;
                    waitUntil = Time.realtimeSinceStartup + linger;
                }
                else if (lines.TryTake(out line, fast ? Timeout.Infinite : 0) && !Feed(line.Trim(), ref waitUntil)) break;
            }
            PlayerLoop.RunFrame(dt);
            frame++;
            int sleep = (int)(frame * dt * 1000 - clock.ElapsedMilliseconds);
            if (!fast && sleep > 0) Thread.Sleep(sleep);
        }
        return 0;
    }

    public static bool Feed(string line, ref float waitUntil)
    {
        if (line.Length == 0) return true;
        string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                waitUntil = Time.realtimeSinceStartup + float.Parse(words[1], CultureInfo.InvariantCulture);
                return true;
            case "click":
            case "drag":
                string[] parts = words.Length > 1 ? words[1].Split(' ') : new string[0];
                GameObject go = parts.Length > 0 ? GameObjectPool.Instance.Find(parts[0]) : null;
                if (go == null) Console.Error.WriteLine("no object named in: " + line);
                else if (words[0] == "click") UICamera.Click(go);
                else
                {
                    UICamera.Press(go, true);
                    UICamera.Drag(go, new Vector2(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture)));
                    UICamera.Press(go, false);
                }
                return true;
        }
        KeyCode key;
        if (line.Length == 1 && char.IsDigit(line[0])) key = KeyCode.Alpha0 + (line[0] - '0');
        else if (!Enum.TryParse(line, true, out key))
        {
            Console.Error.WriteLine("unknown input: " + line);
            return true;
        }
        Input.PressKey(key);
        return true;
    }
}
