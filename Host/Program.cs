using System;

namespace Host
{
    /// <summary>
    /// Starts the game as the engine would: settings from the arguments, the Launch scene, then frames
    /// until the hall is up, the game quits, Ctrl+C or the time-out.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            HostSettings settings = HostSettings.Parse(args);
            HostLoop host = new HostLoop(settings, Console.Out);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                host.Stop();
            };
            host.Start();
            bool hallUp = host.RunUntil(() => host.HallIsUp, settings.TimeoutSeconds);
            Console.WriteLine(hallUp ? "[host] Hall is up: Panel_Hall" : "[host] stopped in scene " + host.CurrentScene);
            return hallUp ? 0 : 1;
        }
    }
}
