// Part of the Android stand-in: the device's start, compiled into the Android head. It starts the
// head's activity marked MainLauncher and keeps the app running until standard input ends.
static class Program
{
    static void Main()
    {
        Android.App.Launcher.Run(typeof(Program).Assembly);
    }
}
