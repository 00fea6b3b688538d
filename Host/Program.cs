using System;

namespace Host
{
    /// <summary>
    /// Starts the game as the engine would: settings from the arguments, the Launch scene, then frames
    /// until the hall is up (with --play, until the game's table is entered), the game quits, Ctrl+C or the time-out.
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
            bool done = host.RunUntil(() => host.HallIsUp, settings.TimeoutSeconds);
            if (done)
            {
                Console.WriteLine("[host] Hall is up: Panel_Hall");
                Console.WriteLine("[host] game list: " + string.Join(", ", HostLoop.HallGames()));
                if (settings.PlayGameId != 0)
                {
                    done = new PlayGame(settings.PlayGameId, Console.Out).Run(host, settings.TimeoutSeconds);
                }
            }
            if (!done)
            {
                Console.WriteLine("[host] stopped in scene {0}{1}", host.CurrentScene, UnityEngine.EngineLoop.QuitRequested ? ": the game quit" : string.Empty);
            }
            host.Shutdown();
            // The analytics socket closes on a thread of its own a moment after its object goes.
            System.Threading.Thread.Sleep(500);
            return done ? 0 : 1;
        }
    }
}
