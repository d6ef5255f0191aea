/*
 * Tests of the hot war: most build a driver through HotWar, which starts a seeded game, gives each
 * side one base of every kind and sets up the hot war with the player to act at phase 21. Each
 * test then forces gamePhase to the step it checks, such as 31 for the USSR's move, 50 and 70 for
 * USSR missiles and bombers reaching the player, 60 for the player's bombers, 80 for arriving
 * submarines and 100 and 102 for the turn end, runs frames until the phase moves on, and checks
 * Game1's fields and maps by reflection. On the maps, 1 is worth ten people in population counts,
 * 2 to 5 are bases and 6 is a blasted square. The seed fixes Random, so counts like 2 to 5
 * missiles come out the same on every run, within the ranges asserted.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static NukeWar84.VirtualGamePad.Button;

namespace NukeWar84
{
    /// <summary>The hot war: showScreen 100 from gamePhase 21 to the victory screen (showScreen 90).</summary>
    public class HotWarTests
    {
        // squares whose neighbourhoods do not meet: a missile aimed at one lands in its own
        static readonly int[] Targets = { 0, 3, 6, 24, 27 };

        /// <summary>
        /// A started game (seeded) taken to the hot war, the player first: the player's missiles,
        /// planes, submarines and ABMs stand on squares 0 to 3, the USSR's on 60 to 63.
        /// </summary>
        static GameDriver HotWar(int seed)
        {
            // The four kinds are written over whatever the seeded start left on player squares 0
            // to 3 and USSR squares 60 to 63.
            GameDriver driver = new GameDriver();
            driver.StartGame(seed);
            int[] player = driver.Get<int[]>("playerMapObjects");
            int[] enemy = driver.Get<int[]>("enemyMapObjects");
            for (int kind = 2; kind < 6; kind++)
            {
                player[kind - 2] = kind;
                enemy[kind + 58] = kind;
            }
            // Phase 20 sets the hot war up in one frame.
            driver.Set("gamePhase", 20);
            driver.Frames();
            Assert.Equal(21, driver.Phase);
            return driver;
        }

        static int NukedNear(int[] map, int target)
        {
            // Counts blasted squares on or beside target; since the Targets neighbourhoods do not
            // meet, each missile's blast is counted only at its own target.
            return Enumerable.Range(0, 64).Count(square => map[square] == 6 && GameDriver.Near(square, target));
        }

        /// <summary>Chooses the targets on the USSR's map with the cursor and A.</summary>
        static void Aim(GameDriver driver, int count)
        {
            // Targets go in ascending order, so each MoveTo moves rows down and then along from
            // the last target; A fixes one target per missile.
            foreach (int target in Targets.Take(count))
            {
                driver.MoveTo(target);
                driver.Tap(A);
            }
        }

        /// <summary>Runs the turn end (100) until what is in flight arrives; returns how many it took.</summary>
        static int TurnEndsUntilArrival(GameDriver driver, int[] inFlight)
        {
            // Slot 0 of a travel array holds what arrives now; each forced turn end (phase 100,
            // one frame) shifts the array one slot toward 0, so the count is how far the nearest
            // group was. Bombers in slot 2 arrive after two turn ends.
            int turns = 0;
            for (; inFlight[0] == 0; turns++)
            {
                driver.Set("gamePhase", 100);
                driver.Frames();
            }
            return turns;
        }

        [Fact]
        public void MissileBaseFiresAtChosenTargetsPastTheUSSRsABMs()
        {
            using (GameDriver driver = HotWar(1))
            {
                // the USA struck first: the USSR does not move this turn
                driver.Set("usaFirstStrike", true);
                // Two USSR ABMs stand ready for the player's missiles.
                driver.Set("enemyABMsActive", 2);
                // A on square 0, the player's missile base, fires it: phase 22, and the base
                // square is emptied.
                driver.Tap(A);
                Assert.Equal(22, driver.Phase);
                Assert.Equal(0, driver.Get<int[]>("playerMapObjects")[0]);
                // The base holds 2 to 5 missiles, one target to aim for each.
                int missiles = driver.Get<int>("missilesInSilo");
                Assert.InRange(missiles, 2, 5);
                Aim(driver, missiles);
                Assert.Equal(30, driver.Phase);
                // After the last target play is at 30; the flight resolves by phase 42.
                driver.FramesUntil(() => driver.Phase == 42);

                int[] flown = driver.Get<int[]>("playerMissileTargets");
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                int[] seen = driver.Get<int[]>("enemyVisableMap");
                // Both ABMs are used and stop one or two missiles, whose slots in
                // playerMissileTargets read -1; each other missile blasts exactly one square on or
                // beside its target.
                Assert.Equal(0, driver.Get<int>("enemyABMsActive"));
                Assert.InRange(driver.Get<int>("missilesIntercepted"), 1, 2);
                Assert.Equal(driver.Get<int>("missilesIntercepted"), flown.Take(missiles).Count(target => target == -1));
                for (int missile = 0; missile < missiles; missile++)
                    Assert.Equal(flown[missile] == -1 ? 0 : 1, NukedNear(enemy, Targets[missile]));
                Assert.All(Enumerable.Range(0, 64).Where(square => enemy[square] == 6), square => Assert.Equal(1, seen[square]));
                // At least one target that a missile flew at is itself not blasted: that missile
                // landed beside it.
                Assert.Contains(Targets.Take(missiles), target => flown.Contains(target) && enemy[target] != 6);
            }
        }

        [Fact]
        public void PlanesBaseSendsFightersUpAndBombersThatArriveLaterAndBombTheUSSR()
        {
            using (GameDriver driver = HotWar(1))
            {
                // Square 1 holds the player's planes base.
                driver.MoveTo(1);
                driver.Tap(A);
                Assert.Equal(23, driver.Phase);
                int planes = driver.Get<int>("airplanesAtBase");
                Assert.InRange(planes, 4, 7);
                // planes + 1 Right taps leave the fighter count at planes, and as many Left taps
                // leave it at 0: it stays between 0 and the planes at the base.
                for (int tap = 0; tap <= planes; tap++)
                    driver.Tap(Right);
                Assert.Equal(planes, driver.Get<int>("chooseFightersNum"));
                for (int tap = 0; tap <= planes; tap++)
                    driver.Tap(Left);
                Assert.Equal(0, driver.Get<int>("chooseFightersNum"));
                // One Right then A sends one fighter up; the other planes - 1 fly as bombers, none
                // of them in slot 0, so none arrives this turn.
                driver.Tap(Right);
                driver.Tap(A);
                Assert.Equal(30, driver.Phase);
                Assert.Equal(1, driver.Get<int>("fightersActive"));
                int[] bombers = driver.Get<int[]>("playerBombersFlying");
                Assert.Equal(planes - 1, bombers.Sum());
                Assert.Equal(0, bombers[0]);

                // The bombers arrive after 1 to 3 turn ends.
                int turns = TurnEndsUntilArrival(driver, bombers);
                Assert.InRange(turns, 1, 3);
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                // The test expects the first planes - 1 occupied USSR squares, in index order, to
                // be blasted and no others.
                int[] struck = Enumerable.Range(0, 64).Where(square => enemy[square] > 0).Take(planes - 1).ToArray();
                driver.Set("gamePhase", 60);
                driver.FramesUntil(() => driver.Phase == 64);
                Assert.Equal(struck, Enumerable.Range(0, 64).Where(square => enemy[square] == 6));
            }
        }

        [Fact]
        public void ArrivingBombersFightUSSRFightersThenItsABMsWhenTheOptionIsOnAndSpareBombersHitAnywhere()
        {
            using (GameDriver driver = HotWar(2))
            {
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                int[] bombers = driver.Get<int[]>("playerBombersFlying");
                // Every USSR square becomes code 1, so any bomber that gets through finds a
                // target.
                for (int square = 0; square < 64; square++)
                    enemy[square] = 1;
                // Six bombers arrive at once, against two USSR fighters and three ABMs.
                bombers[0] = 6;
                driver.Set("enemyFightersActive", 2);
                driver.Set("enemyABMsActive", 3);
                driver.Set("gamePhase", 60);
                driver.FramesUntil(() => driver.Phase == 64);
                int lost = driver.Get<int>("bombersDestroyed");
                // two bombers meet the two fighters; four fly past; ABMs shoot at three of what is left
                Assert.Equal(2, driver.Get<int>("fightersDestroyed") + driver.Get<int>("enemyFightersActive"));
                Assert.InRange(lost, 0, 2);
                Assert.Equal(0, driver.Get<int>("enemyABMsActive"));
                // Six bombers less 0 to 2 lost leaves 4 to 6; of those, 0 to 3, the ones the ABMs
                // stop, blast nothing.
                Assert.InRange(6 - lost - enemy.Count(square => square == 6), 0, 3);

                // Second round with abmBomberOption 0: the ABMs stay unused, both occupied squares
                // 5 and 50 are blasted and the two spare bombers land anywhere, so 2 to 4 squares
                // show 6.
                Array.Clear(enemy);
                enemy[5] = 1;
                enemy[50] = 3;
                bombers[0] = 4;
                driver.Set("abmBomberOption", 0);
                driver.Set("enemyABMsActive", 3);
                driver.Set("gamePhase", 60);
                driver.FramesUntil(() => driver.Phase == 64);
                Assert.Equal(3, driver.Get<int>("enemyABMsActive"));
                Assert.Equal(6, enemy[5]);
                Assert.Equal(6, enemy[50]);
                Assert.InRange(enemy.Count(square => square == 6), 2, 4);
            }
        }

        [Fact]
        public void SubmarineBasePutsToSeaAndTheSubmarinesFireOnArrival()
        {
            using (GameDriver driver = HotWar(3))
            {
                // Square 2 holds the player's submarine base.
                driver.MoveTo(2);
                driver.Tap(A);
                Assert.Equal(24, driver.Phase);
                // 2 to 5 submarines put to sea, all counted in subsAtSea and spread over travel
                // slots 2 to 4.
                int subs = driver.Get<int>("subsLaunched");
                int[] travel = driver.Get<int[]>("playerSubsTravel");
                Assert.InRange(subs, 2, 5);
                Assert.Equal(subs, driver.Get<int>("subsAtSea"));
                Assert.Equal(subs, travel.Skip(2).Take(3).Sum());
                driver.FramesUntil(() => driver.Phase == 30);

                // With the nearest submarines 2 to 4 slots away, 2 to 4 turn ends pass before they
                // arrive.
                int turns = TurnEndsUntilArrival(driver, travel);
                Assert.InRange(turns, 2, 4);
                driver.Set("enemyABMsActive", 2);
                // Phase 80 opens targeting (81) in one frame; once Aim has given every submarine a
                // target, play is at 84.
                driver.Set("gamePhase", 80);
                driver.Frames();
                Assert.Equal(81, driver.Phase);
                Aim(driver, subs);
                Assert.Equal(84, driver.Phase);
                // The two ABMs stop up to two missiles; the test expects the first fired missiles,
                // in target order, each to blast one square beside its target and the stopped
                // ones, the last, to blast nothing.
                int fired = subs - driver.Get<int>("missilesIntercepted");
                Assert.InRange(fired, subs - 2, subs);
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                for (int missile = 0; missile < subs; missile++)
                    Assert.Equal(missile < fired ? 1 : 0, NukedNear(enemy, Targets[missile]));
            }
        }

        [Fact]
        public void ABMBaseComesOnlineAndStopsUSSRMissilesAndBombers()
        {
            using (GameDriver driver = HotWar(1))
            {
                // Square 3 holds the player's ABM base.
                driver.MoveTo(3);
                driver.Tap(A);
                Assert.Equal(25, driver.Phase);
                // 3 to 6 ABMs come online, all of them active.
                int online = driver.Get<int>("ABMsOnline");
                Assert.InRange(online, 3, 6);
                Assert.Equal(online, driver.Get<int>("ABMsActive"));
                driver.FramesUntil(() => driver.Phase == 30);

                // Two USSR missiles at phase 50: one frame spends two ABMs, and each missile ends
                // either intercepted or still counted as launched.
                driver.Set("enemyMissilesLaunched", 2);
                driver.Set("gamePhase", 50);
                driver.Frames();
                Assert.Equal(online - 2, driver.Get<int>("ABMsActive"));
                Assert.Equal(2, driver.Get<int>("missilesIntercepted") + driver.Get<int>("enemyMissilesLaunched"));

                // Three USSR bombers arrive at phase 70, and each remaining ABM, up to three, is
                // spent on them. With left at 1, for example, ABMsActive ends at 0 and 2 or 3
                // player bases fall.
                int left = online - 2;
                int[] player = driver.Get<int[]>("playerMapObjects");
                int[] bombers = driver.Get<int[]>("enemyBombersFlying");
                int standing = player.Count(square => square > 0 && square < 6);
                bombers[0] = 3;
                driver.Set("enemyMissilesLaunched", 0);
                driver.Set("gamePhase", 70);
                driver.FramesUntil(() => driver.Phase == 74);
                Assert.Equal(left - Math.Min(3, left), driver.Get<int>("ABMsActive"));
                Assert.InRange(standing - player.Count(square => square > 0 && square < 6), 3 - Math.Min(3, left), 3);
            }
        }

        [Fact]
        public void USSRMoveActivatesExactlyOneRandomBaseUnlessTheUSAStruckFirst()
        {
            using (GameDriver driver = HotWar(4))
            {
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                int[] actual = driver.Get<int[]>("enemyActualMapObjects");
                int[] bombers = driver.Get<int[]>("enemyBombersFlying");
                int[] subs = driver.Get<int[]>("enemySubsTravel");
                // a base of each kind alone on the map, then one where each kind's count lands on another base
                int[][] maps = Enumerable.Range(2, 4).Select(kind => Enumerable.Range(0, 64).Select(square => square / 8 == 2 ? kind : 0).ToArray())
                    .Append(Enumerable.Range(0, 64).Select(square => square > 7 ? 2 : square > 1 && square < 6 ? 3 : square == 0 ? 1 : 4).ToArray()).ToArray();
                // Each round copies the map into both USSR arrays, clears the bombers and
                // submarines and zeroes every USSR counter, then runs phase 31 until it moves on.
                foreach (int[] map in maps)
                {
                    map.CopyTo(enemy, 0);
                    map.CopyTo(actual, 0);
                    Array.Clear(bombers);
                    Array.Clear(subs);
                    foreach (string counter in new[] { "enemyMissilesLaunched", "enemyFightersActive", "enemyABMsActive", "missilesAirborne" })
                        driver.Set(counter, 0);
                    driver.Set("enemyBasesLeft", 8);
                    // Only the first map runs with usaFirstStrike set: that move must use no base,
                    // and a second run without it must use one.
                    driver.Set("usaFirstStrike", map == maps[0]);
                    driver.Set("gamePhase", 31);
                    driver.FramesUntil(() => driver.Phase != 31);
                    // used lists the squares where enemyActualMapObjects no longer matches the
                    // map, while enemyMapObjects must stay as it was; exactly one base is cleared
                    // to 0 in the actual map.
                    int[] used = Enumerable.Range(0, 64).Where(square => actual[square] != map[square]).ToArray();
                    Assert.Equal(map, enemy);
                    if (map == maps[0])
                    {
                        Assert.Empty(used);
                        driver.Set("usaFirstStrike", false);
                        driver.Set("enemyBasesLeft", 8);
                        driver.Set("gamePhase", 31);
                        driver.FramesUntil(() => driver.Phase != 31);
                        used = Enumerable.Range(0, 64).Where(square => actual[square] != map[square]).ToArray();
                    }
                    Assert.Single(used);
                    Assert.Equal(0, actual[used[0]]);
                    // The kind of base used decides which counters fill: missiles 2 to 5 launched
                    // or intercepted, planes 4 to 7 fighters plus bombers, submarines 2 to 5 at
                    // sea, ABMs 3 to 6 active.
                    switch (map[used[0]])
                    {
                        case 2:
                            Assert.InRange(driver.Get<int>("enemyMissilesLaunched") + driver.Get<int>("missilesIntercepted"), 2, 5);
                            break;
                        case 3:
                            Assert.InRange(driver.Get<int>("enemyFightersActive") + bombers.Sum(), 4, 7);
                            break;
                        case 4:
                            Assert.InRange(subs.Sum(), 2, 5);
                            break;
                        case 5:
                            Assert.InRange(driver.Get<int>("enemyABMsActive"), 3, 6);
                            break;
                    }
                }
            }
        }

        [Fact]
        public void USSRMissilesAimAtThePlayersSeenBasesAndLandOnThemOrBeside()
        {
            using (GameDriver driver = HotWar(5))
            {
                int[] player = driver.Get<int[]>("playerMapObjects");
                int[] seen = driver.Get<int[]>("playerVisableMap");
                // Every player square holds a base, but only squares 0 to 31 are seen by the USSR.
                for (int square = 0; square < 64; square++)
                {
                    player[square] = 2 + square % 4;
                    seen[square] = square < 32 ? 1 : 0;
                }
                driver.Set("USSRseesUSA", true);
                driver.Set("enemyMissilesLaunched", 5);
                driver.Set("gamePhase", 50);
                // Five USSR missiles resolve from phase 50 to 52.
                driver.FramesUntil(() => driver.Phase == 52);
                int[] targets = driver.Get<int[]>("enemyMissileTargets").Take(5).ToArray();
                // All five targets are among the seen squares, and every blasted square lies on or
                // beside one of them and is marked seen.
                Assert.All(targets, target => Assert.InRange(target, 0, 31));
                int[] nuked = Enumerable.Range(0, 64).Where(square => player[square] == 6).ToArray();
                Assert.InRange(nuked.Length, 1, 5);
                Assert.All(nuked, square => Assert.Contains(targets, target => GameDriver.Near(square, target)));
                Assert.All(nuked, square => Assert.Equal(1, seen[square]));
            }
        }

        [Fact]
        public void NineArrivingSubmarinesOnEachSideFireOnTheOthersMapAndPlayGoesOn()
        {
            using (GameDriver driver = HotWar(6))
            {
                // Nine submarines arrive on each side this turn.
                driver.Get<int[]>("playerSubsTravel")[0] = 9;
                driver.Get<int[]>("enemySubsTravel")[0] = 9;
                driver.Set("gamePhase", 80);
                driver.Frames();
                // A at the cursor and a Right step nine times gives the player's nine submarines
                // their targets; play is then at 84.
                for (int target = 0; target < 9; target++)
                {
                    driver.Tap(A);
                    driver.Tap(Right);
                }
                Assert.Equal(84, driver.Phase);
                Assert.InRange(driver.Get<int[]>("enemyMapObjects").Count(square => square == 6), 1, 9);

                // The USSR's nine submarines fire next: all nine are airborne with targets set,
                // and play goes on to 101.
                driver.FramesUntil(() => driver.Phase == 93);
                Assert.Equal(9, driver.Get<int>("missilesAirborne"));
                Assert.Equal(9, driver.Get<int[]>("enemyMissileTargets").Count(target => target > -1));
                Assert.InRange(driver.Get<int[]>("playerMapObjects").Count(square => square == 6), 1, 9);
                driver.FramesUntil(() => driver.Phase == 101);
            }
        }

        [Fact]
        public void TurnEndMovesBombersAndSubmarinesCountsPopulationsAndTheWarGoesOn()
        {
            using (GameDriver driver = HotWar(1))
            {
                int[] player = driver.Get<int[]>("playerMapObjects");
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                for (int square = 0; square < 64; square++)
                {
                    // Player map: 4 cities, 6 blasted squares, 54 bases; USSR map: 8 cities, 32
                    // blasted squares, 24 bases.
                    player[square] = square < 4 ? 1 : square < 10 ? 6 : 2;
                    enemy[square] = square < 8 ? 1 : square < 40 ? 6 : 3;
                }
                // Each slot holds a count of bombers or submarines by how many turn ends they are
                // from arriving.
                new[] { 0, 1, 2, 3, 0 }.CopyTo(driver.Get<int[]>("playerBombersFlying"), 0);
                new[] { 0, 3, 0, 1, 0 }.CopyTo(driver.Get<int[]>("enemyBombersFlying"), 0);
                new[] { 0, 2, 0, 3, 4, 0 }.CopyTo(driver.Get<int[]>("playerSubsTravel"), 0);
                new[] { 0, 0, 5, 0, 1, 0 }.CopyTo(driver.Get<int[]>("enemySubsTravel"), 0);
                driver.Set("gamePhase", 100);
                driver.Frames();
                Assert.Equal(101, driver.Phase);
                // One turn end shifts every travel array one slot toward 0 and leaves the last
                // slot 0.
                Assert.Equal(new[] { 1, 2, 3, 0, 0 }, driver.Get<int[]>("playerBombersFlying"));
                Assert.Equal(new[] { 3, 0, 1, 0, 0 }, driver.Get<int[]>("enemyBombersFlying"));
                Assert.Equal(new[] { 2, 0, 3, 4, 0, 0 }, driver.Get<int[]>("playerSubsTravel"));
                Assert.Equal(new[] { 0, 5, 0, 1, 0, 0 }, driver.Get<int[]>("enemySubsTravel"));
                // Ten per city and one per base: the player has 4 × 10 + 54 = 94, the USSR 8 × 10
                // + 24 = 104.
                Assert.Equal(4 * 10 + 54, driver.Get<int>("playerPopulation"));
                Assert.Equal(8 * 10 + 24, driver.Get<int>("enemyPopulation"));

                // Play then returns to 21 with one turn passed; bombersAirborne is 1 + 2 + 3 = 6
                // and subsAtSea is 2 + 3 + 4 = 9, the player's shifted counts.
                driver.FramesUntil(() => driver.Phase != 101);
                Assert.Equal(21, driver.Phase);
                Assert.Equal(1, driver.Get<int>("HWturnsPassed"));
                Assert.Equal(6, driver.Get<int>("bombersAirborne"));
                Assert.Equal(9, driver.Get<int>("subsAtSea"));
            }
        }

        [Fact]
        public void AfterFourTurnsTheUSSROffersPeaceOrThePlayerMayAndTheUSSRsPopulationDecides()
        {
            using (GameDriver driver = HotWar(1))
            {
                // The full version, so the trial's stop after three turns does not intervene.
                Guide.IsTrialMode = false;
                // the roll is 0 to 99, less 2 for each turn and 125 less the USSR's population
                Func<int, int, int> turnEnd = (turns, population) =>
                {
                    driver.Set("HWturnsPassed", turns);
                    driver.Set("enemyPopulation", population);
                    driver.Set("gamePhase", 102);
                    driver.Frames();
                    return driver.Phase;
                };
                // Three turns go straight back to 21. At four turns with population 0 the roll, 0
                // to 99 less 8 and 125, lies between -133 and -34, and the game goes to 110.
                Assert.Equal(21, turnEnd(3, 0));
                Assert.Equal(110, turnEnd(4, 0));
                // Right moves 110 to 111; Left and A lead to 114.
                driver.Tap(Right);
                Assert.Equal(111, driver.Phase);
                driver.Tap(Left);
                driver.Tap(A);
                Assert.Equal(114, driver.Phase);
                // paused, the answer waits and goes on when play resumes
                driver.Tap(Start);
                driver.Frames(250);
                driver.Tap(Start);
                Assert.Equal(114, driver.Phase);
                driver.FramesUntil(() => driver.Phase == 21);

                // At five turns with population 400 the roll is 0 to 99 less 10 and -275, 265 to
                // 364, and the game goes to 112 instead.
                Assert.Equal(112, turnEnd(5, 400));
                // From 112, A goes back to the war (21), while Right and A go to 114.
                driver.Tap(A);
                Assert.Equal(21, driver.Phase);
                Assert.Equal(112, turnEnd(5, 400));
                driver.Tap(Right);
                driver.Tap(A);
                Assert.Equal(114, driver.Phase);
                Assert.Equal(112, turnEnd(5, 400));
                driver.Tap(Right);
                // The population is set to 0 between the choice and A, and A then leads to 115
                // instead of 114.
                driver.Set("enemyPopulation", 0);
                driver.Tap(A);
                Assert.Equal(115, driver.Phase);

                // From 110, Right and A also lead to 115.
                Assert.Equal(110, turnEnd(5, 0));
                driver.Tap(Right);
                driver.Tap(A);
                Assert.Equal(115, driver.Phase);
                // Start pauses at 115: after 250 frames the screen is 70, and after a second Start
                // the game reaches the victory screen 90.
                driver.Tap(Start);
                driver.Frames(250);
                Assert.Equal(70, driver.Screen);
                driver.Tap(Start);
                driver.FramesUntil(() => driver.Screen == 90);
            }
        }

        [Fact]
        public void ASideWithNothingLeftLosesAndStartLeavesTheVictoryScreenForTheMenu()
        {
            using (GameDriver driver = HotWar(1))
            {
                int[] player = driver.Get<int[]>("playerMapObjects");
                int[] actual = driver.Get<int[]>("enemyActualMapObjects");
                int[] bombers = driver.Get<int[]>("playerBombersFlying");
                int[] subs = driver.Get<int[]>("enemySubsTravel");
                // neither side has a base: a bomber in the air or a submarine at sea still fights
                Array.Clear(player);
                Array.Clear(actual);
                // Player bomber in flight only: 120; USSR submarine at sea only: 121; nothing left
                // on either side: 122; both: the war goes on at 21.
                foreach (var (bomber, sub, phase) in new[] { (1, 0, 120), (0, 1, 121), (0, 0, 122), (1, 1, 21) })
                {
                    bombers[2] = bomber;
                    subs[5] = sub;
                    driver.Set("gamePhase", 102);
                    driver.Frames();
                    Assert.Equal(phase, driver.Phase);
                }
                // From 122 with pauseTimer 0, screen 100 still holds after 240 frames. The music
                // is stopped before the next frame, so Playing after it shows that moving to the
                // victory screen 90 started it.
                driver.Set("gamePhase", 122);
                driver.Set("pauseTimer", 0);
                driver.Frames(240);
                Assert.Equal(100, driver.Screen);
                MediaPlayer.Stop();
                driver.Frames();
                Assert.Equal(90, driver.Screen);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                MediaPlayer.Stop();
                // Start on the victory screen returns to the main menu (screen 10, phase 0) and
                // starts the music again, shown the same way.
                driver.Tap(Start);
                Assert.Equal(10, driver.Screen);
                Assert.Equal(0, driver.Phase);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            }
        }

        [Fact]
        public void VictoryScreenWeighsPopulationsAndWorldOpinion()
        {
            using (GameDriver driver = new GameDriver())
            {
                // No game is started; each frame on screen 90 sets victoryLevel from the fields
                // set before it.
                driver.Set("showScreen", 90);
                // USA basic 1 or crushing 2, USSR -1 or -2 and below, none 0; MAD: both under 31
                foreach (var (usa, ussr, opinion, option, level) in new[] {
                    (100, 80, 0, 1, 1), (136, 50, 0, 1, 2), (100, 100, 1, 1, 1), (100, 100, 1, 0, 0),
                    (100, 100, 0, 1, 0), (80, 100, -1, 1, -2), (50, 136, 0, 1, -2), (20, 30, -1, 1, 0) })
                {
                    // Rows with equal populations show the rules: world opinion 1 with the option
                    // on gives the USA a basic win, but with it off or with opinion 0 there is no
                    // winner; 20 against 30 is MAD, both under 31, despite opinion -1.
                    driver.Set("playerPopulation", usa);
                    driver.Set("enemyPopulation", ussr);
                    driver.Set("worldOpinion", opinion);
                    driver.Set("worldOpinionOption", option);
                    driver.Frames();
                    Assert.Equal(level, driver.Get<int>("victoryLevel"));
                }
                // a war that ends with the USA under 31 moves world opinion to its side once
                driver.Set("gamePhase", 122);
                // 20 against 100 with opinion -1: after three frames opinion is 0 and the USSR
                // wins crushingly (-2).
                driver.Set("playerPopulation", 20);
                driver.Set("enemyPopulation", 100);
                driver.Set("worldOpinion", -1);
                driver.Frames(3);
                Assert.Equal(0, driver.Get<int>("worldOpinion"));
                Assert.Equal(-2, driver.Get<int>("victoryLevel"));
            }
        }

        [Fact]
        public void TrialStopsAfterThreeTurnsAtTheDemoEndWhoseBuyFailsForNobodyAndTheFullVersionPlaysOn()
        {
            using (GameDriver driver = HotWar(1))
            {
                // In trial mode, one frame at three turns passed leaves the war for the demo end,
                // screen 80.
                driver.Set("HWturnsPassed", 3);
                driver.Frames();
                Assert.Equal(80, driver.Screen);
                // Down and Up move between 80 and the quit choice 81.
                driver.Tap(Down);
                Assert.Equal(81, driver.Screen);
                driver.Tap(Up);
                Assert.Equal(80, driver.Screen);
                // A opens the buy screen 82; nobody is signed in, so A, B or Start each return to
                // 80 with no purchase.
                foreach (VirtualGamePad.Button button in new[] { A, B, Start })
                {
                    driver.Tap(A);
                    Assert.Equal(82, driver.Screen);
                    driver.Tap(button);
                    Assert.Equal(80, driver.Screen);
                }
                // Once trial mode is off, two frames take the demo end back to the war at 21.
                Guide.IsTrialMode = false;
                driver.Frames(2);
                Assert.Equal(100, driver.Screen);
                Assert.Equal(21, driver.Phase);
            }
        }

        [Fact]
        public void AOnTheDemoEndsQuitChoiceExitsTheGame()
        {
            using (GameDriver driver = new GameDriver())
            {
                // With the quit choice showing, the script presses A from a second thread while
                // Run drives the game; the test passes only if the game exits by itself, and
                // otherwise RunWithScript's wait fails after 20 seconds.
                driver.Set("showScreen", 81);
                GameDriver.RunWithScript(driver.Game.Run, () => driver.Pads[0].Press(A));
            }
        }
    }
}
