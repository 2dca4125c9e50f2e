// Stand-in for Firebase (FirebaseApp, Firebase.Analytics): no network; events are printed and kept in memory.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public sealed class FirebaseApp
    {
        /// <summary>
        /// Always Available at once, without the device check the real FirebaseApp performs.
        /// </summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
    }
}

namespace Firebase.Analytics
{
    public sealed class LoggedEvent
    {
        public string Name, ParameterName, UserId;
        public int Value;
        public override string ToString() => Name + " " + ParameterName + "=" + Value + " user=" + UserId;
    }

    public static class FirebaseAnalytics
    {
        static readonly object gate = new object();
        static readonly List<LoggedEvent> events = new List<LoggedEvent>();
        /// <summary>
        /// Starts off, so LogEvent drops events until enabled; real Firebase Analytics collects by
        /// default.
        /// </summary>
        static bool collectionEnabled;
        static string userId;

        public static bool CollectionEnabled { get { lock (gate) return collectionEnabled; } }
        public static string UserId { get { lock (gate) return userId; } }
        // A snapshot of the events kept while collection was on.
        public static List<LoggedEvent> LoggedEvents { get { lock (gate) return new List<LoggedEvent>(events); } }

        public static void SetAnalyticsCollectionEnabled(bool enabled) { lock (gate) collectionEnabled = enabled; }
        public static void SetUserId(string id) { lock (gate) userId = id; }

        public static void LogEvent(string name, string parameterName, int value)
        {
            LoggedEvent e;
            lock (gate)
            {
                if (!collectionEnabled) return;
                e = new LoggedEvent { Name = name, ParameterName = parameterName, Value = value, UserId = userId };
                events.Add(e);
            }
            Console.WriteLine("[Analytics] " + e);
        }

        // For tests: collection off, no user id, no events.
        public static void Reset() { lock (gate) { events.Clear(); collectionEnabled = false; userId = null; } }
    }
}
