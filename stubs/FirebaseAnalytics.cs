// A small replacement for Firebase Analytics, which is not served here: LogEvent with the event and
// parameter names that the scripts use, printing each event with its name and parameters.
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string EventLevelUp = "level_up";
        public const string EventSelectContent = "select_content";
        public const string ParameterLevel = "level";
        public const string ParameterItemName = "item_name";
        public const string ParameterItemId = "item_id";
        public const string ParameterContentType = "content_type";

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Engine.Print("analytics: " + name + " " + string.Join(", ", parameters.Select(p => p.Name + "=" + p.Value)));
        }
    }

    public class Parameter
    {
        internal string Name, Value;

        public Parameter(string name, string value) { Name = name; Value = value; }

        public Parameter(string name, long value) : this(name, value.ToString(CultureInfo.InvariantCulture)) { }

        public Parameter(string name, double value) : this(name, value.ToString(CultureInfo.InvariantCulture)) { }
    }
}
