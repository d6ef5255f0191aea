/*
 * Tests of the cold war screen: each test builds a GameDriver, starts or arranges a game, steps
 * Game1 one frame at a time with virtual controller taps and checks Game1's private fields by
 * reflection. Most tests call StartGame with a seed, which fixes the Random that Game1 draws from,
 * so the rolls and squares asserted come out the same on every run. Arrays fetched with Get are
 * Game1's own array objects, so writing into them arranges the map, and later reads see the game's
 * changes without a new Get. Each driver is disposed at the end of its using block, which detaches
 * its pads, disposes the game and resets the Xbox LIVE answers.
 */
using System;
using System.Linq;
using Xunit;
using static NukeWar84.VirtualGamePad.Button;

namespace NukeWar84
{
    /// <summary>The cold war: showScreen 100 from gamePhase 1 up to the hot war (20).</summary>
    public class ColdWarTests
    {
        /// <summary>
        /// Codes 2 to 5 are the four base kinds (the tests place missiles as 2, planes 3,
        /// submarines 4, ABMs 5); 0 empty, 1 and 6 are outside the range and are not counted.
        /// </summary>
        static bool Base(int square)
        {
            return square > 1 && square < 6;
        }

        /// <summary>
        /// Array.FindIndex returns the first square at or after from whose code is 0, or -1 when
        /// none is left.
        /// </summary>
        static int FirstEmpty(int[] map, int from = 0)
        {
            return Array.FindIndex(map, from, square => square == 0);
        }

        [Fact]
        public void BuildPlacesTwoBasesThenRevealsAUSSRSquareAndTheUSSRTakesItsTurn()
        {
            using (GameDriver driver = new GameDriver())
            {
                // The two empty squares are found before any tap, so MoveTo can later steer the
                // map cursor to them from wherever it stands.
                driver.StartGame(3);
                int year = driver.Get<int>("currentYear");
                int[] player = driver.Get<int[]>("playerMapObjects");
                int first = FirstEmpty(player);
                int second = FirstEmpty(player, first + 1);
                // A on the first choice opens base building (phase 6); the second A takes type
                // cursor 0, missiles, and moves to map placement (phase 7).
                driver.Tap(A);
                Assert.Equal(6, driver.Phase);
                driver.Tap(A);
                Assert.Equal(7, driver.Phase);
                driver.MoveTo(first);
                driver.Tap(A);
                // The placed base is code 2 and play goes back to the type choice (6) for the
                // second base.
                Assert.Equal(2, player[first]);
                Assert.Equal(6, driver.Phase);
                // Right moves the type cursor from missiles (0) to planes (1), so the second base
                // lands as code 3.
                driver.Tap(Right);
                driver.Tap(A);
                driver.MoveTo(second);
                driver.Tap(A);
                Assert.Equal(3, player[second]);
                // After the second base exactly one USSR square has been revealed and the phase
                // has moved into 11 to 13.
                Assert.Equal(1, driver.Get<int[]>("enemyVisableMap").Count(seen => seen == 1));
                Assert.InRange(driver.Phase, 11, 13);

                // FramesUntil lets the USSR's turn run at its own pace, failing after 2000 frames;
                // back at phase 1 the year has gone up by one and one turn is counted.
                driver.FramesUntil(() => driver.Phase == 1);
                Assert.Equal(year + 1, driver.Get<int>("currentYear"));
                Assert.Equal(1, driver.Get<int>("turnsCompleted"));
                Assert.InRange(driver.Get<int[]>("enemyMapObjects").Count(Base), 1, 2);
            }
        }

