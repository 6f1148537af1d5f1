// Stands in for the game server's act table: act -> request/response types, read from the modules' RegisterMessage calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace GameServer
{
    public class Registration
    {
        public string Act;
        public Type RequestType;
        public Type ResponseType;
    }

    // The modules register each act in code (RegisterMessage(typeof(Req), typeof(Res), "Module.method", cb)).
    // Most modules are not in the build yet, so the calls are read from the project's own sources
    // (002_message/src) and the named types are taken from the Game assembly's message classes.
    public static class Registrations
    {
        private static readonly Regex mRegisterCall = new Regex(
            @"RegisterMessage\s*\(\s*typeof\s*\(\s*([\w.]+)\s*\)\s*,\s*typeof\s*\(\s*([\w.]+)\s*\)\s*,\s*""([^""]+)""");

        public static Dictionary<string, Registration> Read(string sourceFolder)
        {
            Dictionary<string, Registration> acts = new Dictionary<string, Registration>();
            if (sourceFolder == null || !Directory.Exists(sourceFolder))
            {
                return acts;
            }
            Assembly game = typeof(message.BaseResponse).Assembly;
            foreach (string file in Directory.GetFiles(sourceFolder, "*.cs", SearchOption.AllDirectories))
            {
                foreach (System.Text.RegularExpressions.Match m in mRegisterCall.Matches(File.ReadAllText(file)))
                {
                    Type request = FindMessageType(game, m.Groups[1].Value);
                    Type response = FindMessageType(game, m.Groups[2].Value);
                    if (request == null || response == null)
                    {
                        Console.Error.WriteLine("GameServer: {0}: no message class for {1} / {2}", m.Groups[3].Value, m.Groups[1].Value, m.Groups[2].Value);
                        continue;
                    }
                    Registration reg = new Registration();
                    reg.Act = m.Groups[3].Value;
                    reg.RequestType = request;
                    reg.ResponseType = response;
                    acts[reg.Act] = reg;
                }
            }
            return acts;
        }

        private static Type FindMessageType(Assembly game, string name)
        {
            return game.GetType(name) ?? game.GetType("message." + name);
        }

        // 002_message/src, looked for from the working folder and from the program's folder upwards.
        public static string FindSourceFolder()
        {
            return FindUp(Directory.GetCurrentDirectory(), Path.Combine("002_message", "src"))
                ?? FindUp(AppContext.BaseDirectory, Path.Combine("002_message", "src"));
        }

        private static string FindUp(string start, string relative)
        {
            for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, relative);
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            return null;
        }
    }
}
