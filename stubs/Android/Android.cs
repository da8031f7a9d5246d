// Stand-in for Android's activity types (Android.App, Android.OS, Android.Content.PM) and for the
// device's part: it creates the activity marked MainLauncher and each activity started from it.
using System;
using System.Linq;
using System.Reflection;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity
    {
        protected virtual void OnCreate(OS.Bundle savedInstanceState)
        {
        }

        public void StartActivity(Type type)
        {
            Launcher.Start(type);
        }

        internal void Create()
        {
            Console.WriteLine($"Activity started: {GetType().Name}");
            OnCreate(null);
        }
    }

    /// <summary>
    /// The device's part: starts the activity that the app's manifest marks as its launcher.
    /// </summary>
    public static class Launcher
    {
        public static Activity Start(Assembly head)
        {
            var launcher = head.GetTypes().Single(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            return Start(launcher);
        }

        public static void Run(Assembly head)
        {
            Start(head);
            while (Console.In.ReadLine() != null)
            {
            }
        }

        internal static Activity Start(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Create();
            return activity;
        }
    }
}
