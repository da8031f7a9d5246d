// Stand-in for Plugin.ExternalMaps (Xam.Plugin.ExternalMaps): the phone's maps app, which here
// prints the place it would open.
using System;
using System.Threading.Tasks;
using Plugin.ExternalMaps.Abstractions;

namespace Plugin.ExternalMaps.Abstractions
{
    public enum NavigationType
    {
        Default
    }
}

namespace Plugin.ExternalMaps
{
    public static class CrossExternalMaps
    {
        public static ExternalMaps Current { get; } = new ExternalMaps();
    }

    public class ExternalMaps
    {
        public Task<bool> NavigateTo(string name, double latitude, double longitude, NavigationType navigationType)
        {
            Console.WriteLine($"Maps: {name} at {latitude}, {longitude}");
            return Task.FromResult(true);
        }
    }
}
