// The start: builds scene 0 and runs the frame loop, reading one typed command a line (wait S,
// click NAME, tap NAME, drag X Y DX DY, drag NAME DX, hold X Y S, type NAME TEXT, call NAME
// TYPE.METHOD [ARG], key K, screen, quit) until quit or the end of input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Scenes.Start();
            Run(Console.In, Console.Out);
            Engine.Broadcast("OnApplicationQuit");
            return 0;
        }

        public static void Run(TextReader input, TextWriter output)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                if (line == "quit") break;
                try { Execute(line, output); }
                catch (Exception ex) { output.WriteLine("error: " + ex); }
            }
        }

        private static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        public static void Execute(string line, TextWriter output)
        {
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string argument = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (command)
            {
                case "wait":
                    Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "click":
                    if (!Commands.Click(argument)) output.WriteLine("no active UI object named " + argument);
                    break;
                case "tap":
                    if (!Commands.Tap(argument)) output.WriteLine("no active world object named " + argument);
                    break;
                case "drag":
                    string[] a = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (a.Length == 4 && float.TryParse(a[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
                        Commands.Drag(x, Number(a[1]), Number(a[2]), Number(a[3]));
                    else if (!Commands.DragSlider(a[0], Number(a[1]))) output.WriteLine("no active slider named " + a[0]);
                    break;
                case "hold":
                    string[] h = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Commands.Hold(Number(h[0]), Number(h[1]), Number(h[2]));
                    break;
                case "type":
                    string[] t = argument.Split(' ', 2);
                    if (!Commands.Type(t[0], t.Length > 1 ? t[1] : "")) output.WriteLine("no active input field named " + t[0]);
                    break;
                case "call":
                    string[] c = argument.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                    if (!Commands.Call(c[0], c[1], c.Length > 2 ? c[2] : "")) output.WriteLine("no public " + c[1] + " on an active object named " + c[0]);
                    break;
                case "key":
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), argument));
                    Engine.Frame();
                    break;
                case "screen":
                    Commands.Screen(output);
                    break;
                default:
                    output.WriteLine("unknown command: " + command);
                    break;
            }
        }
    }
}
