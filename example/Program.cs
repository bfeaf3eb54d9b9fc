// 宿主 (Unity 播放器的那一部分): 起游戏服务器替身, 载入 Start_ATM_local, 跑引擎循环, 读命令.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

class Program
{
    static void Main()
    {
        // GAME_SERVER_HOST is only filled in when unset, so a value from the environment wins, and
        // it is set before GameServer.Server.Start runs.
        if (Environment.GetEnvironmentVariable("GAME_SERVER_HOST") == null)
            Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
        var server = GameServer.Server.Start();
        var commands = new BlockingCollection<string>();
        // Console input is read on a background thread so the main loop can keep running frames
        // while waiting. At end of input, CompleteAdding lets the loop below see IsCompleted and
        // exit.
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) commands.Add(l); commands.CompleteAdding(); }) { IsBackground = true }.Start();
        Console.WriteLine("命令: click 路径 | toggle 路径 on|off | type 路径 文字 | select 路径 序号 | key 键 | wait 秒 | scene 场景名 | tree | quit");
        SceneManager.LoadScene("Start_ATM_local");
        // Advances the host with the same call the wait command uses, before any command is read.
        Host.Run(1f);
        while (true)
        {
            string line;
            // With no command queued, one frame runs and the loop polls again. Once input has
            // ended and the queue is empty, the loop stops.
            if (!commands.TryTake(out line, 0)) { if (commands.IsCompleted) break; Host.Frame(); continue; }
            // Splitting into at most 3 parts keeps spaces in the last argument, so "type path
            // hello world" passes "hello world" as the text.
            var p = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0) continue;
            if (p[0] == "quit") break;
            try
            {
                switch (p[0])
                {
                    case "click": Host.Click(p[1]); break;
                    // With no third word, or with "on", the toggle turns on. Any other word turns
                    // it off.
                    case "toggle": Host.Toggle(p[1], p.Length < 3 || p[2] == "on"); break;
                    case "type": Host.Type(p[1], p.Length > 2 ? p[2] : ""); break;
                    case "select": Host.Select(p[1], int.Parse(p[2])); break;
                    case "key": Host.Key(Enum.Parse<KeyCode>(p[1])); break;
                    case "wait": Host.Run(float.Parse(p[1])); break;
                    case "scene": SceneManager.LoadScene(p[1]); break;
                    case "tree": Console.WriteLine(Host.Tree()); break;
                    default: Console.WriteLine("不认识的命令: " + p[0]); break;
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }
            // Each command is followed by Host.Run(0.2f) so its effect plays out before the next
            // one is read.
            Host.Run(0.2f);
        }
        server.Stop();
    }
}
