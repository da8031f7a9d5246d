// Stand-in for Plugin.Messaging (Xam.Plugins.Messaging): the phone's dialer, which here prints the
// call it would make.
using System;

namespace Plugin.Messaging
{
    public static class CrossMessaging
    {
        public static Messaging Current { get; } = new Messaging();
    }

    public class Messaging
    {
        public PhoneDialer PhoneDialer { get; } = new PhoneDialer();
    }

    public class PhoneDialer
    {
        public void MakePhoneCall(string number, string name)
        {
            Console.WriteLine($"Phone: calling {number} ({name})");
        }
    }
}
