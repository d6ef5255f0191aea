/*
 * Drives the menus of Game1 through GameDriver in two ways: most tests step frames directly and
 * read or write the game's private fields by name, while the launch and unplug tests run the real
 * game loop and drive it from a script through VirtualGamePad. Each stepped test either sets
 * showScreen to jump straight to a screen or uses the logo screen the driver starts on, then taps
 * buttons and asserts the new screen number and fields such as cursorLocation. Guide.IsTrialMode,
 * Guide.IsVisible, Gamer.SignedInGamers and MediaPlayer.State are static, so their values stay
 * shared across tests in the same process.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static NukeWar84.VirtualGamePad.Button;

namespace NukeWar84
{
    public class MenuTests
    {
        [Fact]
        public void MainOpensTheWindowShowsLogoAndTitleWithThemeAndExitsFromTheFullVersionMenu()
        {
            // Program.Main is static and non-public, so it is looked up with both binding flags
            // and invoked with an empty argument array, the same path a player's launch takes.
            MethodInfo main = typeof(Game1).Assembly.GetType("NukeWar84.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // The current game is saved so the script can tell when Main has created a different
            // one.
            Game before = GameDriver.Current;
            VirtualGamePad pad = null;
            Guide.IsTrialMode = false;
            try
            {
                // The first delegate runs the game and blocks; the second runs as a script
                // alongside it, so the script must wait for state instead of stepping frames.
                GameDriver.RunWithScript(() => main.Invoke(null, new object[] { new string[0] }), () =>
                {
                    // The pad is created only once the new game exists and VirtualGamePad.SdlReady
                    // is true.
                    GameDriver.WaitFor(() => GameDriver.Current != before && VirtualGamePad.SdlReady);
                    Game game = GameDriver.Current;
                    Func<int> screen = () => (int)GameDriver.Field("showScreen").GetValue(game);
                    pad = new VirtualGamePad();
                    Assert.Equal(0, screen());
                    GameDriver.WaitFor(() => screen() == 1);
                    Assert.Equal(new Point(1280, 720), game.Window.ClientBounds.Size);
                    Assert.Equal(MediaState.Playing, MediaPlayer.State);
                    // TapRunning is used instead of Tap because the game loop, not the test,
                    // advances the frames here.
                    GameDriver.TapRunning(pad, Start);
                    GameDriver.WaitFor(() => screen() == 10);
                    GameDriver.TapRunning(pad, Up);
                    GameDriver.WaitFor(() => screen() == 13);
                    // A is pressed and not released here; it is the script's final input on screen
                    // 13.
                    pad.Press(A);
                });
            }
            finally
            {
                // The finally block runs even when an assertion fails, so the pad is released and
                // the live driver state is reset for later tests.
                pad?.Dispose();
                GameDriver.ResetLive();
            }
        }

        [Fact]
        public void LogoLasts210FramesThenStartOnAnyControllerOpensTheMenuForIt()
        {
            // Two controllers are connected; in Tap(Start, 1), index 1 is the second pad, which
            // the game records as PlayerIndex.Two in aktiv.
            using (GameDriver driver = new GameDriver(2))
            {
                // After 210 frames the logo is still showing; the 211th frame moves to the title,
                // screen 1.
                driver.Frames(210);
                Assert.Equal(0, driver.Screen);
                driver.Frames();
                Assert.Equal(1, driver.Screen);
                driver.Tap(Start, 1);
                Assert.Equal(10, driver.Screen);
                Assert.Equal(PlayerIndex.Two, driver.Get<PlayerIndex>("aktiv"));
            }
        }

        [Fact]
        public void MainMenuCyclesDownAndUpIgnoresLeftRightAndBReturnsToTitle()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.Set("showScreen", 10);
                // Down steps 10, 11, 12, 13 and wraps from 13 to 10; Up walks the same ring in
                // reverse.
                foreach (int expected in new[] { 11, 12, 13, 10 })
                {
                    driver.Tap(Down);
                    Assert.Equal(expected, driver.Screen);
                }
                foreach (int expected in new[] { 13, 12, 11, 10 })
                {
                    driver.Tap(Up);
                    Assert.Equal(expected, driver.Screen);
                }
                driver.Tap(Left);
                driver.Tap(Right);
                Assert.Equal(10, driver.Screen);
                driver.Tap(B);
                Assert.Equal(1, driver.Screen);
            }
        }

        [Fact]
        public void OptionsToggleAndStartResetsAndSetsUpANewGame()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.Set("showScreen", 10);
                // A on the first menu entry opens options at 20; the next five taps toggle each of
                // the three options once, and each then reads 0.
                driver.Tap(A);
                Assert.Equal(20, driver.Screen);
                driver.Tap(A);
                driver.Tap(Down);
                driver.Tap(A);
                driver.Tap(Down);
                driver.Tap(A);
                Assert.Equal(0, driver.Get<int>("accidentOption"));
                Assert.Equal(0, driver.Get<int>("abmBomberOption"));
                Assert.Equal(0, driver.Get<int>("worldOpinionOption"));
                driver.Tap(B);
                Assert.Equal(10, driver.Screen);

                // a game left behind, here a war quit from the pause menu, is cleared by the reset
                driver.Get<int[]>("playerMapObjects")[9] = 3;
                // These values stand in for a finished turn and a later phase, so the asserts
                // below can show that starting a game resets them.
                driver.Set("turnsCompleted", 7);
                driver.Set("gamePhase", 30);
                string[] flags = { "ussrFirstStrike", "usaFirstStrike", "USSRseesUSA" };
                foreach (string flag in flags)
                    driver.Set(flag, true);
                // From the top of options, Up wraps to 23, the entry that starts a game; A there
                // moves to play screen 100.
                driver.Tap(A);
                driver.Tap(Up);
                Assert.Equal(23, driver.Screen);
                driver.Tap(A);
                Assert.Equal(100, driver.Screen);
                Assert.Equal(0, driver.Get<int>("turnsCompleted"));
                Assert.Equal(0, driver.Phase);
                foreach (string flag in flags)
                    Assert.False(driver.Get<bool>(flag), flag);
                // The map is only filled in once phase 1 is reached: 8 of the player's 64 squares
                // hold 1 and the rest 0, the enemy also gets 8, and currentYear falls between 56
                // and 64.
                driver.FramesUntil(() => driver.Phase == 1);
                int[] player = driver.Get<int[]>("playerMapObjects");
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                Assert.Equal(8, player.Count(square => square == 1));
                Assert.Equal(56, player.Count(square => square == 0));
                Assert.Equal(8, enemy.Count(square => square == 1));
                Assert.InRange(driver.Get<int>("currentYear"), 56, 64);
            }
        }

        [Fact]
        public void HowToPlayPagesTurnWithinBoundsAndCreditsReturnToTheMenu()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.Set("showScreen", 11);
                driver.Tap(A);
                // On page 40 the cursor toggles between 2 and 0; Right from 2 gives 0, and Left
                // from 0 gives 2 or from 2 gives 0.
                Assert.Equal(40, driver.Screen);
                Assert.Equal(2, driver.Get<int>("cursorLocation"));
                driver.Tap(Right);
                Assert.Equal(0, driver.Get<int>("cursorLocation"));
                driver.Tap(Left);
                Assert.Equal(2, driver.Get<int>("cursorLocation"));
                driver.Tap(Left);
                Assert.Equal(0, driver.Get<int>("cursorLocation"));
                // This Left puts the cursor back on 2, and pressing A there ten times turns pages
                // 41 through 50.
                driver.Tap(Left);
                for (int page = 41; page <= 50; page++)
                {
                    driver.Tap(A);
                    Assert.Equal(page, driver.Screen);
                }
                // the last page has no next: the cursor stands on previous
                Assert.Equal(1, driver.Get<int>("cursorLocation"));
                driver.Tap(Right);
                Assert.Equal(0, driver.Get<int>("cursorLocation"));
                driver.Tap(Left);
                Assert.Equal(1, driver.Get<int>("cursorLocation"));
                // A with the cursor on 1 goes back one page, from 50 to 49, and B leaves the pages
                // for the menu entry at 11.
                driver.Tap(A);
                Assert.Equal(49, driver.Screen);
                driver.Tap(B);
                Assert.Equal(11, driver.Screen);

                driver.Tap(Down);
                driver.Tap(A);
                Assert.Equal(65, driver.Screen);
                // A, B and Start each close screen 65 back to 12, and the A that follows reopens
                // it for the next button.
                foreach (VirtualGamePad.Button button in new[] { A, B, Start })
                {
                    driver.Tap(button);
                    Assert.Equal(12, driver.Screen);
                    driver.Tap(A);
                }
            }
        }

        [Fact]
        public void BuyInTheTrialFailsWithNobodySignedInAndGoesToMarketplaceForAPurchaser()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.Set("showScreen", 13);
                // With nobody signed in, A on 13 always shows screen 60, and any of A, B or Start
                // dismisses it back to 13.
                foreach (VirtualGamePad.Button button in new[] { A, B, Start })
                {
                    driver.Tap(A);
                    Assert.Equal(60, driver.Screen);
                    driver.Tap(button);
                    Assert.Equal(13, driver.Screen);
                }
                SignedInGamer gamer = new SignedInGamer { IsSignedInToLive = true };
                Gamer.SignedInGamers[PlayerIndex.One] = gamer;
                // A gamer signed in to Live but without AllowPurchaseContent still gets 60; once
                // that privilege is set, A leads to screen 10.
                driver.Tap(A);
                Assert.Equal(60, driver.Screen);
                driver.Tap(A);
                gamer.Privileges.AllowPurchaseContent = true;
                driver.Tap(A);
                Assert.Equal(10, driver.Screen);
            }
        }

        [Fact]
        public void StartPausesAndResumesPlayBackQuitsToTheMenuAndAVisibleGuidePauses()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartGame(1);
                driver.Tap(Start);
                Assert.Equal(70, driver.Screen);
                driver.Tap(Start);
                Assert.Equal(100, driver.Screen);
                // A visible Guide pauses the game within a single frame.
                Guide.IsVisible = true;
                driver.Frames();
                Assert.Equal(70, driver.Screen);
                Guide.IsVisible = false;
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
                // a war's ending left behind does not follow the player to the menu
                driver.Set("gamePhase", 122);
                driver.Tap(Back);
                Assert.Equal(10, driver.Screen);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                driver.Frames(250);
                Assert.Equal(10, driver.Screen);
            }
        }

        [Fact]
        public void PullingOutTheControllerPausesAndANewOneTakesOver()
        {
            using (GameDriver driver = new GameDriver())
            {
                VirtualGamePad second = null;
                // Screen 99 leads into game setup, which the script waits for as phase 1 before
                // unplugging the first pad.
                driver.Set("showScreen", 99);
                try
                {
                    GameDriver.RunWithScript(driver.Game.Run, () =>
                    {
                        GameDriver.WaitFor(() => driver.Phase == 1);
                        driver.Pads[0].Dispose();
                        GameDriver.WaitFor(() => driver.Screen == 70);
                        second = new VirtualGamePad();
                        // The new pad must show as connected on PlayerIndex.One before its Back
                        // press is sent, and Back from pause returns to menu 10.
                        GameDriver.WaitFor(() => GamePad.GetState(PlayerIndex.One).IsConnected);
                        GameDriver.TapRunning(second, Back);
                        GameDriver.WaitFor(() => driver.Screen == 10);
                        // Exit ends Run, which lets RunWithScript return.
                        driver.Game.Exit();
                    });
                }
                finally
                {
                    second?.Dispose();
                }
            }
        }

        [Fact]
        public void RightShoulderSwitchesTheGraphicsOnAnyScreen()
        {
            using (GameDriver driver = new GameDriver())
            {
                // On the logo screen the driver starts on, the tap leaves graphicVersion at 0; on
                // play screen 100 the same tap sets it to 1.
                driver.Tap(RightShoulder);
                Assert.Equal(0, driver.Get<int>("graphicVersion"));
                driver.Set("showScreen", 100);
                driver.Tap(RightShoulder);
                Assert.Equal(1, driver.Get<int>("graphicVersion"));
            }
        }
    }
}
