using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;
using static NukeWar84.VirtualGamePad.Button;

// One Game at a time: SDL, the window and the Xbox LIVE stand-in are shared by the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NukeWar84
{
    /// <summary>
    /// Drives the real Game1 as Program joins it, one RunOneFrame at a time, through the
    /// controller stand-in; Game1's private state is read and arranged by reflection.
    /// </summary>
    sealed class GameDriver : IDisposable
    {
        public readonly Game1 Game = new Game1();
        public readonly VirtualGamePad[] Pads;

        /// <summary>Every pad is attached before the first frame: RunOneFrame sees no pad that comes later.</summary>
        public GameDriver(int padCount = 1)
        {
            Pads = new VirtualGamePad[padCount];
            for (int pad = 0; pad < padCount; pad++)
                Pads[pad] = new VirtualGamePad();
            // With no fixed time step each RunOneFrame runs one update, whatever time has passed.
            Game.IsFixedTimeStep = false;
        }

        public int Screen { get { return Get<int>("showScreen"); } }

        public int Phase { get { return Get<int>("gamePhase"); } }

        public static FieldInfo Field(string name)
        {
            // An unknown name gives null here, so Get and Set then throw NullReferenceException.
            return typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public T Get<T>(string name)
        {
            return (T)Field(name).GetValue(Game);
        }

        public void Set(string name, object value)
        {
            Field(name).SetValue(Game, value);
        }

        public void Frames(int count = 1)
        {
            for (int frame = 0; frame < count; frame++)
                Game.RunOneFrame();
        }

        /// <summary>Runs frames until the condition holds, at most limit frames.</summary>
        public void FramesUntil(Func<bool> condition, int limit = 2000)
        {
            for (int frame = 0; !condition(); frame++)
            {
                // The default of 2000 frames fails a test that never reaches its condition.
                Assert.True(frame < limit, "the game did not get there in " + limit + " frames");
                Game.RunOneFrame();
            }
        }

        /// <summary>Presses a button for one frame and releases it for one.</summary>
        public void Tap(VirtualGamePad.Button button, int pad = 0)
        {
            Pads[pad].Press(button);
            Frames();
            Pads[pad].Release(button);
            // The frame after the release lets the next Tap of the same button count as a new
            // press.
            Frames();
        }

        /// <summary>Starts a game as a player does: main menu, options, A on "start", setup done.</summary>
        public void StartGame(int seed)
        {
            // The seeded generator, set before the menu, makes every random roll of the game
            // repeat.
            Set("generator", new Random(seed));
            Set("showScreen", 10);
            Tap(A);
            Tap(Up);
            Tap(A);
            FramesUntil(() => Phase == 1);
        }

        /// <summary>True for a square and its eight neighbours on the 8 by 8 map.</summary>
        public static bool Near(int square, int other)
        {
            return Math.Abs(square / 8 - other / 8) < 2 && Math.Abs(square % 8 - other % 8) < 2;
        }

        /// <summary>Moves a map cursor to the square with the D-pad: rows down, then along the row.</summary>
        public void MoveTo(int square)
        {
            int from = Get<int>("cursorLocation");
            // Rows are only crossed with Down, which wraps from row 7 to row 0; columns move
            // without wrapping.
            for (int row = from / 8; row != square / 8; row = (row + 1) % 8)
                Tap(Down);
            for (int column = from % 8; column < square % 8; column++)
                Tap(Right);
            for (int column = from % 8; column > square % 8; column--)
                Tap(Left);
        }

        public void Dispose()
        {
            // Pads go first: once the Game is disposed SDL is down, and a pad's Dispose then does
            // nothing.
            for (int pad = Pads.Length - 1; pad >= 0; pad--)
                Pads[pad].Dispose();
            Game.Dispose();
            // The Guide and gamer state outlive the Game, so each test starts from the same
            // answers.
            ResetLive();
        }

        /// <summary>The Xbox LIVE stand-in's own answers: trial, Guide hidden, nobody signed in.</summary>
        public static void ResetLive()
        {
            Guide.IsTrialMode = true;
            Guide.IsVisible = false;
            foreach (PlayerIndex player in Enum.GetValues(typeof(PlayerIndex)))
                Gamer.SignedInGamers[player] = null;
        }

        /// <summary>
        /// Runs a game loop (Game.Run or Program's Main) on this thread while the script drives it
        /// from another and ends it; a failing script, or a game that does not end, is exited and
        /// the failure thrown here.
        /// </summary>
        public static void RunWithScript(Action run, Action script)
        {
            bool finished = false;
            // Earlier Games in this process left their GL contexts in MonoGame's queue; Run's loop
            // would delete them through an SDL that has quit since. One game a process never has this.
            ((System.Collections.IList)typeof(Microsoft.Xna.Framework.Graphics.GraphicsDevice)
                .GetField("_disposeContexts", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            Exception failure = null;
            Thread driver = new Thread(() =>
            {
                try
                {
                    script();
                    WaitFor(() => finished);
                }
                catch (Exception e)
                {
                    failure = e;
                    // Exit ends the game loop, so run returns and the Join below can finish.
                    Current?.Exit();
                }
            });
            driver.Start();
            try
            {
                run();
            }
            finally
            {
                // This lets the script thread's WaitFor return once the loop is over.
                finished = true;
                driver.Join();
            }
            if (failure != null)
                throw failure;
        }

        /// <summary>The Game that MonoGame runs now.</summary>
        public static Game Current
        {
            get { return (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                // Twenty seconds, checked every 10 ms, before the running game counts as stuck.
                if (clock.Elapsed > TimeSpan.FromSeconds(20))
                    throw new TimeoutException("the running game did not get there");
                Thread.Sleep(10);
            }
        }

        /// <summary>Presses and releases a button while Run steps the game at its own pace.</summary>
        public static void TapRunning(VirtualGamePad pad, VirtualGamePad.Button button)
        {
            // The 100 ms waits let Run's own loop see the press and then the release.
            pad.Press(button);
            Thread.Sleep(100);
            pad.Release(button);
            Thread.Sleep(100);
        }
    }
}