        [Fact]
        public void BaseTypeCursorSkipsWhatTheYearDoesNotAllow()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartGame(1);
                // A opens base building with the type cursor at 0, missiles.
                driver.Tap(A);
                // missiles 0 and planes 1 always, submarines 2 from 65, ABMs 3 from 70
                foreach (var (year, right, left) in new[] {
                    (64, new[] { 1, 0 }, new[] { 1, 0 }),
                    (65, new[] { 1, 2, 0 }, new[] { 2, 1, 0 }),
                    (70, new[] { 1, 2, 3, 0 }, new[] { 3, 2, 1, 0 }) })
                {
                    // Each row lists where successive Right taps, then Left taps, must leave the
                    // cursor; every Left run ends on 0, so each year starts from missiles. At 65,
                    // Right goes 1, 2, 0 and Left goes 2, 1, 0; at 64 the cursor never stops on 2.
                    driver.Set("currentYear", year);
                    foreach (int expected in right)
                    {
                        driver.Tap(Right);
                        Assert.Equal(expected, driver.Get<int>("cursorLocation"));
                    }
                    foreach (int expected in left)
                    {
                        driver.Tap(Left);
                        Assert.Equal(expected, driver.Get<int>("cursorLocation"));
                    }
                }
            }
        }

        [Fact]
        public void MapCursorWrapsAndABaseGoesOnlyOnAnEmptySquareASubmarineOnlyOnTheCoast()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartGame(1);
                // Year 65 allows submarines, type index 2.
                driver.Set("currentYear", 65);
                int[] player = driver.Get<int[]>("playerMapObjects");
                // The map is cleared and square 0 is given code 1, so it is not empty and a base
                // must be refused there.
                Array.Clear(player);
                player[0] = 1;
                // A, Right, Right, A takes type index 2, which baseTypeChosen records as 4, the
                // submarine code.
                driver.Tap(A);
                driver.Tap(Right);
                driver.Tap(Right);
                driver.Tap(A);
                Assert.Equal(4, driver.Get<int>("baseTypeChosen"));
                // From square 0, Up wraps to 56 on the bottom row, Down back to 0, Left to 63 and
                // Right back to 0: Left and Right step through the 64 squares in index order and
                // wrap at both ends.
                foreach (var (button, expected) in new[] { (Up, 56), (Down, 0), (Left, 63), (Right, 0) })
                {
                    driver.Tap(button);
                    Assert.Equal(expected, driver.Get<int>("cursorLocation"));
                }
                // A on the occupied square 0 leaves it at 1.
                driver.Tap(A);
                Assert.Equal(1, player[0]);
                // Square 9 is empty but the submarine is refused there: the square stays 0 and the
                // phase stays at placement (7).
                driver.MoveTo(9);
                driver.Tap(A);
                Assert.Equal(0, player[9]);
                Assert.Equal(7, driver.Phase);
                // MoveTo from 9 taps Down to 17, then Left to 16; the submarine is accepted there
                // as code 4 and play returns to the type choice (6).
                driver.MoveTo(16);
                driver.Tap(A);
                Assert.Equal(4, player[16]);
                Assert.Equal(6, driver.Phase);
            }
        }

        [Fact]
        public void SpyRevealsTwoHiddenUSSRSquaresThenPlacesABaseAndTheUSSRTakesItsTurn()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartGame(2);
                int year = driver.Get<int>("currentYear");
                int[] seen = driver.Get<int[]>("enemyVisableMap");
                int[] player = driver.Get<int[]>("playerMapObjects");
                // Square 0 is marked seen in advance, so spying on it must not count.
                seen[0] = 1;
                // Right and A pick the second choice, spying (phase 3), with the map cursor on
                // square 0.
                driver.Tap(Right);
                driver.Tap(A);
                Assert.Equal(3, driver.Phase);
                // A on the already seen square 0 leaves citiesSpied at 0.
                driver.Tap(A);
                Assert.Equal(0, driver.Get<int>("citiesSpied"));
                driver.Tap(Right);
                driver.Tap(A);
                Assert.Equal(1, driver.Get<int>("citiesSpied"));
                // Down from 1 is square 9; the second counted square ends the spying, leaving seen
                // squares 0, 1 and 9 and phase 4.
                driver.Tap(Down);
                driver.Tap(A);
                Assert.Equal(new[] { 0, 1, 9 }, Enumerable.Range(0, 64).Where(square => seen[square] == 1));
                Assert.Equal(4, driver.Phase);
                // A moves from 4 to placement (5), where A on the first empty square puts a code-2
                // base; the USSR's turn follows.
                driver.Tap(A);
                Assert.Equal(5, driver.Phase);
                int empty = FirstEmpty(player);
                driver.MoveTo(empty);
                driver.Tap(A);
                Assert.Equal(2, player[empty]);
                driver.FramesUntil(() => driver.Phase == 1);
                Assert.Equal(year + 1, driver.Get<int>("currentYear"));
            }
        }

        [Fact]
        public void PassWithoutWarWaitsThenTheUSSRTakesItsTurn()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartGame(1);
                // Left from the starting choice selects pass, which A turns into the wait at phase
                // 14.
                driver.Tap(Left);
                driver.Tap(A);
                Assert.Equal(14, driver.Phase);
                // The wait holds phase 14 through at least 130 frames before the USSR's turn
                // starts.
                driver.Frames(130);
                Assert.Equal(14, driver.Phase);
                driver.FramesUntil(() => driver.Phase == 1);
                Assert.Equal(1, driver.Get<int>("turnsCompleted"));
            }
        }

        [Theory]
        [InlineData(5, 18)]
        [InlineData(4, 19)]
        public void PassDeclaresWarWhenTheRollLessTwoForEachRevealedUSSRBaseIsUnderTheTurnsOdds(int seed, int phase)
        {
            using (GameDriver driver = new GameDriver())
            {
                // 5 in 100 this turn; the roll, 1 to 100, loses 2 for each of 56 revealed bases
                driver.StartGame(seed);
                // turnsCompleted 4 gives this turn the 5 in 100 odds of the note above.
                driver.Set("turnsCompleted", 4);
                int[] player = driver.Get<int[]>("playerMapObjects");
                player[FirstEmpty(player)] = 2;
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                int[] seen = driver.Get<int[]>("enemyVisableMap");
                // Every empty USSR square becomes a code-2 base and every square is seen, giving
                // the 56 revealed bases: 112 off a roll of at most 100 leaves at most -12, under
                // 5, for both seeds.
                for (int square = 0; square < 64; square++)
                {
                    if (enemy[square] == 0)
                        enemy[square] = 2;
                    seen[square] = 1;
                }
                driver.Tap(Left);
                driver.Tap(A);
                // The seeds differ in the phase they lead to; enemyAction is always that phase
                // less 17, so 1 after phase 18 and 2 after 19.
                Assert.Equal(phase, driver.Phase);
                Assert.Equal(phase - 17, driver.Get<int>("enemyAction"));
                driver.FramesUntil(() => driver.Phase == 21);
                // By the hot war's phase 21, world opinion has moved to -1 after phase 18 and
                // stayed 0 after 19.
                Assert.Equal(phase == 18 ? -1 : 0, driver.Get<int>("worldOpinion"));
            }
        }

        [Fact]
        public void USSRTurnPlacesTheBasesItsYearAllowsAndRevealsPlayerSquares()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartGame(1);
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                int[] seen = driver.Get<int[]>("playerVisableMap");
                int[] coast = driver.Get<int[]>("submarinePlacementMatrix");
                // Year 64 allows only missiles and planes, year 70 all four kinds; the map keeps
                // the bases of the year-64 turns.
                foreach (int year in new[] { 64, 70 })
                {
                    driver.Set("currentYear", year);
                    for (int turn = 0; turn < 10; turn++)
                    {
                        // action alternates 1 and 2 over the ten turns.
                        int action = 1 + turn % 2;
                        int bases = enemy.Count(Base);
                        int revealed = seen.Count(square => square == 1);
                        // Forcing enemyAction, a zero pauseTimer and phase 10 starts one USSR turn
                        // at once; it is over when phase 13 is reached.
                        driver.Set("enemyAction", action);
                        driver.Set("pauseTimer", 0);
                        driver.Set("gamePhase", 10);
                        driver.FramesUntil(() => driver.Phase == 13);
                        // builds two and looks at one square, or spies on two new squares and builds one
                        Assert.Equal(bases + 3 - action, enemy.Count(Base));
                        // Action 1 adds 3 - 1 = 2 bases and reveals 0 or 1 new square; action 2
                        // adds 1 base and reveals exactly 2.
                        Assert.InRange(seen.Count(square => square == 1) - revealed, 2 * action - 2, action);
                    }
                    // Distinct codes among the bases: 2 kinds after year 64, 4 after year 70.
                    Assert.Equal(year < 65 ? 2 : 4, enemy.Where(Base).Distinct().Count());
                }
                // Every USSR submarine (code 4) stands on a square listed in
                // submarinePlacementMatrix.
                Assert.All(Enumerable.Range(0, 64).Where(square => enemy[square] == 4), square => Assert.Contains(square, coast));
            }
        }

        [Fact]
        public void USSRDeclaresWarWhateverThePlayerDoesAndStrikesFirstAfterABuild()
        {
            using (GameDriver driver = new GameDriver())
            {
                // 100 in 100 this turn: the USSR's roll is war
                driver.StartGame(1);
                // turnsCompleted 27 makes this turn's odds 100 in 100, so the USSR's roll is war
                // whatever is chosen.
                driver.Set("turnsCompleted", 27);
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                enemy[FirstEmpty(enemy)] = 2;
                // Each choice is tried from phase 1: cursor 1 gives 16, 2 gives 17, and 0,
                // building, gives 15; the build is last, and it leaves ussrFirstStrike set.
                foreach (var (cursor, phase) in new[] { (1, 16), (2, 17), (0, 15) })
                {
                    driver.Set("gamePhase", 1);
                    driver.Set("cursorLocation", cursor);
                    driver.Tap(A);
                    Assert.Equal(phase, driver.Phase);
                }
                Assert.True(driver.Get<bool>("ussrFirstStrike"));
                // With pauseTimer at 0, phase 15 still holds after 140 frames; the next frame goes
                // straight to phase 30 with world opinion at 1.
                driver.Set("pauseTimer", 0);
                driver.Frames(140);
                Assert.Equal(15, driver.Phase);
                driver.Frames();
                Assert.Equal(30, driver.Phase);
                Assert.Equal(1, driver.Get<int>("worldOpinion"));
            }
        }

        [Fact]
        public void AccidentsBlowUpABaseAndMaybeANeighbourOnEachSideOnlyWithTheOptionOn()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartGame(6);
                int[] player = driver.Get<int[]>("playerMapObjects");
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                for (int square = 0; square < 64; square++)
                {
                    // Both maps are filled with bases, the codes cycling 2, 3, 4, 5 across the
                    // squares.
                    player[square] = 2 + square % 4;
                    enemy[square] = 2 + square % 4;
                }
                // With accidentOption 0, one frame takes phase 200 back to 1 and no square becomes
                // 6.
                driver.Set("accidentOption", 0);
                driver.Set("gamePhase", 200);
                driver.Frames();
                Assert.Equal(1, driver.Phase);
                Assert.DoesNotContain(6, player);

                // seeded: 64 bases a side, each 1 in 70; the player's blast spreads, the USSR's does not
                driver.Set("accidentOption", 1);
                driver.Set("gamePhase", 200);
                foreach (var (phase, map, seen) in new[] {
                    (201, player, driver.Get<int[]>("playerVisableMap")),
                    (203, enemy, driver.Get<int[]>("enemyVisableMap")) })
                {
                    // The player's accident shows at 201, the USSR's at 203; every blasted square
                    // is marked seen on its side's map.
                    driver.FramesUntil(() => driver.Phase == phase);
                    int[] nuked = Enumerable.Range(0, 64).Where(square => map[square] == 6).ToArray();
                    Assert.Equal(phase == 201 ? 2 : 1, nuked.Length);
                    Assert.All(nuked, square => Assert.Equal(1, seen[square]));
                    // The first and last blasted squares are neighbours, so the player's second
                    // blast stays beside the first.
                    Assert.True(GameDriver.Near(nuked[0], nuked[^1]));
                    // Each accident phase still holds after 215 more frames.
                    driver.Frames(215);
                    Assert.Equal(phase, driver.Phase);
                }
                driver.FramesUntil(() => driver.Phase == 1);
            }
        }

        [Fact]
        public void MissZonesHoldExactlyTheNeighboursOfEachSquare()
        {
            using (GameDriver driver = new GameDriver())
            {
                // Each square names one missZone array by number; its offsets added to the square
                // must give exactly its neighbours in ascending order. Square 0 needs offsets 1, 8
                // and 9, while square 9 needs -9, -8, -7, -1, 1, 7, 8 and 9. No game is started;
                // the arrays are read straight after construction.
                int[] zones = driver.Get<int[]>("areaMissZones");
                for (int square = 0; square < 64; square++)
                {
                    int[] offsets = driver.Get<int[]>("missZone" + zones[square]);
                    var hit = offsets.Select(offset => square + offset).OrderBy(target => target);
                    var neighbours = Enumerable.Range(0, 64).Where(target => target != square && GameDriver.Near(target, square));
                    Assert.Equal(neighbours, hit);
                }
            }
        }

        [Fact]
        public void HotWarSetUpCopiesTheUSSRMapCountsBasesAndChoosesWhoActsFirst()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartGame(1);
                int[] player = driver.Get<int[]>("playerMapObjects");
                int[] enemy = driver.Get<int[]>("enemyMapObjects");
                // One ABM base (5) and one submarine base (4) are put on the first two empty USSR
                // squares; enemyBasesLeft must count 2.
                enemy[FirstEmpty(enemy)] = 5;
                enemy[FirstEmpty(enemy)] = 4;
                // USA first leads to 21 with world opinion -1, USSR first to 30 with +1, neither
                // to 30 with 0.
                foreach (var (usa, ussr, playerBase, phase, opinion) in new[] {
                    (true, false, 2, 21, -1), (false, true, 3, 30, 1), (false, false, 0, 30, 0) })
                {
                    // Each row starts from an empty player map with one base at square 10, or none
                    // when playerBase is 0, so playerBasesLeft is 1 or 0.
                    Array.Clear(player);
                    player[10] = playerBase;
                    driver.Set("usaFirstStrike", usa);
                    driver.Set("ussrFirstStrike", ussr);
                    driver.Set("worldOpinion", 0);
                    driver.Set("gamePhase", 20);
                    driver.Frames();
                    Assert.Equal(phase, driver.Phase);
                    Assert.Equal(opinion, driver.Get<int>("worldOpinion"));
                    // Whatever the row, enemyActualMapObjects ends up with the same codes as
                    // enemyMapObjects.
                    Assert.Equal(enemy, driver.Get<int[]>("enemyActualMapObjects"));
                    Assert.Equal(2, driver.Get<int>("enemyBasesLeft"));
                    Assert.Equal(playerBase > 0 ? 1 : 0, driver.Get<int>("playerBasesLeft"));
                }
            }
        }
    }
}
