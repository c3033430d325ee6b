/*
 * Holds program-wide state and helpers. A code table maps a tool number and a code to a selector
 * string; it is read once from Kode.json when App is first used, then looked up and changed only
 * in memory. The rest are a console logger, log-level labels, a function that returns its string
 * unchanged, and an inclusive random range.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    public static class App
    {
        public static List<Form> TranslateForms = new List<Form>();

        // The tool's code list: toolId -> code -> selector, read from Kode.json beside the program.
        private static readonly string KodeFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Kode.json");
        /// <summary>
        /// A missing Kode.json gives an empty table; text that is not valid JSON makes the static
        /// initializer throw, so the first use of App fails with a TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<string, string>> ListKode = File.Exists(KodeFile)
            ? JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, string>>>(File.ReadAllText(KodeFile))
            : new Dictionary<int, Dictionary<string, string>>();

        public static string ProsesCode(int toolId, string code)
        {
            // Gives "" when either the tool number or the code is absent, so a missing entry looks
            // the same as an empty selector: with no tool 5 loaded, ProsesCode(5, "title") is "".
            return ListKode.TryGetValue(toolId, out var list) && list.TryGetValue(code, out var value) ? value : "";
        }

        /// <summary>
        /// Creates the tool's inner dictionary on first use and overwrites an existing name. App
        /// never writes the table back to Kode.json.
        /// </summary>
        public static void IsiListKode(int toolId, int type, string name, string value)
        {
            if (!ListKode.ContainsKey(toolId))
                ListKode[toolId] = new Dictionary<string, string>();
            ListKode[toolId][name] = value;
        }

        public static void Debug(string message, string type)
        {
            Console.WriteLine("[{0}] {1}", type, message);
        }
    }

    public static class Module1
    {
        // The strings that the code hides stay as they are.
        public static string SERT(string s, int key)
        {
            return s;
        }
    }

    public static class ThemeManager
    {
        public const string LeadLogException = "Exception";
        public const string LeadLogSuccess = "Success";
        public const string LeadLogWarning = "Warning";
    }

    public class RandomGenerator
    {
        /// <summary>
        /// One shared Random, so instances created close together do not start from the same
        /// time-based seed and repeat each other's numbers.
        /// </summary>
        private static readonly Random random = new Random();

        public int RandomNumber(int min, int max)
        {
            // Adds 1 because Random.Next excludes its upper bound: RandomNumber(2, 5) gives 2
            // through 5. A max of int.MaxValue overflows to int.MinValue, and Next then throws.
            return random.Next(min, max + 1);
        }
    }
}
