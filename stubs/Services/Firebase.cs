// Stand-in for Firebase Analytics (Firebase.Analytics): records each event with its parameters and
// prints one line a call. No data leaves the machine.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string name, value;
        public Parameter(string name, string value) { this.name = name; this.value = value; }
    }

    public static class FirebaseAnalytics
    {
        public const string EventPostScore = "post_score";
        public const string ParameterItemName = "item_name";

        /// <summary>Each event logged, as "name" or "name(param=value, ...)".</summary>
        public static readonly List<string> events = new List<string>();

        public static void LogEvent(string name) { LogEvent(name, new Parameter[0]); }
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            string line = parameters.Length == 0 ? name : name + "(" + string.Join(", ", parameters.Select(p => p.name + "=" + p.value)) + ")";
            events.Add(line);
            Engine.Print("Analytics event: " + line);
        }
    }
}
