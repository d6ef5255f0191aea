/*
 * Runs a one-player nuclear strategy game against a computer side inside a single XNA Game class,
 * with all state kept in fields and moved by two integer state machines. showScreen picks the
 * logo, title, menu, options, help, purchase, pause, demo-end, game-over or play screen, and
 * gamePhase steps play through setup, yearly cold-war turns, accidents and a hot war of missiles,
 * bombers, submarines and interceptors. Update turns pad input into a one-shot playerAction code
 * that the matching blocks consume, and it often moves through several phases in one frame because
 * the blocks run in order. Draw renders from the same fields every frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace NukeWar84
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
		//---------------------------declarations---------------------------
		GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Texture2D logoScreen;
        Texture2D titleScreen;
        Texture2D border;
        Texture2D gameStartScreen1;
        Texture2D gameStartScreen2;
        Texture2D gameStartScreen3;
        Texture2D gameStartScreen4;
        Texture2D gameStartDemoScreen1;
        Texture2D gameStartDemoScreen2;
        Texture2D gameStartDemoScreen3;
        Texture2D gameStartDemoScreen4;
        Texture2D gameOptionsScreen1;
        Texture2D gameOptionsScreen2;
        Texture2D gameOptionsScreen3;
        Texture2D gameOptionsScreen4;
        Texture2D purchaseFailScreen;
        Texture2D demoEndScreen1;
        Texture2D demoEndScreen2;
        Texture2D HTPscreen1;
        Texture2D HTPscreen1b;
        Texture2D HTPscreen2;
        Texture2D HTPscreen3;
        Texture2D HTPscreen4;
        Texture2D HTPscreen5;
        Texture2D HTPscreen6;
        Texture2D HTPscreen7;
        Texture2D HTPscreen8;
        Texture2D HTPscreen9;
        Texture2D HTPscreen10;
        Texture2D HTPcursor1;
        Texture2D HTPcursor2;
        Texture2D HTPcursor3;
        Texture2D creditsScreen;
        Texture2D pauseScreen;
        Texture2D checkMarkIcon;
        Texture2D gameOverScreen;

        Texture2D GameBoard1;
        Texture2D GameBoardSpying1;
        Texture2D GameBoardSelectBase;
        Texture2D GameBoardUSSRaction1;
        Texture2D GameBoardAccident;
        Texture2D GameBoardUSSRdeclaresWar1;
        Texture2D GameBoardUSSRdeclaresWar2;
        Texture2D GameBoardUSSRdeclaresWar3;
        Texture2D GameBoardUSAdeclaresWar1;
        Texture2D GameBoardUSAdeclaresWar2;
        Texture2D GameBoardUSAdeclaresWar3;

        Texture2D GameBoardHotWarBasic;
        Texture2D GameBoardHotWarChooseBase;
        Texture2D GameBoardHotWarChooseTargets;
        Texture2D GameBoardHotWarUSAMissilesLanding;
        Texture2D GameBoardHotWarUSAChooseFighters;
        Texture2D GameBoardHotWarUSALaunchSubs;
        Texture2D GameBoardHotWarUSAsetABMs;
        Texture2D GameBoardHotWarUSSRaction;
        Texture2D GameBoardHotWarUSSRmisslesLanding;
        Texture2D GameBoardHotWarUSABombersAttacking;
        Texture2D GameBoardHotWarUSASubsAttacking1;
        Texture2D GameBoardHotWarUSASubsAttacking2;
        Texture2D GameBoardHotWarUSSRBombersAttacking;
        Texture2D GameBoardHotWarUSSRSubsAttacking;
        Texture2D GameBoardHotWarPopulationRemaining;
        Texture2D GameBoardHotWarUSSRpeaceNo;
        Texture2D GameBoardHotWarUSSRpeaceYes;
        Texture2D GameBoardHotWarUSApeaceNo;
        Texture2D GameBoardHotWarUSApeaceYes;
        Texture2D GameBoardHotWarPeaceAccept;
        Texture2D GameBoardHotWarPeaceDeny;
        Texture2D GameBoardHotWarEnding1;
        Texture2D GameBoardHotWarEnding2;
        Texture2D GameBoardHotWarEnding3;

        /// <summary>
        /// Piece sprite sheets are split into 50-pixel frames indexed by map object code, so the
        /// frame starts at x = code * 50: 0 empty, 1 city, 2 missile base, 3 air base, 4 submarine
        /// base, 5 ABM base, 6 destroyed. The two sheets are alternative art, and graphicVersion
        /// chooses which one is drawn.
        /// </summary>
        Texture2D GamePieceSpriteSheet1;
        Texture2D GamePieceSpriteSheet2;
        Texture2D GamePieceUnknownSquare;

        /// <summary>
        /// Target-marker sheet. Draw takes frame (times targeted - 1) * 50, so a cell picked once
        /// shows frame 0 and a cell picked twice shows frame 1.
        /// </summary>
        Texture2D GamePieceTargets;
        /// <summary>
        /// Digit sheets hold one frame per digit, with digit d at x = d * width. Standard frames
        /// are 30 by 40 pixels and the smaller ones 15 by 30, so a number is drawn one decimal
        /// digit at a time.
        /// </summary>
        Texture2D standardDigits;
        Texture2D standardDigitsRed;
        Texture2D smallerDigits;
        Texture2D mapCursor;
        Texture2D decisionCursor;
        /// <summary>
        /// Overlay drawn at the origin while a submarine base is being placed, which happens in
        /// gamePhase 5 or 7 with base code 4.
        /// </summary>
        Texture2D noSubZone;
        Texture2D squareTab;

        /// <summary>
        /// World-opinion panels for the game-over screen. The USA panel shows when worldOpinion is
        /// positive, the USSR panel when it is negative, and the neutral panel when it is zero or
        /// the option is off.
        /// </summary>
        Texture2D worldOpinionUSA;
        Texture2D worldOpinionUSSR;
        Texture2D worldOpinionNone;
        Texture2D worldOpinionNA;

        /// <summary>
        /// Verdict images chosen from victoryLevel: 1 and above 1 for the USA, -1 and below -1 for
        /// the USSR, the neutral image at 0, and the mutual-destruction image when both populations
        /// are under 31.
        /// </summary>
        Texture2D victoryUSA1;
        Texture2D victoryUSA2;
        Texture2D victoryUSSR1;
        Texture2D victoryUSSR2;
        Texture2D victoryNone;
        Texture2D victroyMAD;

        SoundEffect nukeBlast;
        SoundEffect confirmTone;
        SoundEffect goToWarTone;

        Song nukeWarTheme;

        /// <summary>
        /// Arguments for every SoundEffect.Play call except the war tone, which plays with
        /// defaults: centred pan, unchanged pitch and 35 percent volume.
        /// </summary>
        float pan = 0.0f;
        float pitch = 0.0f;
        float volume = 0.35f;

        /// <summary>
        /// Full-screen textures are drawn from the top-left corner. The two year digits sit 31
        /// pixels apart on the same row.
        /// </summary>
        Vector2 BGposition = new Vector2(0, 0);
        Vector2 year10sPosition = new Vector2(607, 456);
        Vector2 year1sPosition = new Vector2(638, 456);

        /// <summary>
        /// Tens and ones positions for the five hot-war counters: missiles, bombers, subs, fighters
        /// and ABMs. Each pair is 17 pixels apart, matching the 15-pixel small digits, with one row
        /// per counter.
        /// </summary>
        Vector2 misslesActive10sPosition = new Vector2(399, 520);
        Vector2 misslesActive1sPosition = new Vector2(416, 520);
        Vector2 bombersActive10sPosition = new Vector2(399, 549);
        Vector2 bombersActive1sPosition = new Vector2(416, 549);
        Vector2 subsActive10sPosition = new Vector2(399, 577);
        Vector2 subsActive1sPosition = new Vector2(416, 577);
        Vector2 fightersActive10sPosition = new Vector2(399, 604);
        Vector2 fightersActive1sPosition = new Vector2(416, 604);
        Vector2 ABMsActive10sPosition = new Vector2(399, 629);
        Vector2 ABMsActive1sPosition = new Vector2(416, 629);

        /// <summary>
        /// Highlight spots for the three yearly choices when cursorField is 3. In gamePhase 1,
        /// cursorLocation 0 builds, 1 spies and 2 declares war.
        /// </summary>
        Vector2 cursorPositionPhase1a = new Vector2(114, 581);
        Vector2 cursorPositionPhase1b = new Vector2(522, 581);
        Vector2 cursorPositionPhase1c = new Vector2(893, 581);

        /// <summary>
        /// Highlight spots for the four base-type choices when cursorField is 4. cursorLocation 0
        /// to 3 becomes base code 2 to 5.
        /// </summary>
        Vector2 cursorPositionPhase4a = new Vector2(114, 581);
        Vector2 cursorPositionPhase4b = new Vector2(369, 581);
        Vector2 cursorPositionPhase4c = new Vector2(615, 581);
        Vector2 cursorPositionPhase4d = new Vector2(893, 581);
        /// <summary>
        /// Top-left corner of the hot-war message panel, drawn over the hot-war board background.
        /// </summary>
        Vector2 HotWarTextPosition = new Vector2(506, 517);

        /// <summary>
        /// Player board of 64 cells, indexed row * 8 + column. The codes are 0 empty, 1 city, 2
        /// missile base, 3 air base, 4 submarine base, 5 ABM base and 6 destroyed. An activated
        /// base is set back to 0.
        /// </summary>
        int[] playerMapObjects = new int[64];
        /// <summary>
        /// Holds 1 where the computer side has discovered a player cell. Cells are marked by enemy
        /// spying, accidents and missile hits, and the enemy's aimed targeting in gamePhase 51 and
        /// 92 reads these marks.
        /// </summary>
        int[] playerVisableMap = new int[64];
        /// <summary>
        /// Enemy board as the player knows it, using the same codes as playerMapObjects. During hot
        /// war it keeps showing bases the enemy has already used, because activation only clears
        /// the cell in enemyActualMapObjects.
        /// </summary>
        int[] enemyMapObjects = new int[64];
        /// <summary>
        /// Working copy of the enemy board, taken at gamePhase 20. Activating an enemy base zeroes
        /// its cell here only, so later random activation rolls stop finding that base. gamePhase
        /// 102 copies destroyed cells across in both directions.
        /// </summary>
        int[] enemyActualMapObjects = new int[64];
        /// <summary>
        /// Holds 1 where the player can see an enemy cell. Draw shows the piece for a visible cell
        /// and an unknown square for any other cell.
        /// </summary>
        int[] enemyVisableMap = new int[64];
        /// <summary>
        /// Per-cell count of player missiles aimed there in the current salvo. Draw reads it to
        /// pick the marker frame. It is cleared when hot war starts and after each player salvo.
        /// </summary>
        int[] areaTargetedMap = new int[64];
        /// <summary>
        /// War chance in percent, indexed by completed years: 28 entries for indexes 0 to 27. It is
        /// 0 for the first four years and then climbs to 100. For example, an entry of 20 lets a 1
        /// to 100 roll of 20 or less trigger the enemy's declaration in gamePhase 1.
        /// </summary>
        int[] declareWarPercentage = { 0, 0, 0, 0, 5, 10, 15, 20, 24, 27, 30, 33, 36, 39, 42, 45, 48, 51, 54, 57, 60, 70, 75, 80, 85, 90, 95, 100 };
        /// <summary>
        /// The 28 border cells of the 8 by 8 board: rows 0 and 7 plus the first and last column of
        /// rows 1 to 6. Enemy submarine bases are placed only from this list, and the player's
        /// placement check in gamePhase 5 and 7 accepts the same cells.
        /// </summary>
        int[] submarinePlacementMatrix = {0, 1, 2, 3, 4, 5, 6, 7, 8,  15, 16, 23,  24, 31,  32, 39, 40,  47, 48,  55,56, 57,58, 59,60, 61,62, 63};
        /// <summary>
        /// Edge class of each cell, used to scatter a missed or accidental blast: 1 interior, 2 top
        /// row, 3 bottom row, 4 left column, 5 right column, 6 to 9 the top-left, top-right,
        /// bottom-left and bottom-right corners. The class picks the missZone table whose offsets
        /// keep the new cell on the board.
        /// </summary>
        int[] areaMissZones = { 
              6, 2, 2, 2, 2, 2, 2, 7, // 0
              4, 1, 1, 1, 1, 1, 1, 5, // 8
              4, 1, 1, 1, 1, 1, 1, 5, // 16
              4, 1, 1, 1, 1, 1, 1, 5, // 24
              4, 1, 1, 1, 1, 1, 1, 5, // 32
              4, 1, 1, 1, 1, 1, 1, 5, // 40
              4, 1, 1, 1, 1, 1, 1, 5, // 48
              8, 3, 3, 3, 3, 3, 3, 9}; //56
        /// <summary>
        /// Neighbour offsets: -8 up, +8 down, -1 left, +1 right, -9 and -7 up-left and up-right, +7
        /// and +9 down-left and down-right. missZone1 has all eight for interior cells; the others
        /// leave out directions that would leave the board or wrap a row. For example, missZone6
        /// for cell 0 allows only right, down and down-right.
        /// </summary>
        int[] missZone1 = { -8, -7, 1, 9, 8, 7, -1, -9 };
        int[] missZone2 = { -1, 7, 8, 9, 1 };
        int[] missZone3 = { -1, -9, -8, -7, 1 };
        int[] missZone4 = { -8, -7, 1, 8, 9 };
        int[] missZone5 = { -8, -9, -1, 7, 8 };
        int[] missZone6 = { 1, 8, 9 };
        int[] missZone7 = { -1, 7, 8 };
        int[] missZone8 = { -8, -7, 1 };
        int[] missZone9 = { -8, -9, -1 };

        //---final button options---
        bool purchaseFail = false;
        
        //---declare war variables---
        int enemyAction = 0; /* nothing */

        //---game setup variables---
        bool gameSetup = true;
        /// <summary>
        /// Cities placed so far during setup; each side gets eight.
        /// </summary>
        int playerCityCount = 0;
        int enemyCityCount = 0;
        /// <summary>
        /// Two-digit game year. Setup rolls it between 56 and 64, and each cold-war turn adds one.
        /// Year 65 unlocks submarine bases and year 70 ABM bases, for the player's choices and the
        /// enemy's rolls alike.
        /// </summary>
        int currentYear = 56;

        //---cursor variables---
        int cursorField = 3;
        /// <summary>
        /// Cursor index whose meaning depends on cursorField. Field 1 uses cells 0 to 63 of the
        /// player grid, field 2 cells of the enemy grid, field 3 the three yearly choices and field
        /// 4 the four base types; field 0 hides the cursor. The menus reuse it for the help-page
        /// buttons.
        /// </summary>
        int cursorLocation = 0;
        /// <summary>
        /// Counts 0 to 60 and wraps, so cursors blink with a 61-frame period and show while it is
        /// below 31. Moving a cursor resets it to 0 so the cursor appears at once in its new place.
        /// </summary>
        int cursorFlashTimer = 0;

        //---timer variables---
        int pauseTimer = 0;
        /// <summary>
        /// Frames since the enemy last found an aimed target. Once it passes 20, the enemy also
        /// accepts any cell that is not destroyed.
        /// </summary>
        int impatienceTimer = 0;

        //---Option Screen settings---
        int graphicVersion = 1;
        /// <summary>
        /// Screen state: 0 logo, 1 title, 10 to 13 main menu items, 20 to 23 options, 40 to 50 help
        /// pages, 60 purchase failed, 65 credits, 70 pause, 80 to 82 demo end, 90 game over, 99
        /// reset, 100 play.
        /// </summary>
        int showScreen = 0;
        /// <summary>
        /// Option flags toggled between 1 (on) and 0 (off) on screens 20 to 22: random base
        /// accidents, ABMs firing at bombers, and world opinion counting toward the verdict.
        /// </summary>
        int accidentOption = 1;
        int abmBomberOption = 1;
        int worldOpinionOption = 1;

        //---Game Phase Related Variables---
        int gamePhase = 0;
        /// <summary>
        /// Enemy cells newly revealed in the current spying turn; two of them end the spying step.
        /// </summary>
        int citiesSpied = 0;
        /// <summary>
        /// Player cells newly revealed by the enemy's spying turn; two of them end that turn.
        /// </summary>
        int enemySpyTurns = 0;
        /// <summary>
        /// Bases built this turn. The player's two-base build and the enemy's turn share it, and
        /// gamePhase 10 resets it between them so the player's count does not end the enemy's turn
        /// early.
        /// </summary>
        int basesBuilt = 0;
        /// <summary>
        /// Base code (2 to 5) currently being placed. For the player it is the cursor choice plus
        /// 2; for the enemy it is a roll that depends on the year.
        /// </summary>
        int baseTypeChosen = 0;
        /// <summary>
        /// True when the cursor cell is a border cell, the only kind of cell where a submarine base
        /// (code 4) may be built.
        /// </summary>
        bool buildSubOK = false;
        /// <summary>
        /// Completed cold-war years, used as the index into declareWarPercentage.
        /// </summary>
        int turnsCompleted = 0;
        /// <summary>
        /// First-strike flags. ussrFirstStrike sends the first hot-war turn straight to the enemy's
        /// move, and usaFirstStrike stops the enemy from activating a base that turn. gamePhase 20
        /// turns them into a starting worldOpinion of +1 or -1, and gamePhase 100 clears both.
        /// </summary>
        bool ussrFirstStrike = false;
        bool usaFirstStrike = false;
        /// <summary>
        /// Player missiles in the current salvo, from a silo or from arriving submarines.
        /// Interceptions reduce it and the hot-war counter shows it. gamePhase 90 also uses it to
        /// show the size of an enemy submarine salvo.
        /// </summary>
        int missilesAirborne = 0;
        int enemyMissilesAirbourne = 0;
        /// <summary>
        /// Display totals for the hot-war counters. Bombers come from queue slots 0 to 3 and subs
        /// from slots 0 to 4; fighters and ABMs are pools that persist until lost or spent.
        /// </summary>
        int bombersAirborne = 0;
        int subsAtSea = 0;
        int fightersActive = 0;
        int ABMsActive = 0;
        /// <summary>
        /// Missiles from the activated silo (2 to 5). It sets how many targets the player picks and
        /// how many target slots the landing step reads.
        /// </summary>
        int missilesInSilo = 0;
        /// <summary>
        /// Enemy fighters and ABMs standing by. They carry over between hot-war turns and only go
        /// down through dogfights and interceptions.
        /// </summary>
        int enemyFightersActive = 0;
        int enemyABMsActive = 0;
        int enemyBasesWaiting = 0;
        /// <summary>
        /// ABMs committed to one interception: the smaller of the ABMs ready and the missiles or
        /// bombers incoming.
        /// </summary>
        int allocatedABMs = 0;
        int missilesIntercepted = 0;
        /// <summary>
        /// Planes from an activated air base (4 to 7). The player splits them into fighters and
        /// bombers.
        /// </summary>
        int airplanesAtBase = 0;
        int chooseFightersNum = 0;
        /// <summary>
        /// Size of the last submarine launch and ABM activation, kept only for the red readouts in
        /// gamePhase 24 and 25.
        /// </summary>
        int subsLaunched = 0;
        int ABMsOnline = 0;
        int[] playerMissileTargets = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }; //states battery missiles available for launch and used for opponent to see where missiles came from
        /// <summary>
        /// Bomber arrival queue. Slot n holds bombers that strike after n more turn ends. New
        /// flights go into slots 1 to 3, gamePhase 100 shifts slots 1 to 3 down, and slot 0 attacks
        /// in gamePhase 60.
        /// </summary>
        int[] playerBombersFlying = { 0, 0, 0, 0, 0 };
        /// <summary>
        /// Submarine queue on the same idea. New subs enter slots 2 to 4, gamePhase 100 shifts
        /// slots 1 to 4 down, and each sub in slot 0 fires one missile in gamePhase 80.
        /// </summary>
        int[] playerSubsTravel = { 0, 0, 0, 0, 0, 0 };
        int[] enemyMissileTargets = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }; //states battery missiles available for launch and used for player to see where missiles came from
        /// <summary>
        /// Enemy bomber and submarine queues, following the same slot rules. Their slot 0 is
        /// resolved in gamePhase 70 and 90.
        /// </summary>
        int[] enemyBombersFlying = { 0, 0, 0, 0, 0 };
        int[] enemySubsTravel = { 0, 0, 0, 0, 0, 0 };
        /// <summary>
        /// Enemy missiles in the current salvo, from a silo (2 to 5) or from its subs in slot 0. It
        /// is also the number of targets the enemy must pick before they land.
        /// </summary>
        int enemyMissilesLaunched = 0;
        /// <summary>
        /// True once the enemy sees a player cell. It switches enemy targeting to aimed rolls on
        /// visible intact cells, and only the reset on screen 99 sets it false again.
        /// </summary>
        bool USSRseesUSA = false;
        /// <summary>
        /// Losses in the current dogfight, shown in the red readouts and cleared when the dogfight
        /// display ends.
        /// </summary>
        int bombersDestroyed = 0;
        int fightersDestroyed = 0;
        /// <summary>
        /// Arriving bombers beyond the number of defending fighters. They skip the dogfight and
        /// join the raid afterwards.
        /// </summary>
        int bombersFree = 0;
        /// <summary>
        /// Population score, recounted in gamePhase 100: 1 for every undestroyed cell (empty ones
        /// included) plus 9 more for each city. A full board gives 64 + 8 * 9 = 136, which fits the
        /// three-digit readouts.
        /// </summary>
        int playerPopulation = 1;
        int enemyPopulation = 1;
        /// <summary>
        /// Positive values favour the USA and negative ones the USSR. It is set by who struck first
        /// and moved at game over when a side's population falls under 31.
        /// </summary>
        int worldOpinion = 0;
        int playerCitiesLeft = 0;
        int enemyCitiesLeft = 0;
        /// <summary>
        /// Bases left per side. gamePhase 20 and 102 recount them before they are read, so the
        /// starting 99 is never used.
        /// </summary>
        int playerBasesLeft = 99;
        int enemyBasesLeft = 99;
        /// <summary>
        /// Hot-war turns completed. It allows peace rolls from the fifth turn and ends a trial game
        /// after the third.
        /// </summary>
        int HWturnsPassed = 0;
        /// <summary>
        /// Whether each side can still fight: a base on its board, or for the player with no bases
        /// left, bombers or subs still queued. gamePhase 102 uses them to continue or end the war.
        /// </summary>
        bool playerWeaponsLeft = true;
        bool enemyWeaponsLeft = true;
        int victoryLevel = 0; //0=both minor or draw, 1=win USA basic, 2=crushing USSR destruction, -1=win USSR basic, -2=crushing USA destruction

        //---input variables---
        bool pressedStart = false;
        /// <summary>
        /// Edge flags: a direction or button fires its playerAction only while its flag is false.
        /// The flag then stays set until release or, for directions, until the hold timer runs out.
        /// </summary>
        bool pressedUp = false;
        bool pressedDown = false;
        bool pressedLeft = false;
        bool pressedRight = false;
        bool pressedA = false;
        bool pressedB = false;
        bool pressedRB = false;
        /// <summary>
        /// Frames a direction has been held. Past 20 it clears the matching flag, so a held
        /// direction repeats every 21 frames.
        /// </summary>
        int pressedUpTimer = 0;
        int pressedDownTimer = 0;
        int pressedLeftTimer = 0;
        int pressedRightTimer = 0;
        /// <summary>
        /// One-shot command: 0 none, 1 up, 2 right, 3 down, 4 left, 5 A, 6 B. A newer press in the
        /// same frame overwrites an older one, and each block that acts on it sets it back to 0 so
        /// later blocks in the frame do not act again.
        /// </summary>
        int playerAction = 0;
        /// <summary>
        /// Gamepad that controls everything after the title screen, set to whichever pad pressed
        /// Start there.
        /// </summary>
        PlayerIndex aktiv = PlayerIndex.One;

        /// <summary>
        /// Shared random source for every roll in the game.
        /// </summary>
        Random generator = new Random();
        /// <summary>
        /// Scratch values reused across phases. While aiming, dice1 counts the player's chosen
        /// targets and dice2 the enemy's, so unrelated rolls must not run in those phases.
        /// </summary>
        int dice1 = 0;
        int dice2 = 0;
        int dice3 = 0;

        //---------------------------declarations above---------------------------



        public Game1()
        {
            // The gamer services component is what the Guide and Gamer calls in Update need for
            // trial mode, the marketplace and signed-in players.
            graphics = new GraphicsDeviceManager(this);
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // A 1280 by 720 back buffer, the size that the fixed pixel positions in Draw are laid
            // out for.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // The size is applied before base.Initialize, which is where the framework calls
            // LoadContent.
            graphics.ApplyChanges();

            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Loads every texture, sound and the theme song once, up front, so Update and Draw
            // only use loaded assets.
            logoScreen = Content.Load<Texture2D>("DorsaLiaLogo");
            titleScreen = Content.Load<Texture2D>("title screen");
            border = Content.Load<Texture2D>("Background Nukewar border");
            
            gameStartScreen1 = Content.Load<Texture2D>("game start screen");
            gameStartScreen2 = Content.Load<Texture2D>("game start screen 2");
            gameStartScreen3 = Content.Load<Texture2D>("game start screen 3");
            gameStartScreen4 = Content.Load<Texture2D>("game start screen 4");

            gameStartDemoScreen1 = Content.Load<Texture2D>("game startdemo screen");
            gameStartDemoScreen2 = Content.Load<Texture2D>("game startdemo screen 2");
            gameStartDemoScreen3 = Content.Load<Texture2D>("game startdemo screen 3");
            gameStartDemoScreen4 = Content.Load<Texture2D>("game startdemo screen 4");

            demoEndScreen1 = Content.Load<Texture2D>("Nukewar demoend 1");
            demoEndScreen2 = Content.Load<Texture2D>("Nukewar demoend 2");

            purchaseFailScreen = Content.Load<Texture2D>("purchase fail screen");

            HTPscreen1 = Content.Load<Texture2D>("Nukewar HTP page1");
            HTPscreen1b = Content.Load<Texture2D>("Nukewar HTP page1b");
            HTPscreen2 = Content.Load<Texture2D>("Nukewar HTP page2");
            HTPscreen3 = Content.Load<Texture2D>("Nukewar HTP page3");
            HTPscreen4 = Content.Load<Texture2D>("Nukewar HTP page4");
            HTPscreen5 = Content.Load<Texture2D>("Nukewar HTP page5");
            HTPscreen6 = Content.Load<Texture2D>("Nukewar HTP page6");
            HTPscreen7 = Content.Load<Texture2D>("Nukewar HTP page7");
            HTPscreen8 = Content.Load<Texture2D>("Nukewar HTP page8");
            HTPscreen9 = Content.Load<Texture2D>("Nukewar HTP page9");
            HTPscreen10 = Content.Load<Texture2D>("Nukewar HTP page10");
            creditsScreen = Content.Load<Texture2D>("Nukewar HTP page11");

            HTPcursor1 = Content.Load<Texture2D>("HTP cursor1");
            HTPcursor2 = Content.Load<Texture2D>("HTP cursor2");
            HTPcursor3 = Content.Load<Texture2D>("HTP cursor3");

            pauseScreen = Content.Load<Texture2D>("Nukewar Pause");

            gameOptionsScreen1 = Content.Load<Texture2D>("parameter screen");
            gameOptionsScreen2 = Content.Load<Texture2D>("parameter screen 2");
            gameOptionsScreen3 = Content.Load<Texture2D>("parameter screen 3");
            gameOptionsScreen4 = Content.Load<Texture2D>("parameter screen 4");
            checkMarkIcon = Content.Load<Texture2D>("check mark");

            gameOverScreen = Content.Load<Texture2D>("Background Nukewar gameover");
            
            // Cold-war backgrounds. Draw picks one by gamePhase: normal board, spying, base
            // choice, enemy turn, war declarations and accident.
            GameBoard1 = Content.Load<Texture2D>("Background Nukewar v2a");
            GameBoardSelectBase = Content.Load<Texture2D>("Background Nukewar v2b");
            GameBoardSpying1 = Content.Load<Texture2D>("Background Nukewar v2c");
            GameBoardUSSRaction1 = Content.Load<Texture2D>("Background Nukewar v4");
            GameBoardUSSRdeclaresWar1 = Content.Load<Texture2D>("Background Nukewar v3");
            GameBoardUSSRdeclaresWar2 = Content.Load<Texture2D>("Background Nukewar v3a");
            GameBoardUSSRdeclaresWar3 = Content.Load<Texture2D>("Background Nukewar v3b");
            GameBoardUSAdeclaresWar1 = Content.Load<Texture2D>("Background Nukewar v2d");
            GameBoardUSAdeclaresWar2 = Content.Load<Texture2D>("Background Nukewar v2e");
            GameBoardUSAdeclaresWar3 = Content.Load<Texture2D>("Background Nukewar v2f");
            GameBoardAccident = Content.Load<Texture2D>("Background Nukewar v7");

            // Hot-war background plus the text panels that Draw lays over it at
            // HotWarTextPosition, chosen by gamePhase range.
            GameBoardHotWarBasic = Content.Load<Texture2D>("Background Nukewar HW basic 2");
            GameBoardHotWarChooseBase = Content.Load<Texture2D>("HW chooseBaseText");
            GameBoardHotWarChooseTargets = Content.Load<Texture2D>("HW chooseTargetText");
            GameBoardHotWarUSAMissilesLanding = Content.Load<Texture2D>("HW USAmissilesLandingText");
            GameBoardHotWarUSAChooseFighters = Content.Load<Texture2D>("HW selectFightersText");
            GameBoardHotWarUSALaunchSubs = Content.Load<Texture2D>("HW USAlaunchSubsText");
            GameBoardHotWarUSAsetABMs = Content.Load<Texture2D>("HW USAsetABMsText");
            GameBoardHotWarUSSRaction = Content.Load<Texture2D>("HW USSRactivatesBaseText");
            GameBoardHotWarUSSRmisslesLanding = Content.Load<Texture2D>("HW USSRmissilesLandingText");
            GameBoardHotWarUSABombersAttacking = Content.Load<Texture2D>("HW USAbombersAttackingText");
            GameBoardHotWarUSASubsAttacking1 = Content.Load<Texture2D>("HW USAsubsAttackingText");
            GameBoardHotWarUSASubsAttacking2 = Content.Load<Texture2D>("HW USAsubsAttacking2Text");
            GameBoardHotWarUSSRBombersAttacking = Content.Load<Texture2D>("HW USSRbombersAttackingText");
            GameBoardHotWarUSSRSubsAttacking = Content.Load<Texture2D>("HW USSRsubmarinesAttackText");
            GameBoardHotWarPopulationRemaining = Content.Load<Texture2D>("HW RemainingPopulationText");
            GameBoardHotWarUSSRpeaceNo = Content.Load<Texture2D>("HW USSR peace no");
            GameBoardHotWarUSSRpeaceYes = Content.Load<Texture2D>("HW USSR peace yes");
            GameBoardHotWarUSApeaceNo = Content.Load<Texture2D>("HW USA peace no");
            GameBoardHotWarUSApeaceYes = Content.Load<Texture2D>("HW USA peace yes");
            GameBoardHotWarPeaceAccept = Content.Load<Texture2D>("HW peace accepted");
            GameBoardHotWarPeaceDeny = Content.Load<Texture2D>("HW peace rejected");
            GameBoardHotWarEnding1 = Content.Load<Texture2D>("HW ENDv1");
            GameBoardHotWarEnding2 = Content.Load<Texture2D>("HW ENDv2");
            GameBoardHotWarEnding3 = Content.Load<Texture2D>("HW ENDv3");
            
            // Two interchangeable piece sheets, selected by graphicVersion, plus the square used
            // for hidden enemy cells.
            GamePieceSpriteSheet1 = Content.Load<Texture2D>("gridsquare_green");
            GamePieceSpriteSheet2 = Content.Load<Texture2D>("gridsquare_alternate");
            GamePieceUnknownSquare = Content.Load<Texture2D>("gridsquare_unknown");

            GamePieceTargets = Content.Load<Texture2D>("targetingsqaurev2");
            noSubZone = Content.Load<Texture2D>("nosubzone");
            standardDigits = Content.Load<Texture2D>("standard digits");
            standardDigitsRed = Content.Load<Texture2D>("standard digits red");
            smallerDigits = Content.Load<Texture2D>("smaller digits");
            mapCursor = Content.Load<Texture2D>("cursorsquare2v2");
            decisionCursor = Content.Load<Texture2D>("gridsquare2");
            squareTab = Content.Load<Texture2D>("square tab");

            worldOpinionUSA = Content.Load<Texture2D>("worldopinion usa");
            worldOpinionUSSR = Content.Load<Texture2D>("worldopinion ussr");
            worldOpinionNone = Content.Load<Texture2D>("worldopinion noside");
            worldOpinionNA = Content.Load<Texture2D>("worldopinion na");

            victoryUSA1 = Content.Load<Texture2D>("victory usa1");
            victoryUSA2 = Content.Load<Texture2D>("victory usa2");
            victoryUSSR1 = Content.Load<Texture2D>("victory ussr1");
            victoryUSSR2 = Content.Load<Texture2D>("victory ussr2");
            victoryNone = Content.Load<Texture2D>("victory none");
            victroyMAD = Content.Load<Texture2D>("victory mad");

            // Blast and confirm sounds play with the shared volume settings; the war tone plays
            // with defaults.
            nukeBlast = Content.Load<SoundEffect>("Nuke Blast");
            confirmTone = Content.Load<SoundEffect>("Confirm Tone");
            goToWarTone = Content.Load<SoundEffect>("Go To War");

            // Theme music, started on the title screen and restarted when play ends or is
            // abandoned.
            nukeWarTheme = Content.Load<Song>("NukeWar84theme");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            //---Stick and D-pad presses handled---
            if (pressedUp == false && (GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5f ||
                GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed))
            {
                // First frame of an up push records the action and starts the hold timer. The next
                // block then counts the hold, so holding up fires action 1 again every 21 frames.
                pressedUp = true;
                playerAction = 1;
                pressedUpTimer = 0;
            }
            // While up is still held, count frames. After 20 the flag drops and the following
            // frame counts as a fresh press.
            if (pressedUp && (GamePad.GetState(aktiv).ThumbSticks.Left.Y > 0.5f ||
                GamePad.GetState(aktiv).DPad.Up == ButtonState.Pressed))
            {
                pressedUpTimer++;
                if (pressedUpTimer > 20)
                    pressedUp = false;
            }
            // Up counts as released only when both the stick is back within the 0.5 threshold and
            // the D-pad is up. Release re-arms the press and stops the repeat at once.
            if (GamePad.GetState(aktiv).ThumbSticks.Left.Y <= 0.5f &&
                GamePad.GetState(aktiv).DPad.Up == ButtonState.Released)
            {
                pressedUp = false;
                pressedUpTimer = 0;
            }
            // Right, down and left repeat the same three-step pattern with codes 2, 3 and 4. Down
            // and left test the negative axis beyond -0.5.
            if (pressedRight == false && (GamePad.GetState(aktiv).ThumbSticks.Left.X > 0.5f ||
                GamePad.GetState(aktiv).DPad.Right == ButtonState.Pressed))
            {
                pressedRight = true;
                playerAction = 2;
                pressedRightTimer = 0;
            }
            if (pressedRight && (GamePad.GetState(aktiv).ThumbSticks.Left.X > 0.5f ||
                GamePad.GetState(aktiv).DPad.Right == ButtonState.Pressed))
            {
                pressedRightTimer++;
                if (pressedRightTimer > 20)
                    pressedRight = false;
            }
            if (GamePad.GetState(aktiv).ThumbSticks.Left.X <= 0.5f &&
                GamePad.GetState(aktiv).DPad.Right == ButtonState.Released)
            {
                pressedRight = false;
                pressedRightTimer = 0;
            }
            if (pressedDown == false && (GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5f ||
                GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed))
            {
                pressedDown = true;
                playerAction = 3;
                pressedDownTimer = 0;
            }
            if (pressedDown && (GamePad.GetState(aktiv).ThumbSticks.Left.Y < -0.5f ||
                GamePad.GetState(aktiv).DPad.Down == ButtonState.Pressed))
            {
                pressedDownTimer++;
                if (pressedDownTimer > 20)
                    pressedDown = false;
            }
            if (GamePad.GetState(aktiv).ThumbSticks.Left.Y >= -0.5f &&
                GamePad.GetState(aktiv).DPad.Down == ButtonState.Released)
            {
                pressedDown = false;
                pressedDownTimer = 0;
            }
            if (pressedLeft == false && (GamePad.GetState(aktiv).ThumbSticks.Left.X < -0.5f ||
                GamePad.GetState(aktiv).DPad.Left == ButtonState.Pressed))
            {
                pressedLeft = true;
                playerAction = 4;
                pressedLeftTimer = 0;
            }
            if (pressedLeft && (GamePad.GetState(aktiv).ThumbSticks.Left.X < -0.5f ||
                GamePad.GetState(aktiv).DPad.Left == ButtonState.Pressed))
            {
                pressedLeftTimer++;
                if (pressedLeftTimer > 20)
                    pressedLeft = false;
            }
            if (GamePad.GetState(aktiv).ThumbSticks.Left.X >= -0.5f &&
                GamePad.GetState(aktiv).DPad.Left == ButtonState.Released)
            {
                pressedLeft = false;
                pressedLeftTimer = 0;
            }
            //---Buttons handled---
            if (pressedA == false && GamePad.GetState(aktiv).Buttons.A == ButtonState.Pressed)
            {
                // A and B fire once per press and do not repeat; only releasing the button re-arms
                // it.
                pressedA = true;
                playerAction = 5;
            }
            if (GamePad.GetState(aktiv).Buttons.A == ButtonState.Released)
            {
                pressedA = false;
            }
            if (GamePad.GetState(aktiv).Buttons.B == ButtonState.Released)
            {
                pressedB = false;
            }
            if (pressedB == false && GamePad.GetState(aktiv).Buttons.B == ButtonState.Pressed)
            {
                pressedB = true;
                playerAction = 6;
            }
            if (pressedRB == false && GamePad.GetState(aktiv).Buttons.RightShoulder == ButtonState.Pressed)
            {
                // Right shoulder switches between the two piece sheets on any screen, once per
                // press.
                pressedRB = true;
                graphicVersion++;
                if (graphicVersion > 1)
                    graphicVersion = 0;
            }
            if (GamePad.GetState(aktiv).Buttons.RightShoulder == ButtonState.Released)
            {
                pressedRB = false;
            }
            //---Start button handled---
            if (GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
            {
                // Only Start's release is handled here. Each screen that reacts to Start sets
                // pressedStart itself, so one held press cannot act twice.
                pressedStart = false;
            }

            // Screen blocks run in this order every frame. A block that changes showScreen lets
            // any later block act on the new screen in the same frame, which is why most blocks
            // consume playerAction. The logo stays for 211 frames. pauseTimer is shared with the
            // play phases and is reset here for them.
            if (showScreen == 0)
            {
                pauseTimer++;
                if (pauseTimer > 210)
                {
                    pauseTimer = 0;
                    showScreen = 1;
                    // The theme starts with the title. Screen 99 stops it for play; game over,
                    // pausing out to the menu, and the war endings restart it.
                    MediaPlayer.Play(nukeWarTheme);
                }
            }

            if (showScreen == 1)
            {
                // Any of the four pads may start. The first matching check sets pressedStart and
                // blocks the others, so if several pads press at once the highest-numbered one
                // becomes aktiv.
                if (pressedStart == false && GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.Four;
                    showScreen = 10;
                }
                if (pressedStart == false && GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.Three;
                    showScreen = 10;
                }
                if (pressedStart == false && GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.Two;
                    showScreen = 10;
                }
                if (pressedStart == false && GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
                {
                    pressedStart = true;
                    aktiv = PlayerIndex.One;
                    showScreen = 10;
                }
                // Start is re-armed only once no pad is holding it.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Released &&
                    GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Released &&
                    GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Released &&
                    GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
                // Directions and buttons pressed on the title are discarded so they cannot carry
                // into the menu.
                if (playerAction > 0)
                    playerAction = 0;
            }
            // The main menu uses one screen per highlighted item: 10 start, 11 help, 12 credits,
            // 13 exit or buy. Down steps 10, 11, 12, 13 and back to 10, up goes the other way, and
            // B returns to the title.
            if(showScreen == 10)
            {
                // Sideways input has no meaning here but is cleared so it cannot reach a later
                // block.
                if (playerAction == 2 || playerAction == 4)
                {
                    playerAction = 0;
                }
                if (playerAction == 1)
                {
                    playerAction = 0;
                    showScreen = 13;
                }
                if (playerAction == 3)
                {
                    playerAction = 0;
                    showScreen = 11;
                }
                if (playerAction == 5)
                {
                    // Entering options arms a fresh setup with the yearly-choice cursor. The
                    // boards themselves are cleared later, on screen 99.
                    playerAction = 0;
                    showScreen = 20;
                    gameSetup = true;
                    cursorLocation = 0;
                    cursorField = 3;
                }
                if (playerAction == 6)
                {
                    playerAction = 0;
                    showScreen = 1;
                }
            }
            if (showScreen == 11)
            {
                if (playerAction == 2 || playerAction == 4)
                {
                    playerAction = 0;
                }
                if (playerAction == 1)
                {
                    playerAction = 0;
                    showScreen = 10;
                }
                if (playerAction == 3)
                {
                    playerAction = 0;
                    showScreen = 12;
                }
                if (playerAction == 5)
                {
                    playerAction = 0;
                    // Help opens on page 40 with the next-page button (cursor 2) highlighted.
                    showScreen = 40;
                    cursorLocation = 2;
                }
                if (playerAction == 6)
                {
                    playerAction = 0;
                    showScreen = 1;
                }
            }
            if (showScreen == 12)
            {
                if (playerAction == 2 || playerAction == 4)
                {
                    playerAction = 0;
                }
                if (playerAction == 1)
                {
                    playerAction = 0;
                    showScreen = 11;
                }
                if (playerAction == 3)
                {
                    playerAction = 0;
                    showScreen = 13;
                }
                if (playerAction == 5)
                {
                    playerAction = 0;
                    showScreen = 65;
                }
                if (playerAction == 6)
                {
                    playerAction = 0;
                    showScreen = 1;
                }
            }
            if (showScreen == 13)
            {
                if (playerAction == 2 || playerAction == 4)
                {
                    playerAction = 0;
                }
                if (playerAction == 1)
                {
                    playerAction = 0;
                    showScreen = 12;
                }
                if (playerAction == 3)
                {
                    playerAction = 0;
                    showScreen = 10;
                }
                if (playerAction == 6)
                {
                    playerAction = 0;
                    showScreen = 1;
                }
                // A full version exits here; in trial mode the same button offers the purchase
                // instead.
                if (playerAction == 5 && !Guide.IsTrialMode)
                {
                    this.Exit();
                }
                if (playerAction == 5 && Guide.IsTrialMode)
                {
                    playerAction = 0;
                    // A purchase needs a signed-in gamer on the active pad who is signed in online
                    // and allowed to buy content. Otherwise screen 60 reports failure. Any
                    // exception from the marketplace call is swallowed and the menu is shown
                    // again.
                    SignedInGamer gamer = Gamer.SignedInGamers[aktiv];
                    purchaseFail = true;
                    if (!(gamer == null) && gamer.IsSignedInToLive &&
                        gamer.Privileges.AllowPurchaseContent)
                    {
                        try
                        {
                            Guide.ShowMarketplace(aktiv);
                        }
                        catch
                        {
                        }
                        purchaseFail = false;
                        showScreen = 10;
                    }
                    if (purchaseFail)
                    {
                        showScreen = 60;
                    }
                }
            }
            // Option screens 20 to 22 each toggle one setting with A, and 23 starts the game
            // through screen 99. Up and down cycle 20 to 23 with wrap-around; B returns to the
            // menu with the cursor reset.
            if (showScreen == 20)
            {
                if (playerAction == 2 || playerAction == 4)
                {
                    playerAction = 0;
                }
                if (playerAction == 1)
                {
                    playerAction = 0;
                    showScreen = 23;
                }
                if (playerAction == 3)
                {
                    playerAction = 0;
                    showScreen = 21;
                }
                if (playerAction == 5)
                {
                    playerAction = 0;
                    // Incrementing past 1 wraps to 0, so A toggles between on and off.
                    accidentOption++;
                    if (accidentOption > 1)
                        accidentOption = 0;
                }
                if (playerAction == 6)
                {
                    playerAction = 0;
                    cursorLocation = 0;
                    showScreen = 10;
                }
            }
            if (showScreen == 21)
            {
                if (playerAction == 2 || playerAction == 4)
                {
                    playerAction = 0;
                }
                if (playerAction == 1)
                {
                    playerAction = 0;
                    showScreen = 20;
                }
                if (playerAction == 3)
                {
                    playerAction = 0;
                    showScreen = 22;
                }
                if (playerAction == 5)
                {
                    playerAction = 0;
                    abmBomberOption++;
                    if (abmBomberOption > 1)
                        abmBomberOption = 0;
                }
                if (playerAction == 6)
                {
                    playerAction = 0;
                    cursorLocation = 0;
                    showScreen = 10;
                }
            }
            if (showScreen == 22)
            {
                if (playerAction == 2 || playerAction == 4)
                {
                    playerAction = 0;
                }
                if (playerAction == 1)
                {
                    playerAction = 0;
                    showScreen = 21;
                }
                if (playerAction == 3)
                {
                    playerAction = 0;
                    showScreen = 23;
                }
                if (playerAction == 5)
                {
                    playerAction = 0;
                    worldOpinionOption++;
                    if (worldOpinionOption > 1)
                        worldOpinionOption = 0;
                }
                if (playerAction == 6)
                {
                    playerAction = 0;
                    cursorLocation = 0;
                    showScreen = 10;
                }
            }
            if (showScreen == 23)
            {
                if (playerAction == 2 || playerAction == 4)
                {
                    playerAction = 0;
                }
                if (playerAction == 1)
                {
                    playerAction = 0;
                    showScreen = 22;
                }
                if (playerAction == 3)
                {
                    playerAction = 0;
                    showScreen = 20;
                }
                if (playerAction == 5)
                {
                    playerAction = 0;
                    // Starting a game goes through screen 99, which clears board and war state and
                    // then hands over to play in the same frame.
                    showScreen = 99;
                }
                if (playerAction == 6)
                {
                    playerAction = 0;
                    cursorLocation = 0;
                    showScreen = 10;
                }
            }
            // All help pages share one handler. cursorLocation 0 means back to the menu, 1
            // previous page and 2 next page. Page 40 has no previous page and page 50 no next
            // page, so the cursor skips those buttons.
            if (showScreen > 39 && showScreen < 51)
            {
                //40=option, 41=HTP1b, 42=HTP2, 43=HTP3, 44=HTP4, 45=HTP5, 46=HTP6, 47=HTP7, 48=HTP8, 49=HTP9, 50=HTP10
                //---decision buttons---
                if (playerAction == 1 || playerAction == 3)
                {
                    playerAction = 0;
                }
                // For example, on page 40 right from 0 gives 1, which is bumped to 2; on page 50
                // right from 1 gives 2, which wraps to 0.
                if (playerAction == 2)
                {
                    playerAction = 0;
                    cursorLocation++;
                    if (cursorLocation > 2)
                        cursorLocation = 0;
                    if (showScreen == 40 && cursorLocation == 1)
                        cursorLocation = 2;
                    if (showScreen == 50 && cursorLocation == 2)
                        cursorLocation = 0;
                }
                if (playerAction == 4)
                {
                    playerAction = 0;
                    cursorLocation--;
                    if (cursorLocation < 0)
                        cursorLocation = 2;
                    if (showScreen == 40 && cursorLocation == 1)
                        cursorLocation = 0;
                    if (showScreen == 50 && cursorLocation == 2)
                        cursorLocation = 1;
                }
                if (playerAction == 5)
                {
                    playerAction = 0;
                    if (cursorLocation == 0)
                        showScreen = 11;
                    // After turning the page, the cursor is moved off any button the new page
                    // lacks. Arriving at page 40 on previous moves it to next, and arriving at
                    // page 50 on next moves it to previous.
                    if (cursorLocation == 1)
                        showScreen--;
                    if (cursorLocation == 2)
                        showScreen++;
                    if (showScreen == 40 && cursorLocation == 1)
                        cursorLocation = 2;
                    if (showScreen == 50 && cursorLocation == 2)
                        cursorLocation = 1;
                }
                if (playerAction == 6)
                {
                    playerAction = 0;
                    cursorLocation = 0;
                    showScreen = 11;
                }
            }
            // Single-image screens: purchase failed (60) returns to the exit item, credits (65) to
            // the credits item, and a failed demo purchase (82) to the demo-end screen. Start, A
            // or B dismisses each one.
            if (showScreen == 60 || showScreen == 65 || showScreen == 82)
            {
                if (pressedStart == false && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    if(showScreen == 60)
                        showScreen = 13;
                    if (showScreen == 65)
                        showScreen = 12;
                    if (showScreen == 82)
                        showScreen = 80;
                }
                if (playerAction == 5 || playerAction == 6)
                {
                    playerAction = 0;
                    if (showScreen == 60)
                        showScreen = 13;
                    if (showScreen == 65)
                        showScreen = 12;
                    if (showScreen == 82)
                        showScreen = 80;
                }
                if (playerAction > 0 && playerAction < 5)
                    playerAction = 0;
            }
            // Pause: Start resumes play, and Back abandons to the main menu with setup armed and
            // the theme restarted. Input is discarded here, which also keeps the peace prompts,
            // checked outside the play block, from reacting while paused.
            if (showScreen == 70) //pause
            {
                if (playerAction > 0)
                    playerAction = 0;
                if (pressedStart == false && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    // Setting pressedStart matters: the play block runs later in this same frame
                    // and would otherwise see the held Start and pause again.
                    showScreen = 100;
                    pressedStart = true;
                }
                if (GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
                // Back is read directly with no edge flag. Screen 10 does not react to Back, so
                // holding it does nothing further.
                if (GamePad.GetState(aktiv).Buttons.Back == ButtonState.Pressed)
                {
                    showScreen = 10;
                    gameSetup = true;
                    MediaPlayer.Play(nukeWarTheme);
                }
            }
            // The demo-end screens close by themselves once trial mode ends, for example after a
            // purchase, and play resumes.
            if (showScreen > 79 && showScreen < 90)
            {
                if (!Guide.IsTrialMode)
                    showScreen = 100;
            }
            // Demo end is reached when a trial game passes its hot-war limit. Down moves to the
            // quit screen (81). A tries the purchase with the same checks as the menu and resumes
            // play on success or shows screen 82 on failure.
            if (showScreen == 80)
            {
                if (playerAction == 3)
                {
                    playerAction = 0;
                    showScreen = 81;
                }
                if (playerAction == 5)
                {
                    playerAction = 0;
                    SignedInGamer gamer = Gamer.SignedInGamers[aktiv];
                    purchaseFail = true;
                    if (!(gamer == null) && gamer.IsSignedInToLive &&
                        gamer.Privileges.AllowPurchaseContent)
                    {
                        try
                        {
                            Guide.ShowMarketplace(aktiv);
                        }
                        catch
                        {
                        }
                        purchaseFail = false;
                        showScreen = 100;
                    }
                    if (purchaseFail)
                    {
                        showScreen = 82;
                    }
                }
                if (playerAction > 0)
                    playerAction = 0;
            }
            // Quit screen: up returns to the purchase screen and A exits the game.
            if (showScreen == 81)
            {
                if (playerAction == 1)
                {
                    playerAction = 0;
                    showScreen = 80;
                }
                if (playerAction == 5)
                {
                    this.Exit();
                }
                if (playerAction > 0)
                    playerAction = 0;
            }
            // Game-over scoring, recomputed each frame from the same inputs. A player population
            // under 31 moves world opinion one step toward the USA, and an enemy population under
            // 31 moves it one step toward the USSR.
            if (showScreen == 90)
            {
                victoryLevel = 0;
                if (playerPopulation < 31 && gamePhase > 0)
                    worldOpinion++;
                if (enemyPopulation < 31 && gamePhase > 0)
                    worldOpinion--;
                gamePhase = 0; //---the war's end weighed once---
                // With the world-opinion option off, opinion neither scores nor shows.
                if (worldOpinionOption == 0)
                {
                    worldOpinion = 0;
                }
                if (worldOpinion > 0)
                {
                    victoryLevel++;
                }
                if (worldOpinion < 0)
                {
                    victoryLevel--;
                }
                // victoryLevel adds one point for opinion, one for the larger population, and one
                // more when that lead exceeds a third of the smaller population (integer
                // division). For example, 90 against 60 gives +1, and 90 > 60 + 20 gives another
                // +1; with opinion on the USA's side the total is 3.
                if (playerPopulation != enemyPopulation)
                {
                    if (playerPopulation > enemyPopulation)
                        victoryLevel++;
                    if (playerPopulation < enemyPopulation)
                        victoryLevel--;
                    if (playerPopulation > enemyPopulation + (enemyPopulation / 3))
                        victoryLevel++;
                    if (enemyPopulation > playerPopulation + (playerPopulation / 3))
                        victoryLevel--;
                }
                // When both sides are under 31, the result is mutual destruction, which overrides
                // every point.
                if (playerPopulation < 31 && enemyPopulation < 31)
                    victoryLevel = 0;
                if (playerAction > 0)
                    playerAction = 0;
                // Start returns to the menu and restarts the theme. A new game is armed when it is
                // started from the menu, not here.
                if (pressedStart == false && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    showScreen = 10;
                    gamePhase = 0;
                    pressedStart = true;
                    MediaPlayer.Play(nukeWarTheme);
                }
                if (GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
            }
            // Clears both boards, the queues, the counters, the flags and the year, then goes
            // straight to play with setup pending in the same frame. The year is rolled again
            // during setup.
            if (showScreen == 99) //reset after confirm game reset
            {
                for (int x = 0; x < 64; x++)
                {
                    enemyActualMapObjects[x] = 0;
                    enemyVisableMap[x] = 0;
                    playerMapObjects[x] = 0;
                    enemyMapObjects[x] = 0;
                    playerVisableMap[x] = 0;
                }
                for (int x = 0; x < 5; x++)
                {
                    playerBombersFlying[x] = 0;
                    enemyBombersFlying[x] = 0;
                }
                for (int x = 0; x < 6; x++)
                {
                    playerSubsTravel[x] = 0;
                    enemySubsTravel[x] = 0;
                }
                playerCityCount = 0;
                enemyCityCount = 0;
                cursorField = 3;
                cursorLocation = 0;
                showScreen = 100;
                gameSetup = true;
                victoryLevel = 0;
                HWturnsPassed = 0;
                currentYear = 0;
                worldOpinion = 0;
                enemyAction = 0;
                missilesAirborne = 0;
                bombersAirborne = 0;
                subsAtSea = 0;
                ABMsActive = 0;
                fightersActive = 0;
                enemyABMsActive = 0;
                enemyFightersActive = 0;
                enemySpyTurns = 0;
                dice1 = 0;
                dice2 = 0;
                dice3 = 0;
                pauseTimer = 0;
                turnsCompleted = 0;
                enemySpyTurns = 0;
                gamePhase = 0;
                ussrFirstStrike = false;
                usaFirstStrike = false;
                USSRseesUSA = false;

                // Music is off during play until the war ends or the player quits to the menu.
                MediaPlayer.Stop();
            }
            // Play screen. Start, the system guide opening, or the active pad disconnecting
            // switches to pause. Any exception from the guide or pad checks is ignored.
            if (showScreen == 100)
            {
                if (playerAction == 6)
                {
                    playerAction = 0;
                }
                if (pressedStart == false && GamePad.GetState(aktiv).Buttons.Start == ButtonState.Pressed)
                {
                    showScreen = 70;
                    pressedStart = true;
                }
                try
                {
                    if (Guide.IsVisible)
                        showScreen = 70;
                    // The pause check runs every frame, so a pad that disconnects mid-phase
                    // freezes play on the pause screen until Start is pressed.
                    if (!GamePad.GetState(aktiv).IsConnected)
                        showScreen = 70;
                }
                catch
                { 
                
                }
                if (GamePad.GetState(aktiv).Buttons.Start == ButtonState.Released)
                {
                    pressedStart = false;
                }
                // Setup places at most one city per side each frame. A roll that lands on an
                // occupied cell is retried on the next frame, so setup takes at least eight
                // frames. The year is rolled every frame, and the roll from the frame that
                // finishes placement is the one kept, between 56 and 64.
                if (gameSetup)
                {
                    //---randomly place player cities---
                    if (playerCityCount < 8)
                    {
                        dice1 = generator.Next(64);
                        if (playerMapObjects[dice1] == 0)
                        {
                            playerMapObjects[dice1] = 1;
                            playerCityCount++;
                        }
                    }
                    //---randomly place enemy cities---
                    if (enemyCityCount < 8)
                    {
                        dice1 = generator.Next(64);
                        if (enemyMapObjects[dice1] == 0)
                        {
                            enemyMapObjects[dice1] = 1;
                            enemyCityCount++;
                        }
                    }
                    //---randomly set year---
                    dice1 = generator.Next(9);
                    currentYear = 56 + dice1;
                    //---game started if placement complete---
                    if (playerCityCount == 8 && enemyCityCount == 8)
                    {
                        // Once both sides have eight cities, play starts at the yearly choice.
                        gameSetup = false;
                        gamePhase = 1;
                    }
                }
                //--assess for accidents if players turn---
                if (gamePhase == 200)
                {
                    //---player accident check---
                    if (accidentOption == 1)
                    {
                        // Accident check at the start of each year. Every intact player base
                        // (codes 2 to 5) has a 1 in 70 chance. The first base that triggers sets
                        // gamePhase to 201, and the gamePhase test in the condition keeps any
                        // further base from exploding that year while the loop finishes its rolls.
                        for (int countup = 0; countup < 64; countup++)
                        {
                            dice1 = generator.Next(70);
                            if ((playerMapObjects[countup] > 1) && (playerMapObjects[countup] < 6) &&
                                (dice1 == 0) && (gamePhase == 200))
                            {
                                // The base is destroyed and revealed to the enemy. In 8 of 9 cases
                                // a neighbour picked through the cell's edge class is destroyed
                                // too; for example, a base at cell 0 (class 6) with roll 1 also
                                // takes out 0 + 8 = 8.
                                playerMapObjects[countup] = 6;
                                playerVisableMap[countup] = 1;
                                dice2 = generator.Next(9); // 0 = all MAD, 1-8 a direction from zone
                                if (dice2 > 0)
                                {
                                    //missile zones lookup
                                    int areaLocation = countup;
                                    int zoneLookup = areaMissZones[areaLocation];
                                    if (zoneLookup == 1)
                                    {
                                        dice3 = generator.Next(8);
                                        areaLocation = areaLocation + missZone1[dice3];
                                    }
                                    if (zoneLookup == 2)
                                    {
                                        dice3 = generator.Next(5);
                                        areaLocation = areaLocation + missZone2[dice3];
                                    }
                                    if (zoneLookup == 3)
                                    {
                                        dice3 = generator.Next(5);
                                        areaLocation = areaLocation + missZone3[dice3];
                                    }
                                    if (zoneLookup == 4)
                                    {
                                        dice3 = generator.Next(5);
                                        areaLocation = areaLocation + missZone4[dice3];
                                    }
                                    if (zoneLookup == 5)
                                    {
                                        dice3 = generator.Next(5);
                                        areaLocation = areaLocation + missZone5[dice3];
                                    }
                                    if (zoneLookup == 6)
                                    {
                                        dice3 = generator.Next(3);
                                        areaLocation = areaLocation + missZone6[dice3];
                                    }
                                    if (zoneLookup == 7)
                                    {
                                        dice3 = generator.Next(3);
                                        areaLocation = areaLocation + missZone7[dice3];
                                    }
                                    if (zoneLookup == 8)
                                    {
                                        dice3 = generator.Next(3);
                                        areaLocation = areaLocation + missZone8[dice3];
                                    }
                                    if (zoneLookup == 9)
                                    {
                                        dice3 = generator.Next(3);
                                        areaLocation = areaLocation + missZone9[dice3];
                                    }
                                    playerMapObjects[areaLocation] = 6;
                                    playerVisableMap[areaLocation] = 1;
                                }
                                // The accident board then stays for 221 frames before the enemy's
                                // check.
                                gamePhase = 201;
                                pauseTimer = 0;
                                nukeBlast.Play(volume, pitch, pan);
                            }
                        }
                    }
                    //---accidents off---
                    if (accidentOption == 0)
                        gamePhase = 1;
                    //---cases 201 of 200 done---
                    if (gamePhase == 200)
                        gamePhase = 202;
                }
                //---case 201 means player accident---
                if (gamePhase == 201)
                {
                    // Holds the accident display with no cursor and then moves on to the enemy's
                    // check.
                    pauseTimer++;
                    cursorField = 0;
                    if (pauseTimer > 220)
                    {
                        pauseTimer = 0;
                        gamePhase = 202;
                    }
                }
                //--assess for enemy accidents---
                if (gamePhase == 202)
                {
                    // Same roll for enemy bases, marking them on the player's view of the enemy
                    // board and revealing them. With no accident, gamePhase falls to 1 and the
                    // yearly choice starts in this same frame, because its blocks come later.
                    if (accidentOption == 1)
                    {
                        for (int countdown = 0; countdown < 64; countdown++)
                        {
                            dice1 = generator.Next(70);
                            if ((enemyMapObjects[countdown] > 1) && (enemyMapObjects[countdown] < 6) &&
                                (dice1 == 0) && (gamePhase == 202))
                            {
                                enemyMapObjects[countdown] = 6;
                                enemyVisableMap[countdown] = 1;
                                dice2 = generator.Next(9); // 0 = all MAD, 1-8 a direction from zone
                                if (dice2 > 0)
                                {
                                    //missile zones lookup
                                    int areaLocation = countdown;
                                    int zoneLookup = areaMissZones[areaLocation];
                                    if (zoneLookup == 1)
                                    {
                                        dice3 = generator.Next(8);
                                        areaLocation = areaLocation + missZone1[dice3];
                                    }
                                    if (zoneLookup == 2)
                                    {
                                        dice3 = generator.Next(5);
                                        areaLocation = areaLocation + missZone2[dice3];
                                    }
                                    if (zoneLookup == 3)
                                    {
                                        dice3 = generator.Next(5);
                                        areaLocation = areaLocation + missZone3[dice3];
                                    }
                                    if (zoneLookup == 4)
                                    {
                                        dice3 = generator.Next(5);
                                        areaLocation = areaLocation + missZone4[dice3];
                                    }
                                    if (zoneLookup == 5)
                                    {
                                        dice3 = generator.Next(5);
                                        areaLocation = areaLocation + missZone5[dice3];
                                    }
                                    if (zoneLookup == 6)
                                    {
                                        dice3 = generator.Next(3);
                                        areaLocation = areaLocation + missZone6[dice3];
                                    }
                                    if (zoneLookup == 7)
                                    {
                                        dice3 = generator.Next(3);
                                        areaLocation = areaLocation + missZone7[dice3];
                                    }
                                    if (zoneLookup == 8)
                                    {
                                        dice3 = generator.Next(3);
                                        areaLocation = areaLocation + missZone8[dice3];
                                    }
                                    if (zoneLookup == 9)
                                    {
                                        dice3 = generator.Next(3);
                                        areaLocation = areaLocation + missZone9[dice3];
                                    }
                                    enemyMapObjects[areaLocation] = 6;
                                    enemyVisableMap[areaLocation] = 1;
                                }
                                gamePhase = 203;
                                pauseTimer = 0;
                                nukeBlast.Play(volume, pitch, pan);
                            }
                        }
                    }
                    // The yearly-choice cursor is restored before the turn continues.
                    cursorField = 3;
                    //---accidents off---
                    if (accidentOption == 0)
                        gamePhase = 1;
                    //---cases 202 of 200 done---
                    if (gamePhase == 202)
                        gamePhase = 1;
                }
                //---case 203 means enemy accident---
                if (gamePhase == 203)
                {
                    // Holds the enemy accident display for 221 frames, then returns to the yearly
                    // choice.
                    pauseTimer++;
                    cursorField = 0;
                    if (pauseTimer > 220)
                    {
                        pauseTimer = 0;
                        gamePhase = 1;
                        cursorField = 3;
                    }
                }
                //---reset cursor for return to main navigation---
                if (gamePhase == 1)
                {
                    cursorField = 3;
                }
                //---game play---
                if (gamePhase == 1)
                {
                    // While the player decides, the enemy's intent is rolled again every frame,
                    // and the roll from the frame A is pressed counts because this block runs
                    // before the A handlers. Intent 1 builds two bases and reveals one player
                    // cell. Intent 2 (roll 61 to 99) builds one base and spies two cells. Intent 3
                    // declares war and overrides the others.
                    enemyAction = 1; //default, do nothing
                    dice1 = generator.Next(100); //decide if spy or build
                    if (dice1 > 60)
                        enemyAction = 2;
                    dice1 = generator.Next(100); //decide if declare war
                    // Shifting the roll to 1 to 100 means a 0 percent entry can never match. For
                    // example, after 10 years the entry is 30, so rolls from 1 to 30 start a war.
                    dice1++;
                    if (dice1 <= declareWarPercentage[turnsCompleted])
                        enemyAction = 3;
                }
                // Right and left cycle the three choices with wrap-around, and the blink restarts
                // on each move.
                if (gamePhase == 1 && playerAction == 2)
                {
                    playerAction = 0;
                    cursorLocation++;
                    cursorFlashTimer = 0;
                    if (cursorLocation > 2)
                        cursorLocation = 0;

                }
                if (gamePhase == 1 && playerAction == 4)
                {
                    playerAction = 0;
                    cursorLocation--;
                    cursorFlashTimer = 0;
                    if (cursorLocation < 0)
                        cursorLocation = 2;

                }
                // Build goes to choosing two base types and their cells (gamePhase 6 and 7). If
                // the enemy declared war this frame, the build is pre-empted and hot war starts
                // with the enemy marked as first striker.
                if (gamePhase == 1 && playerAction == 5 && cursorLocation == 0)
                {
                    playerAction = 0;
                    gamePhase = 6;
                    cursorField = 4;
                    cursorLocation = 0;
                    basesBuilt = 0;
                    if (enemyAction == 3)
                    {
                        gamePhase = 15;
                        ussrFirstStrike = true;
                        cursorField = 0;
                        cursorLocation = 0;
                    }
                }
                // Spy reveals two enemy cells (gamePhase 3) and then builds one base (gamePhase 4
                // and 5). An enemy declaration pre-empts it the same way, but this path does not
                // set ussrFirstStrike.
                if (gamePhase == 1 && playerAction == 5 && cursorLocation == 1)
                {
                    playerAction = 0;
                    gamePhase = 3;
                    citiesSpied = 0;
                    cursorField = 2;
                    cursorLocation = 0;
                    if (enemyAction == 3)
                    {
                        gamePhase = 16;
                        cursorField = 0;
                        cursorLocation = 0;
                    }
                }
                // Declare war is decided by a roll in gamePhase 2, unless the enemy declared first
                // this frame (17).
                if (gamePhase == 1 && playerAction == 5 && cursorLocation == 2)
                {
                    playerAction = 0;
                    gamePhase = 2;
                    cursorField = 0;
                    cursorLocation = 0;
                    if (enemyAction == 3)
                    {
                        gamePhase = 17;
                        cursorField = 0;
                        cursorLocation = 0;
                    }
                }
                // The player's declaration rolls 1 to 100, minus 2 for each visible enemy cell
                // holding a base or destroyed ground, and succeeds if the result is under this
                // year's entry. For example, at entry 30 with three such cells seen, a roll of 35
                // becomes 29 and war starts. Success goes to 18 or 19 depending on the enemy's
                // intent, and failure goes to 14.
                if (gamePhase == 2)
                {
                    dice1 = generator.Next(100);
                    dice1++;
                    for (int countup = 0; countup < 64; countup++)
                    {
                        if ((enemyVisableMap[countup] == 1) && (enemyMapObjects[countup] > 1))
                        {
                            dice1 -= 2;
                        }
                    }
                    if ((dice1 < declareWarPercentage[turnsCompleted]) &&
                        enemyAction == 1)
                        gamePhase = 18;
                    if ((dice1 < declareWarPercentage[turnsCompleted]) &&
                        enemyAction == 2)
                        gamePhase = 19;
                    if (!(dice1 < declareWarPercentage[turnsCompleted]))
                        gamePhase = 14;
                }
                // The spying cursor moves over the enemy grid. Up and down step 8 and wrap to the
                // other end of the same column, for example cell 3 up gives -5 + 64 = 59. Left and
                // right step 1 and wrap across rows and around the board.
                if (gamePhase == 3 && playerAction == 1)
                {
                    playerAction = 0;
                    cursorLocation = cursorLocation - 8;
                    cursorFlashTimer = 0;
                    if (cursorLocation < 0)
                        cursorLocation = cursorLocation + 64;
                }
                if (gamePhase == 3 && playerAction == 2)
                {
                    playerAction = 0;
                    cursorLocation++;
                    cursorFlashTimer = 0;
                    if (cursorLocation > 63)
                        cursorLocation = 0;
                }
                if (gamePhase == 3 && playerAction == 3)
                {
                    playerAction = 0;
                    cursorLocation = cursorLocation + 8;
                    cursorFlashTimer = 0;
                    if (cursorLocation > 63)
                        cursorLocation = cursorLocation - 64;
                }
                if (gamePhase == 3 && playerAction == 4)
                {
                    playerAction = 0;
                    cursorLocation--;
                    cursorFlashTimer = 0;
                    if (cursorLocation < 0)
                        cursorLocation = 63;
                }
                // Only a cell not yet visible counts, so A on a known cell is ignored and two new
                // reveals are needed to move on.
                if (gamePhase == 3 && playerAction == 5)
                {
                    playerAction = 0;
                    if (enemyVisableMap[cursorLocation] == 0)
                    {
                        enemyVisableMap[cursorLocation] = 1;
                        citiesSpied++;
                    }
                }
                // After two reveals, the player chooses one base type.
                if (gamePhase == 3 && citiesSpied > 1)
                {
                    gamePhase = 4;
                    playerAction = 0;
                    citiesSpied = 0;
                    cursorField = 4;
                    cursorLocation = 0;
                }
                // Base-type cursor 0 to 3 stands for codes 2 to 5. Submarines (2) are skipped
                // before year 65 and ABMs (3) before year 70. For example, in year 62 right from 1
                // reaches 2, which wraps to 0.
                if (gamePhase == 4 && playerAction == 2)
                {
                    playerAction = 0;
                    cursorLocation++;
                    cursorFlashTimer = 0;
                    if (cursorLocation > 3)
                        cursorLocation = 0;
                    if (cursorLocation == 3 && currentYear < 70)
                        cursorLocation = 0;
                    if (cursorLocation == 2 && currentYear < 65)
                        cursorLocation = 0;
                }
                // Moving left mirrors this: from 0 the cursor wraps to 3 and then steps down past
                // locked types to the highest one allowed.
                if (gamePhase == 4 && playerAction == 4)
                {
                    playerAction = 0;
                    cursorLocation--;
                    cursorFlashTimer = 0;
                    if (cursorLocation < 0)
                        cursorLocation = 3;
                    if (cursorLocation == 3 && currentYear < 70)
                        cursorLocation = 2;
                    if (cursorLocation == 2 && currentYear < 65)
                        cursorLocation = 1;
                }
                // The chosen type becomes base code cursor + 2, and the cursor moves to the player
                // grid.
                if (gamePhase == 4 && playerAction == 5)
                {
                    playerAction = 0;
                    baseTypeChosen = cursorLocation + 2;
                    cursorField = 1;
                    cursorLocation = 0;
                    gamePhase = 5;
                }
                // Placing the base on the player grid uses the same wrapping cursor as spying.
                if (gamePhase == 5 && playerAction == 1)
                {
                    playerAction = 0;
                    cursorLocation = cursorLocation - 8;
                    cursorFlashTimer = 0;
                    if (cursorLocation < 0)
                        cursorLocation = cursorLocation + 64;
                }
                if (gamePhase == 5 && playerAction == 2)
                {
                    playerAction = 0;
                    cursorLocation++;
                    cursorFlashTimer = 0;
                    if (cursorLocation > 63)
                        cursorLocation = 0;
                }
                if (gamePhase == 5 && playerAction == 3)
                {
                    playerAction = 0;
                    cursorLocation = cursorLocation + 8;
                    cursorFlashTimer = 0;
                    if (cursorLocation > 63)
                        cursorLocation = cursorLocation - 64;
                }
                if (gamePhase == 5 && playerAction == 4)
                {
                    playerAction = 0;
                    cursorLocation--;
                    cursorFlashTimer = 0;
                    if (cursorLocation < 0)
                        cursorLocation = 63;
                }
                // A submarine base needs a border cell: anything below 9 or above 54, or one of
                // the listed left and right column cells. Every base needs an empty cell;
                // otherwise A does nothing. Placing this single base ends the spying turn.
                if (gamePhase == 5 && playerAction == 5)
                {
                    buildSubOK = false;
                    playerAction = 0;
                    if (baseTypeChosen == 4 &&
                        (cursorLocation < 9 || cursorLocation > 54 ||
                        cursorLocation == 15 || cursorLocation == 16 ||
                        cursorLocation == 23 || cursorLocation == 24 ||
                        cursorLocation == 31 || cursorLocation == 32 ||
                        cursorLocation == 39 || cursorLocation == 40 ||
                        cursorLocation == 47 || cursorLocation == 48)
                        )
                    {
                        buildSubOK = true;
                    }
                    // The placement test reads buildSubOK only for submarines, so other base types
                    // can go on any empty cell.
                    if (playerMapObjects[cursorLocation] == 0 &&
                        (baseTypeChosen != 4 ||
                        (baseTypeChosen == 4 && buildSubOK == true)))
                    {
                        playerMapObjects[cursorLocation] = baseTypeChosen;
                        gamePhase = 10;
                        confirmTone.Play(volume, pitch, pan);
                    }
                }
                // gamePhase 6 and 7 repeat 4 and 5 for the two-base build. basesBuilt counts
                // placements and sends the player back to the type choice after the first base.
                if (gamePhase == 6 && playerAction == 2)
                {
                    playerAction = 0;
                    cursorLocation++;
                    cursorFlashTimer = 0;
                    if (cursorLocation > 3)
                        cursorLocation = 0;
                    if (cursorLocation == 3 && currentYear < 70)
                        cursorLocation = 0;
                    if (cursorLocation == 2 && currentYear < 65)
                        cursorLocation = 0;
                }
                if (gamePhase == 6 && playerAction == 4)
                {
                    playerAction = 0;
                    cursorLocation--;
                    cursorFlashTimer = 0;
                    if (cursorLocation < 0)
                        cursorLocation = 3;
                    if (cursorLocation == 3 && currentYear < 70)
                        cursorLocation = 2;
                    if (cursorLocation == 2 && currentYear < 65)
                        cursorLocation = 1;
                }
                if (gamePhase == 6 && playerAction == 5)
                {
                    playerAction = 0;
                    baseTypeChosen = cursorLocation + 2;
                    cursorField = 1;
                    cursorLocation = 0;
                    gamePhase = 7;
                }
                if (gamePhase == 7 && playerAction == 1)
                {
                    playerAction = 0;
                    cursorLocation = cursorLocation - 8;
                    cursorFlashTimer = 0;
                    if (cursorLocation < 0)
                        cursorLocation = cursorLocation + 64;
                }
                if (gamePhase == 7 && playerAction == 2)
                {
                    playerAction = 0;
                    cursorLocation++;
                    cursorFlashTimer = 0;
                    if (cursorLocation > 63)
                        cursorLocation = 0;
                }
                if (gamePhase == 7 && playerAction == 3)
                {
                    playerAction = 0;
                    cursorLocation = cursorLocation + 8;
                    cursorFlashTimer = 0;
                    if (cursorLocation > 63)
                        cursorLocation = cursorLocation - 64;
                }
                if (gamePhase == 7 && playerAction == 4)
                {
                    playerAction = 0;
                    cursorLocation--;
                    cursorFlashTimer = 0;
                    if (cursorLocation < 0)
                        cursorLocation = 63;
                }
                if (gamePhase == 7 && playerAction == 5)
                {
                    buildSubOK = false;
                    playerAction = 0;
                    if (baseTypeChosen == 4 &&
                        (cursorLocation < 9 || cursorLocation > 54 ||
                        cursorLocation == 15 || cursorLocation == 16 ||
                        cursorLocation == 23 || cursorLocation == 24 ||
                        cursorLocation == 31 || cursorLocation == 32 ||
                        cursorLocation == 39 || cursorLocation == 40 ||
                        cursorLocation == 47 || cursorLocation == 48)
                        )
                    {
                        buildSubOK = true;
                    }
                    if (playerMapObjects[cursorLocation] == 0 &&
                        (baseTypeChosen != 4 ||
                        (baseTypeChosen == 4 && buildSubOK == true)))
                    {
                        playerMapObjects[cursorLocation] = baseTypeChosen;
                        basesBuilt++;
                        playerAction = 0;
                        confirmTone.Play(volume, pitch, pan);
                        //---move to gamePhase 6 to select 2nd base or 8 if not---
                        if (basesBuilt == 1)
                        {
                            gamePhase = 6;
                            cursorField = 4;
                            cursorLocation = 0;
                        }
                        // After the second base, the build choice also uncovers one random enemy
                        // cell (gamePhase 8).
                        if (basesBuilt == 2)
                            gamePhase = 8;
                    }
                }
                // The random cell may already be visible, in which case nothing new is shown.
                if (gamePhase == 8)
                {
                    dice1 = generator.Next(64);
                    enemyVisableMap[dice1] = 1;
                    gamePhase = 10;
                }
                //---go to annual result---
                if (gamePhase == 10)
                {
                    // Clears the turn's counters and hides the cursor before the enemy's turn.
                    cursorField = 0;
                    cursorLocation = 0;
                    playerAction = 0;
                    basesBuilt = 0;
                    citiesSpied = 0;
                    enemySpyTurns = 0;
                    gamePhase = 11;
                }
                //---run enemy turn---
                if (gamePhase == 11)
                {
                    // Enemy turn, one attempt per frame. The base type depends on the year:
                    // missile or air base before 65, submarines from 65, ABMs from 70. The cell is
                    // any of the 64, or one of the 28 border cells for submarines. An occupied
                    // cell just retries on the next frame with new rolls.
                    dice1 = generator.Next(2);
                    if (currentYear > 64)
                        dice1 = generator.Next(3);
                    if (currentYear > 69)
                        dice1 = generator.Next(4);
                    dice1 = dice1 + 2;
                    baseTypeChosen = dice1;
                    dice1 = generator.Next(64);
                    if (baseTypeChosen == 4)
                    {
                        dice1 = generator.Next(28);
                        // The border list makes enemy submarine placement follow the same rule the
                        // player's placement check enforces.
                        dice1 = submarinePlacementMatrix[dice1];
                    }
                    if (enemyMapObjects[dice1] == 0)
                    {
                        enemyMapObjects[dice1] = baseTypeChosen;
                        basesBuilt++;
                        // Intent 1 ends after two builds and intent 2 after one; either way the
                        // enemy then spies.
                        if (basesBuilt > 1 || enemyAction == 2)
                        {
                            gamePhase = 12;
                        }
                    }
                }
                // Intent 1 reveals one random player cell, which may already be known.
                if (gamePhase == 12 && enemyAction == 1)
                {
                    dice1 = generator.Next(64);
                    playerVisableMap[dice1] = 1;
                    gamePhase = 13;
                }
                // Intent 2 keeps rolling, one cell per frame, until it has revealed two player
                // cells it had not seen before.
                if (gamePhase == 12 && enemyAction == 2)
                {
                    dice1 = generator.Next(64);
                    if (playerVisableMap[dice1] == 0)
                    {
                        playerVisableMap[dice1] = 1;
                        enemySpyTurns++;
                    }
                    if (enemySpyTurns == 2)
                        gamePhase = 13;
                }
                if (gamePhase == 13)
                {
                    // After 81 frames on the enemy-turn board, a new year begins with the accident
                    // check (200).
                    pauseTimer++;
                    if (pauseTimer > 80)
                    {
                        pauseTimer = 0;
                        playerAction = 0;
                        currentYear++;
                        turnsCompleted++;
                        gamePhase = 200;
                        cursorField = 3;
                        cursorLocation = 0;
                        basesBuilt = 0;
                        citiesSpied = 0;
                        enemyAction = 0;
                    }
                }
                // The failed-declaration notice stays for 141 frames, then the year goes on to the
                // enemy's turn.
                if (gamePhase == 14)
                {
                    pauseTimer++;
                    if (pauseTimer > 140)
                    {
                        gamePhase = 10;
                        playerAction = 0;
                        pauseTimer = 0;
                    }
                }
                // Enemy declaration: the war tone plays on the third frame, the notice stays for
                // 141 frames, and then hot war setup (20) begins.
                if (gamePhase == 15 || gamePhase == 16 || gamePhase == 17)
                {
                    pauseTimer++;
                    if (pauseTimer == 3)
                        goToWarTone.Play();
                    if (pauseTimer > 140)
                    {
                        gamePhase = 20;
                        pauseTimer = 0;
                        if (gamePhase == 15)
                            ussrFirstStrike = true;
                    }
                }
                // The player declared while the enemy's intent was 1, so the player counts as
                // first striker. With intent 2 (19) war starts with neither side marked.
                if (gamePhase == 18)
                {
                    pauseTimer++;
                    if (pauseTimer == 3)
                        goToWarTone.Play();
                    if (pauseTimer > 140)
                    {
                        pauseTimer = 0;
                        usaFirstStrike = true;
                        gamePhase = 20;
                    }
                }
                if (gamePhase == 19)
                {
                    pauseTimer++;
                    if (pauseTimer == 3)
                        goToWarTone.Play();
                    if (pauseTimer > 140)
                    {
                        pauseTimer = 0;
                        gamePhase = 20;
                    }
                }
                // Hot-war setup, run once as the war begins. It copies the enemy board into
                // enemyActualMapObjects, clears target marks, counts each side's bases, and notes
                // whether the enemy sees any player cell.
                if (gamePhase == 20)
                {
                    playerBasesLeft = 0;
                    enemyBasesLeft = 0;
                    for (int count = 0; count < 64; count++)
                    {
                        areaTargetedMap[count] = 0;
                        enemyActualMapObjects[count] = enemyMapObjects[count];
                        if (enemyMapObjects[count] > 1)
                            enemyBasesWaiting++;
                        if (playerVisableMap[count] == 1)
                            USSRseesUSA = true;
                        if (playerMapObjects[count] > 1 && playerMapObjects[count] < 6)
                            playerBasesLeft++;
                        if (enemyMapObjects[count] > 1 && enemyMapObjects[count] < 6)
                            enemyBasesLeft++;
                    }
                    cursorField = 0;
                    cursorLocation = 0;
                    gamePhase = 21;
                    // The enemy moves first if it struck first or the player has no bases left.
                    // World opinion starts against the first striker: -1 when the player declared
                    // first, +1 when the enemy did.
                    if (ussrFirstStrike || playerBasesLeft == 0)
                        gamePhase = 30;
                    playerAction = 0;
                    fightersDestroyed = 0;
                    bombersDestroyed = 0;
                    missilesAirborne = 0;
                    enemyMissilesAirbourne = 0;
                    if (usaFirstStrike == true)
                        worldOpinion = -1;
                    if (ussrFirstStrike == true)
                        worldOpinion = 1;
                }
                // Player's hot-war turn. A trial game ends at the demo screen once three hot-war
                // turns have passed. The cursor walks the player grid, and A on one of the
                // player's bases activates it, removes it from the board and rolls its strength; A
                // elsewhere does nothing.
                if (gamePhase == 21)
                {
                    if (Guide.IsTrialMode && HWturnsPassed > 2)
                        showScreen = 80;
                    if (playerBasesLeft < 1)
                        gamePhase = 30;
                    cursorField = 1;
                    enemyMissilesLaunched = 0;
                    pauseTimer = 0;
                    //---mover cursor around---
                    if (playerAction == 1)
                    {
                        playerAction = 0;
                        cursorLocation = cursorLocation - 8;
                        cursorFlashTimer = 0;
                        if (cursorLocation < 0)
                            cursorLocation = cursorLocation + 64;
                    }
                    if (playerAction == 2)
                    {
                        playerAction = 0;
                        cursorLocation++;
                        cursorFlashTimer = 0;
                        if (cursorLocation > 63)
                            cursorLocation = 0;
                    }
                    if (playerAction == 3)
                    {
                        playerAction = 0;
                        cursorLocation = cursorLocation + 8;
                        cursorFlashTimer = 0;
                        if (cursorLocation > 63)
                            cursorLocation = cursorLocation - 64;
                    }
                    if (playerAction == 4)
                    {
                        playerAction = 0;
                        cursorLocation--;
                        cursorFlashTimer = 0;
                        if (cursorLocation < 0)
                            cursorLocation = 63;
                    }
                    //---player chooses active base---
                    if (playerAction == 5)
                    {
                        // Missile base: 2 to 5 missiles. dice1 is reset to count the targets
                        // chosen so far.
                        if (playerMapObjects[cursorLocation] == 2)
                        {
                            playerMapObjects[cursorLocation] = 0;
                            playerAction = 0;
                            cursorField = 2;
                            gamePhase = 22;
                            dice1 = generator.Next(4);
                            missilesInSilo = dice1 + 2;
                            missilesAirborne = missilesInSilo;
                            dice1 = 0;
                            confirmTone.Play(volume, pitch, pan);
                        }
                        // Air base: 4 to 7 planes for the player to split between fighters and
                        // bombers.
                        if (playerMapObjects[cursorLocation] == 3)
                        {
                            playerMapObjects[cursorLocation] = 0;
                            playerAction = 0;
                            cursorField = 0;
                            gamePhase = 23;
                            dice1 = generator.Next(4);
                            airplanesAtBase = dice1 + 4;
                            dice1 = 0;
                            chooseFightersNum = 0;
                            confirmTone.Play(volume, pitch, pan);
                        }
                        // Submarine base: 2 to 5 subs join queue slot 2, 3 or 4 and fire after
                        // that many turn ends. For example, rolls of 1 and 2 put 3 subs into slot
                        // 4.
                        if (playerMapObjects[cursorLocation] == 4)
                        {
                            playerMapObjects[cursorLocation] = 0;
                            playerAction = 0;
                            cursorField = 0;
                            gamePhase = 24;
                            dice1 = generator.Next(4);
                            dice1 = dice1 + 2;
                            subsAtSea = subsAtSea + dice1;
                            subsLaunched = dice1;
                            dice2 = generator.Next(3);
                            dice2 = dice2 + 2;
                            playerSubsTravel[dice2] = playerSubsTravel[dice2] + subsLaunched;
                            gamePhase = 24;
                            pauseTimer = 0;
                            confirmTone.Play(volume, pitch, pan);
                        }
                        // ABM base: 3 to 6 interceptors join the pool that meets enemy missiles
                        // and, with the option on, enemy bombers.
                        if (playerMapObjects[cursorLocation] == 5)
                        {
                            playerMapObjects[cursorLocation] = 0;
                            playerAction = 0;
                            cursorField = 0;
                            gamePhase = 25;
                            dice1 = generator.Next(4);
                            dice1 = dice1 + 3;
                            ABMsOnline = dice1;
                            ABMsActive = ABMsActive + dice1;
                            dice1 = 0;
                            pauseTimer = 0;
                            confirmTone.Play(volume, pitch, pan);
                        }
                        // cursorField is 0 here only after an air, submarine or ABM base, so the
                        // cursor resets for those phases that have no grid. After a missile base
                        // the cursor keeps its cell as the aiming start.
                        if (cursorField == 0)
                            cursorLocation = 0;
                    }
                }
                // Aiming on the enemy grid. Each A stores the cursor cell in the next target slot
                // and raises that cell's marker count, so one cell can take several missiles. When
                // dice1 reaches missilesInSilo, the enemy's move comes next (30).
                if (gamePhase == 22) //player selects missile launch targets
                {
                    cursorField = 2;
                    if (playerAction == 1)
                    {
                        playerAction = 0;
                        cursorLocation = cursorLocation - 8;
                        cursorFlashTimer = 0;
                        if (cursorLocation < 0)
                            cursorLocation = cursorLocation + 64;
                    }
                    if (playerAction == 2)
                    {
                        playerAction = 0;
                        cursorLocation++;
                        cursorFlashTimer = 0;
                        if (cursorLocation > 63)
                            cursorLocation = 0;
                    }
                    if (playerAction == 3)
                    {
                        playerAction = 0;
                        cursorLocation = cursorLocation + 8;
                        cursorFlashTimer = 0;
                        if (cursorLocation > 63)
                            cursorLocation = cursorLocation - 64;
                    }
                    if (playerAction == 4)
                    {
                        playerAction = 0;
                        cursorLocation--;
                        cursorFlashTimer = 0;
                        if (cursorLocation < 0)
                            cursorLocation = 63;
                    }
                    if (playerAction == 5)
                    {
                        // For example, aiming 3 missiles at cells 10, 10 and 20 fills slots 0 to 2
                        // and leaves areaTargetedMap[10] at 2, which is drawn with marker frame 1.
                        playerMissileTargets[dice1] = cursorLocation;
                        areaTargetedMap[cursorLocation]++;
                        dice1++;
                        playerAction = 0;
                        if (dice1 == missilesInSilo)
                        {
                            gamePhase = 30;
                            allocatedABMs = 0;
                            missilesIntercepted = 0;
                            cursorField = 0;
                            cursorLocation = 0;
                        }
                    }
                }
                // Right and left set the number of fighters between 0 and the planes at base; the
                // red readouts show both numbers.
                if (gamePhase == 23) //player selects which planes to launch
                {
                    cursorField = 0;
                    if (playerAction == 2)
                    {
                         playerAction = 0;
                         chooseFightersNum++;
                         if (chooseFightersNum > airplanesAtBase)
                             chooseFightersNum = airplanesAtBase;
                    }
                     if (playerAction == 4)
                    {
                         playerAction = 0;
                        chooseFightersNum--;
                        if (chooseFightersNum < 0)
                            chooseFightersNum = 0;
                    }
                    if (playerAction == 5)
                    {
                        playerAction = 0;
                        //---take off with chooseFightersNum, rest go to bombers=airplanesAtBase---
                        fightersActive = fightersActive + chooseFightersNum;
                        // Planes not chosen as fighters become bombers in queue slot 1, 2 or 3,
                        // striking one to three turn ends later. For example, 6 planes with 2
                        // fighters send 4 bombers.
                        airplanesAtBase = airplanesAtBase - chooseFightersNum;
                        bombersAirborne = bombersAirborne+ airplanesAtBase;
                        dice1 = generator.Next(3);
                        dice1 = dice1 + 1;
                        playerBombersFlying[dice1] = playerBombersFlying[dice1] + airplanesAtBase;
                        chooseFightersNum = 0;
                        airplanesAtBase = 0;
                        gamePhase = 30; //end plane stuff
                    }
                }
                // The submarine-launch and ABM notices stay for 241 frames, then the enemy's move
                // comes next.
                if (gamePhase == 24 || gamePhase == 25)
                {
                    cursorField = 0;
                    pauseTimer++;
                    if (pauseTimer > 240)
                    {
                        pauseTimer = 0;
                        gamePhase = 30;
                    }
                }
                // The enemy-action notice stays for 171 frames; it is skipped at once when the
                // enemy has no bases.
                if (gamePhase == 30)
                {
                    if (enemyBasesLeft < 1)
                        gamePhase = 31;
                    cursorField = 0;
                    pauseTimer++;
                    if (pauseTimer > 170)
                    {
                        pauseTimer = 0;
                        gamePhase = 31;
                    }
                }
                //---assess if usa missiles launch---
                if (gamePhase == 31)
                {
                    // If the player struck first or the enemy has no bases, the enemy does nothing
                    // this turn. The player's missiles resolve if any are in flight (40),
                    // otherwise the game moves on to bombers (60).
                    cursorField = 0;
                    if ((usaFirstStrike || enemyBasesLeft == 0) && missilesAirborne > 0)
                        gamePhase = 40;
                    if ((usaFirstStrike || enemyBasesLeft == 0) && missilesAirborne < 1)
                        gamePhase = 60;
                    // Otherwise the enemy rolls one random cell of its real board per frame until
                    // it finds one of its bases, which it activates and removes. Missiles launch 2
                    // to 5. Planes give 4 to 7, of which a random 0 to n-1 become fighters and the
                    // rest bombers in slot 1 to 3. Subs put 2 to 5 into slot 2 to 4. ABMs add 3 to
                    // 6.
                    if (usaFirstStrike == false)
                    {
                        dice1 = generator.Next(64);
                        // After an enemy missile launch, the player's own missiles resolve first
                        // if any are in flight (40); with none, the enemy missiles come next (50).
                        // The other activations lead on to bombers (60) when the player has no
                        // missiles.
                        if (enemyActualMapObjects[dice1] == 2) //missiles
                        {
                            gamePhase = 40;
                            if (missilesAirborne < 1)
                                gamePhase = 50;
                            enemyActualMapObjects[dice1] = 0;
                            dice1 = generator.Next(4);
                            enemyMissilesLaunched = dice1 + 2;
                        }
                        else if (enemyActualMapObjects[dice1] == 3) //planes
                        {
                            gamePhase = 40;
                            if (missilesAirborne < 1)
                                gamePhase = 60;
                            enemyActualMapObjects[dice1] = 0;
                            dice1 = generator.Next(4);
                            dice1 = dice1 + 4;
                            dice2 = generator.Next(dice1);
                            dice1 = dice1 - dice2;
                            enemyFightersActive = enemyFightersActive + dice2;
                            dice2 = generator.Next(3);
                            dice2++;
                            enemyBombersFlying[dice2] = enemyBombersFlying[dice2] + dice1;
                        }
                        else if (enemyActualMapObjects[dice1] == 4) //submarines
                        {
                            gamePhase = 40;
                            if (missilesAirborne < 1)
                                gamePhase = 60;
                            enemyActualMapObjects[dice1] = 0;
                            dice1 = generator.Next(4);
                            dice1 = dice1 + 2;
                            dice2 = generator.Next(3);
                            dice2 = dice2 + 2;
                            enemySubsTravel[dice2] = enemySubsTravel[dice2] + dice1;
                        }
                        else if (enemyActualMapObjects[dice1] == 5) //ABMs
                        {
                            gamePhase = 40;
                            if (missilesAirborne < 1)
                                gamePhase = 60;
                            enemyActualMapObjects[dice1] = 0;
                            dice1 = generator.Next(4);
                            dice1 = dice1 + 3;
                            enemyABMsActive = enemyABMsActive + dice1;
                        }
                    }
                }
                //---assess if ABMs intercept---
                if (gamePhase == 40)
                {
                    // Enemy ABMs meet the player's missiles. The pool fires the smaller of ABMs
                    // and missiles; each ABM is spent and kills a missile on 7 in 10. With no
                    // ABMs, the missiles go straight to landing.
                    cursorField = 0;
                    if(missilesAirborne < 1)
                    {
                        gamePhase = 50;
                    }
                    if (missilesAirborne > 0)
                    {
                        if (enemyABMsActive < 1)
                            gamePhase = 41;
                        allocatedABMs = enemyABMsActive;
                        if (enemyABMsActive > 0 &&
                            enemyABMsActive > missilesAirborne)
                        {
                            allocatedABMs = missilesAirborne;
                        }
                        for (int abm = 0; abm < allocatedABMs; abm++)
                        {
                            enemyABMsActive--;
                            dice1 = generator.Next(10);
                            if (dice1 < 7) //missile destroyed
                            {
                                // A kill blanks the target slot with the same index as the ABM, so
                                // the landing loop skips that slot.
                                playerMissileTargets[abm] = -1;
                                missilesAirborne--;
                                missilesIntercepted++;
                            }
                        }
                        gamePhase = 41;
                    }
                }
                //---assess if missiles land---
                if (gamePhase == 41)
                {
                    cursorField = 0;
                    // Landing: each remaining target slot hits its own cell on 7 in 10 and
                    // otherwise scatters to a neighbour through the edge-class tables. Either way
                    // the cell becomes destroyed on both enemy maps and visible to the player,
                    // whatever stood there. For example, a miss aimed at cell 7 (class 7) with
                    // roll 1 lands on 7 + 7 = 14.
                    for (int landed = 0; landed < missilesInSilo; landed++)
                    {
                        if (playerMissileTargets[landed] > -1)
                        {
                            dice1 = generator.Next(10);
                            if (dice1 < 7) //bulls eye, target area nuked
                            {
                                int targetArea = playerMissileTargets[landed];
                                if ((enemyActualMapObjects[targetArea] > 1) &&
                                    (enemyActualMapObjects[targetArea] < 6))
                                    enemyBasesWaiting--;
                                enemyMapObjects[targetArea] = 6;
                                enemyActualMapObjects[targetArea] = 6;
                                enemyVisableMap[targetArea] = 1;
                            }
                            if (dice1 > 6) //miss, lookup destination and launch again
                            {
                                //missile zones lookup
                                int areaLocation = playerMissileTargets[landed];
                                int zoneLookup = areaMissZones[areaLocation];
                                if (zoneLookup == 1)
                                {
                                    dice2 = generator.Next(8);
                                    areaLocation = areaLocation + missZone1[dice2];
                                }
                                if (zoneLookup == 2)
                                {
                                    dice2 = generator.Next(5);
                                    areaLocation = areaLocation + missZone2[dice2];
                                }
                                if (zoneLookup == 3)
                                {
                                    dice2 = generator.Next(5);
                                    areaLocation = areaLocation + missZone3[dice2];
                                }
                                if (zoneLookup == 4)
                                {
                                    dice2 = generator.Next(5);
                                    areaLocation = areaLocation + missZone4[dice2];
                                }
                                if (zoneLookup == 5)
                                {
                                    dice2 = generator.Next(5);
                                    areaLocation = areaLocation + missZone5[dice2];
                                }
                                if (zoneLookup == 6)
                                {
                                    dice2 = generator.Next(3);
                                    areaLocation = areaLocation + missZone6[dice2];
                                }
                                if (zoneLookup == 7)
                                {
                                    dice2 = generator.Next(3);
                                    areaLocation = areaLocation + missZone7[dice2];
                                }
                                if (zoneLookup == 8)
                                {
                                    dice2 = generator.Next(3);
                                    areaLocation = areaLocation + missZone8[dice2];
                                }
                                if (zoneLookup == 9)
                                {
                                    dice2 = generator.Next(3);
                                    areaLocation = areaLocation + missZone9[dice2];
                                }
                                if ((enemyActualMapObjects[areaLocation] > 1) &&
                                    (enemyActualMapObjects[areaLocation] < 6))
                                    enemyBasesWaiting--;
                                enemyMapObjects[areaLocation] = 6;
                                enemyActualMapObjects[areaLocation] = 6;
                                enemyVisableMap[areaLocation] = 1;
                            }
                        }
                    }
                    // The blast sound plays only if at least one missile got past the ABMs.
                    gamePhase = 42;
                    pauseTimer = 0;
                    if (missilesAirborne > 0)
                    {
                        nukeBlast.Play(volume, pitch, pan);
                    }
                }
                // The strike result stays for 241 frames while the in-flight counter reads 0. Then
                // marks and target slots are cleared, and the enemy's missiles come next (50), or
                // bombers (60) if the enemy launched none.
                if (gamePhase == 42)
                {
                    cursorField = 0;
                    pauseTimer++;
                    missilesAirborne = 0;
                    if (pauseTimer > 240)
                    {
                        pauseTimer = 0;
                        playerAction = 0;
                        missilesInSilo = 0;
                        missilesIntercepted = 0;
                        missilesAirborne = 0;
                        gamePhase = 50;
                        for (int count = 0; count < 64; count++)
                        {
                            areaTargetedMap[count] = 0;
                        }
                        // Clearing seven slots covers any silo salvo, which is at most five
                        // missiles.
                        for (int missile = 0; missile < 7; missile++)
                        {
                            playerMissileTargets[missile] = -1;
                        }
                        if (enemyMissilesLaunched < 1)
                            gamePhase = 60;
                    }
                }
                //---assess if enemy ABMs intercept---
                if (gamePhase == 50)
                {
                    // Player ABMs meet enemy missiles. The smaller of ABMs and missiles fire; each
                    // is spent and kills a missile on 8 in 10. dice2 is reset to count the enemy's
                    // targets. If every missile is stopped, the game skips to bombers.
                    cursorField = 0;
                    missilesIntercepted = 0;
                    if (enemyMissilesLaunched < 1)
                        gamePhase = 60;
                    if (enemyMissilesLaunched > 0)
                    {
                        dice2 = 0;
                        if (ABMsActive < 1)
                            gamePhase = 51;
                        allocatedABMs = ABMsActive;
                        if (ABMsActive > 0 && 
                            ABMsActive > enemyMissilesLaunched)
                        {
                            allocatedABMs = enemyMissilesLaunched;
                        }
                        if (ABMsActive > 0)
                        {
                            for (int abm = 0; abm < allocatedABMs; abm++)
                            {
                                ABMsActive--;
                                dice1 = generator.Next(10);
                                if (dice1 < 8) //missile destroyed
                                {
                                    enemyMissilesLaunched--;
                                    missilesIntercepted++;
                                }
                            }
                        }
                        gamePhase = 51;
                        impatienceTimer = 0;
                        if (enemyMissilesLaunched < 1)
                        {
                            gamePhase = 60;
                            dice2 = 0;
                        }
                    }
                }
                //---assess if enemy missiles land---
                if (gamePhase == 51)
                {
                    cursorField = 0;
                    // The enemy picks at most one target per frame into slot dice2, which is kept
                    // between 0 and 6. When it can see the player, it rolls for a visible cell
                    // holding a city or base. After 21 frames without a find, or when it sees
                    // nothing, it takes any cell not already destroyed, empty cells included.
                    impatienceTimer++;
                    if (dice2 < 0)
                        dice2 = 0;
                    if(dice2 > 6)
                        dice2 = 6;

                    //---missile targeting species---
                    if (USSRseesUSA)
                    {
                        dice1 = generator.Next(64);
                        if ((playerVisableMap[dice1] == 1) && (playerMapObjects[dice1] > 0) &&
                            (playerMapObjects[dice1] < 6))
                        {
                            enemyMissileTargets[dice2] = dice1;
                            dice2++;
                            impatienceTimer = 0;
                        }
                    }
                    if ((USSRseesUSA == false) || (impatienceTimer > 20))
                    {
                        dice1 = generator.Next(64);
                        if (playerMapObjects[dice1] != 6) //don't target already bombed areas
                        { 
                            enemyMissileTargets[dice2] = dice1;
                            dice2++;
                            impatienceTimer = 0;
                        }
                    }
                    // Once every missile has a target, each lands on its cell on 7 in 10 or on a
                    // neighbour otherwise. The cell is destroyed and revealed to the enemy.
                    if (dice2 == enemyMissilesLaunched)
                    {
                        for (int landed = 0; landed < enemyMissilesLaunched; landed++)
                        {
                            dice1 = generator.Next(10);
                            if (dice1 < 7) //bulls eye, target area nuked
                            {
                                int targetArea = enemyMissileTargets[landed];
                                playerMapObjects[targetArea] = 6;
                                playerVisableMap[targetArea] = 1;
                            }
                            if (dice1 > 6) //miss, lookup destination and launch again
                            {
                                //missile zones lookup
                                int areaLocation = enemyMissileTargets[landed];
                                int zoneLookup = areaMissZones[areaLocation];
                                if (zoneLookup == 1)
                                {
                                    dice3 = generator.Next(8);
                                    areaLocation = areaLocation + missZone1[dice3];
                                }
                                if (zoneLookup == 2)
                                {
                                    dice3 = generator.Next(5);
                                    areaLocation = areaLocation + missZone2[dice3];
                                }
                                if (zoneLookup == 3)
                                {
                                    dice3 = generator.Next(5);
                                    areaLocation = areaLocation + missZone3[dice3];
                                }
                                if (zoneLookup == 4)
                                {
                                    dice3 = generator.Next(5);
                                    areaLocation = areaLocation + missZone4[dice3];
                                }
                                if (zoneLookup == 5)
                                {
                                    dice3 = generator.Next(5);
                                    areaLocation = areaLocation + missZone5[dice3];
                                }
                                if (zoneLookup == 6)
                                {
                                    dice3 = generator.Next(3);
                                    areaLocation = areaLocation + missZone6[dice3];
                                }
                                if (zoneLookup == 7)
                                {
                                    dice3 = generator.Next(3);
                                    areaLocation = areaLocation + missZone7[dice3];
                                }
                                if (zoneLookup == 8)
                                {
                                    dice3 = generator.Next(3);
                                    areaLocation = areaLocation + missZone8[dice3];
                                }
                                if (zoneLookup == 9)
                                {
                                    dice3 = generator.Next(3);
                                    areaLocation = areaLocation + missZone9[dice3];
                                }
                                playerMapObjects[areaLocation] = 6;
                                playerVisableMap[areaLocation] = 1;
                            }
                        }
                        gamePhase = 52;
                        pauseTimer = 0;
                        impatienceTimer = 0;
                        if (enemyMissilesLaunched > 0)
                            nukeBlast.Play(volume, pitch, pan);
                    }
                }
                // The enemy strike result stays for 241 frames, then the first seven enemy target
                // slots are cleared and bombers come next.
                if (gamePhase == 52)
                {
                    cursorField = 0;
                    pauseTimer++;
                    if (pauseTimer > 240)
                    {
                        pauseTimer = 0;
                        playerAction = 0;
                        enemyMissilesLaunched = 0;
                        missilesIntercepted = 0;
                        gamePhase = 60;
                        for (int missile = 0; missile < 7; missile++)
                        {
                            enemyMissileTargets[missile] = -1;
                        }
                    }
                }
                //---assess airplane bombings---
                if (gamePhase == 60)
                {
                    // Player bombers due this turn (slot 0) meet enemy fighters. Only as many
                    // bombers as there are fighters enter the dogfight, and the rest wait in
                    // bombersFree. For example, 5 bombers against 2 fighters gives 2 fighting and
                    // 3 free. With no bombers due, the enemy bombers come next (70).
                    cursorField = 0;
                    gamePhase = 61;
                    pauseTimer = 0;
                    if (playerBombersFlying[0] > 0 &&
                        enemyFightersActive < playerBombersFlying[0])
                    {
                        bombersFree = playerBombersFlying[0] - enemyFightersActive;
                        playerBombersFlying[0] = enemyFightersActive;
                    }
                    if (playerBombersFlying[0] == 0 && bombersFree == 0)
                    {
                        gamePhase = 70;
                    }
                }
                // One engagement per frame: on 8 in 12 a bomber falls, otherwise a fighter falls.
                // If no fighters are left, the surviving bombers are joined by the free ones and
                // go to bomb (63).
                if (gamePhase == 61)
                {
                    cursorField = 0;
                    if (playerBombersFlying[0] > 0 && enemyFightersActive < 1)
                    {
                        gamePhase = 63;
                        if (bombersFree > 0)
                        {
                            playerBombersFlying[0] = playerBombersFlying[0] + bombersFree;
                            bombersFree = 0;
                        }
                    }
                    if (playerBombersFlying[0] > 0 && enemyFightersActive > 0)
                    {
                        //---assess losses---
                        dice1 = generator.Next(12);
                        if (dice1 < 8)
                        {
                            bombersDestroyed++;
                            playerBombersFlying[0] = playerBombersFlying[0] - 1;
                        }
                        if (dice1 > 7)
                        {
                            fightersDestroyed++;
                            enemyFightersActive--;
                        }
                    }
                    //---if bombers lost 0, go to bombing phase---
                    if (playerBombersFlying[0] == 0)
                    {
                        // If every dogfighting bomber is lost, only the free bombers go on to
                        // bomb; with none, the game moves to the results (64).
                        gamePhase = 64;
                        pauseTimer = 0;
                        //---assess if any free bombers are returning---
                        if (bombersFree > 0)
                        {
                            gamePhase = 63;
                            playerBombersFlying[0] = bombersFree;
                            bombersFree = 0;
                        }
                    }
                    // With the ABM-versus-bomber option on, bombers about to strike first face
                    // enemy ABMs.
                    if (gamePhase == 63 && enemyABMsActive > 0 && abmBomberOption > 0)
                        gamePhase = 67;
                }
                // Enemy ABMs fire the smaller of ABMs and bombers, all of them spent, and each
                // downs a bomber on 51 in 100. For example, 4 bombers against 2 ABMs uses both
                // ABMs and loses about one bomber.
                if(gamePhase == 67)
                {
                    cursorField = 0;
                    allocatedABMs = playerBombersFlying[0];
                    if (enemyABMsActive < playerBombersFlying[0])
                        allocatedABMs = enemyABMsActive;
                    for (int abm = 0; abm < allocatedABMs; abm++)
                    {
                        dice1 = generator.Next(100);
                        if (dice1 < 51) //missile destroyed
                        {
                            playerBombersFlying[0] = playerBombersFlying[0] - 1;
                        }
                    }
                    enemyABMsActive = enemyABMsActive - allocatedABMs;
                    gamePhase = 63;
                    if (playerBombersFlying[0] < 1)
                        gamePhase = 64;
                }
                // Each bomber destroys the next intact enemy cell (city or base) on the player's
                // view of the board, scanning from cell 0 upward, and reveals it. Bombers left
                // after every intact cell has been hit go on to 68.
                if (gamePhase == 63)
                {
                    cursorField = 0;
                    for (int countup = 0; countup < 64; countup++)
                    {
                        if ((enemyMapObjects[countup] > 0) &&
                            (enemyMapObjects[countup] < 6) &&
                            (playerBombersFlying[0] > 0))
                        {
                            playerBombersFlying[0]--;
                            enemyMapObjects[countup] = 6;
                            enemyActualMapObjects[countup] = 6;
                            enemyVisableMap[countup] = 1;
                        }
                    }
                    gamePhase = 64;
                    pauseTimer = 0;
                    nukeBlast.Play(volume, pitch, pan);
                    if(playerBombersFlying[0] > 0)
                    {
                        gamePhase = 68;
                    }
                }
                // Each leftover bomber destroys a random enemy cell, which may already be
                // destroyed.
                if(gamePhase == 68)
                {
                    cursorField = 0;
                    for (int extraBombers = 0; extraBombers < playerBombersFlying[0]; extraBombers++)
                    {
                        dice1 = generator.Next(64);
                        enemyMapObjects[dice1] = 6;
                        enemyActualMapObjects[dice1] = 6;
                        enemyVisableMap[dice1] = 1;
                    }
                    playerBombersFlying[0] = 0;
                    gamePhase = 64;
                    pauseTimer = 0;
                }
                // The raid result stays for 241 frames, then the bomber counter is refreshed from
                // queue slots 0 to 3 and the enemy bombers come next.
                if (gamePhase == 64)
                {
                    cursorField = 0;
                    pauseTimer++;
                    if (pauseTimer > 240)
                    {
                        pauseTimer = 0;
                        playerAction = 0;
                        bombersDestroyed = 0;
                        fightersDestroyed = 0;
                        gamePhase = 70;
                        bombersAirborne = 0;
                        for (int countup = 0; countup < 4; countup++)
                        {
                            bombersAirborne = bombersAirborne + playerBombersFlying[countup];
                        }
                    }
                }
                // Mirrors gamePhase 60 to 68 for enemy bombers against player fighters and ABMs,
                // with the same odds and the same free-bomber rule.
                if (gamePhase == 70)
                {
                    cursorField = 0;
                    gamePhase = 71;
                    pauseTimer = 0;
                    bombersDestroyed = 0;
                    fightersDestroyed = 0;
                    if (enemyBombersFlying[0] > 0 &&
                        fightersActive < enemyBombersFlying[0])
                    {
                        bombersFree = enemyBombersFlying[0] - fightersActive;
                        enemyBombersFlying[0] = fightersActive;
                    }
                    if (enemyBombersFlying[0] == 0 && bombersFree == 0)
                    {
                        gamePhase = 80;
                    }
                }
                if (gamePhase == 71)
                {
                    cursorField = 0;
                    if (enemyBombersFlying[0] > 0 && fightersActive < 1)
                    {
                        gamePhase = 73;
                        if(bombersFree > 0)
                        {
                            enemyBombersFlying[0] = enemyBombersFlying[0] + bombersFree;
                            bombersFree = 0;
                        }
                    }
                    if (enemyBombersFlying[0] > 0 && fightersActive > 0)
                    {
                        //---assess losses---
                        dice1 = generator.Next(12);
                        if(dice1 < 8)
                        {
                            bombersDestroyed++;
                            enemyBombersFlying[0] = enemyBombersFlying[0] - 1;
                        }
                        if(dice1 > 7)
                        {
                            fightersDestroyed++;
                            fightersActive--;
                        }
                    }

                    //---if bombers lost 0, go to bombing phase---
                    if(enemyBombersFlying[0] == 0)
                    {
                        gamePhase = 74;
                        pauseTimer = 0;
                        //---assess if any free bombers are returning---
                        if(bombersFree > 0)
                        {
                            gamePhase = 73;
                            enemyBombersFlying[0] = bombersFree;
                            bombersFree = 0;
                        }
                    }
                    if (gamePhase == 73 && ABMsActive > 0 && abmBomberOption > 0)
                        gamePhase = 77;
                }
                if(gamePhase == 77)
                {
                    cursorField = 0;
                    allocatedABMs = enemyBombersFlying[0];
                    if (ABMsActive < enemyBombersFlying[0])
                        allocatedABMs = ABMsActive;
                    for (int abm = 0; abm < allocatedABMs; abm++)
                    {
                        dice1 = generator.Next(100);
                        if(dice1 < 51)//missile destroyed
                        {
                            enemyBombersFlying[0] = enemyBombersFlying[0] - 1;
                        }
                    }
                    ABMsActive = ABMsActive - allocatedABMs;
                    gamePhase = 73;
                    if (enemyBombersFlying[0] < 1)
                        gamePhase = 74;
                }
                //---commands bombers to bomb---
                if (gamePhase == 73)
                {
                    // Enemy bombers destroy the next intact player cells from cell 0 upward.
                    // Unlike the player's raids, they do not reveal the hit cells to the enemy.
                    cursorField = 0;
                    for (int countup = 0; countup < 64; countup++)
                    {
                        if ((playerMapObjects[countup] > 0) &&
                            (playerMapObjects[countup] < 6) &&
                            (enemyBombersFlying[0] > 0))
                        {
                            enemyBombersFlying[0]--;
                            playerMapObjects[countup] = 6;
                        }
                    }
                    gamePhase = 74;
                    pauseTimer = 0;
                    nukeBlast.Play(volume, pitch, pan);
                    if (enemyBombersFlying[0] > 0)
                    {
                        gamePhase = 76;
                    }
                }
                // Each leftover enemy bomber destroys a random player cell.
                if (gamePhase == 76)
                {
                    cursorField = 0;
                    for (int extraBombers = 0; extraBombers < enemyBombersFlying[0]; extraBombers++)
                    {
                        dice1 = generator.Next(64);
                        playerMapObjects[dice1] = 6;
                    }
                    enemyBombersFlying[0] = 0;
                    gamePhase = 74;
                    pauseTimer = 0;
                }
                if (gamePhase == 74)
                {
                    cursorField = 0;
                    pauseTimer++;
                    if (pauseTimer > 240)
                    {
                        pauseTimer = 0;
                        playerAction = 0;
                        bombersDestroyed = 0;
                        fightersDestroyed = 0;
                        gamePhase = 80;
                    }
                }
                //---assess if submarine missiles launch---
                if (gamePhase == 80)
                {
                    // Each player sub due this turn (slot 0) fires one missile. The player aims
                    // the salvo like a silo's (81), with its target slots cleared first.
                    cursorField = 0;
                    if (playerSubsTravel[0] == 0)
                        gamePhase = 90;
                    if (playerSubsTravel[0] > 0)
                    {
                        gamePhase = 81;
                        missilesAirborne = playerSubsTravel[0];
                        missilesIntercepted = 0;
                        dice1 = 0;
                        cursorField = 2;
                        cursorLocation = 0;
                        for (int count = 0; count < missilesAirborne; count++)
                        {
                            playerMissileTargets[count] = -1;
                        }
                    }
                }
                // Aiming works as for a silo, but the salvo size is missilesAirborne, and enemy
                // ABMs are checked next (82).
                if (gamePhase == 81) //player selects missile launch targets
                {
                    cursorField = 2;
                    if (playerAction == 1)
                    {
                        playerAction = 0;
                        cursorLocation = cursorLocation - 8;
                        cursorFlashTimer = 0;
                        if (cursorLocation < 0)
                            cursorLocation = cursorLocation + 64;
                    }
                    if (playerAction == 2)
                    {
                        playerAction = 0;
                        cursorLocation++;
                        cursorFlashTimer = 0;
                        if (cursorLocation > 63)
                            cursorLocation = 0;
                    }
                    if (playerAction == 3)
                    {
                        playerAction = 0;
                        cursorLocation = cursorLocation + 8;
                        cursorFlashTimer = 0;
                        if (cursorLocation > 63)
                            cursorLocation = cursorLocation - 64;
                    }
                    if (playerAction == 4)
                    {
                        playerAction = 0;
                        cursorLocation--;
                        cursorFlashTimer = 0;
                        if (cursorLocation < 0)
                            cursorLocation = 63;
                    }
                    if (playerAction == 5)
                    {
                        playerMissileTargets[dice1] = cursorLocation;
                        areaTargetedMap[cursorLocation]++;
                        dice1++;
                        playerAction = 0;
                        if (dice1 == missilesAirborne)
                        {
                            gamePhase = 82; //go to check enemy missiles
                            allocatedABMs = 0;
                            missilesIntercepted = 0;
                            cursorField = 0;
                            cursorLocation = 0;
                        }
                    }
                }
                // Enemy ABMs meet the submarine missiles. The smaller of ABMs and missiles fire;
                // each is spent and kills on 6 in 10. If all missiles are stopped, landing is
                // skipped.
                if (gamePhase == 82)
                {
                    cursorField = 0;
                    if (enemyABMsActive < 1)
                        gamePhase = 83;
                    allocatedABMs = enemyABMsActive;
                    if (enemyABMsActive > 0 &&
                        enemyABMsActive > missilesAirborne)
                    {
                        allocatedABMs = missilesAirborne;
                    }
                    for (int abm = 1; abm < allocatedABMs + 1; abm++)
                    {
                        enemyABMsActive--;
                        dice1 = generator.Next(10);
                        if (dice1 < 6) //missile destroyed
                        {
                            missilesAirborne--;
                            missilesIntercepted++;
                        }
                    }
                    gamePhase = 83;
                    if (missilesAirborne < 1)
                    {
                        gamePhase = 84;
                    }
                }
                //---assess if missiles land---
                if (gamePhase == 83)
                {
                    // Submarine missiles hit their cell on 9 in 10 and otherwise scatter. The
                    // landing loop reads the first missilesAirborne target slots, so interceptions
                    // remove the last-chosen targets. For example, with 4 aimed and 1 intercepted,
                    // slots 0 to 2 land.
                    cursorField = 0;
                    for (int landed = 0; landed < missilesAirborne; landed++)
                    {
                        dice1 = generator.Next(10);
                        if (dice1 < 9) //bulls eye, target area nuked
                        {
                            int targetArea = playerMissileTargets[landed];
                            if ((enemyActualMapObjects[targetArea] > 1) &&
                                (enemyActualMapObjects[targetArea] < 6))
                                enemyBasesWaiting--;
                            enemyMapObjects[targetArea] = 6;
                            enemyActualMapObjects[targetArea] = 6;
                            enemyVisableMap[targetArea] = 1;
                        }
                        if (dice1 > 8) //miss, lookup destination and launch again
                        {
                            //missile zones lookup
                            int areaLocation = playerMissileTargets[landed];
                            int zoneLookup = areaMissZones[areaLocation];
                            if (zoneLookup == 1)
                            {
                                dice2 = generator.Next(8);
                                areaLocation = areaLocation + missZone1[dice2];
                            }
                            if (zoneLookup == 2)
                            {
                                dice2 = generator.Next(5);
                                areaLocation = areaLocation + missZone2[dice2];
                            }
                            if (zoneLookup == 3)
                            {
                                dice2 = generator.Next(5);
                                areaLocation = areaLocation + missZone3[dice2];
                            }
                            if (zoneLookup == 4)
                            {
                                dice2 = generator.Next(5);
                                areaLocation = areaLocation + missZone4[dice2];
                            }
                            if (zoneLookup == 5)
                            {
                                dice2 = generator.Next(5);
                                areaLocation = areaLocation + missZone5[dice2];
                            }
                            if (zoneLookup == 6)
                            {
                                dice2 = generator.Next(3);
                                areaLocation = areaLocation + missZone6[dice2];
                            }
                            if (zoneLookup == 7)
                            {
                                dice2 = generator.Next(3);
                                areaLocation = areaLocation + missZone7[dice2];
                            }
                            if (zoneLookup == 8)
                            {
                                dice2 = generator.Next(3);
                                areaLocation = areaLocation + missZone8[dice2];
                            }
                            if (zoneLookup == 9)
                            {
                                dice2 = generator.Next(3);
                                areaLocation = areaLocation + missZone9[dice2];
                            }
                            if ((enemyActualMapObjects[areaLocation] > 1) &&
                                (enemyActualMapObjects[areaLocation] < 6))
                                enemyBasesWaiting--;
                            enemyMapObjects[areaLocation] = 6;
                            enemyActualMapObjects[areaLocation] = 6;
                            enemyVisableMap[areaLocation] = 1;
                        }
                    }
                    gamePhase = 84;
                    pauseTimer = 0;
                    nukeBlast.Play(volume, pitch, pan);
                }
                // The result stays for 241 frames; then marks and slots are cleared and subs at
                // sea are recounted from queue slots 0 to 4. Enemy subs come next, or the turn
                // ends (100) if none are due.
                if (gamePhase == 84)
                {
                    cursorField = 0;
                    pauseTimer++;
                    missilesAirborne = 0;
                    if (pauseTimer > 240)
                    {
                        pauseTimer = 0;
                        playerAction = 0;
                        missilesInSilo = 0;
                        missilesIntercepted = 0;
                        missilesAirborne = 0;
                        for (int count = 0; count < 64; count++)
                        {
                            areaTargetedMap[count] = 0;
                        }
                        for (int missile = 0; missile < 7; missile++)
                        {
                            playerMissileTargets[missile] = -1;
                        }
                        gamePhase = 90;
                        subsAtSea = 0;
                        for (int countup = 0; countup < 5; countup++)
                        {
                            subsAtSea = subsAtSea + playerSubsTravel[countup];
                        }
                        if (enemySubsTravel[0] == 0)
                            gamePhase = 100;
                    }
                }
                //---assess if enemy submarine missiles launch---
                if (gamePhase == 90)
                {
                    // Each enemy sub due this turn fires a missile. missilesAirborne holds the
                    // salvo size for the counter, and enemyMissilesLaunched the number left to
                    // aim.
                    cursorField = 0;
                    if (enemySubsTravel[0] == 0)
                        gamePhase = 100;
                    if (enemySubsTravel[0] > 0)
                    {
                        gamePhase = 91;
                        missilesAirborne = enemySubsTravel[0];
                        enemyMissilesLaunched = missilesAirborne;
                        missilesIntercepted = 0;
                        dice1 = 0;
                        cursorField = 0;
                        cursorLocation = 0;
                        for (int count = 0; count < missilesAirborne; count++)
                        {
                            enemyMissileTargets[count] = -1;
                        }
                    }
                }
                // Player ABMs meet them; each is spent and kills on 6 in 10.
                if (gamePhase == 91)
                {
                    cursorField = 0;
                    missilesIntercepted = 0;
                    if (enemyMissilesLaunched < 1)
                        gamePhase = 100;
                    if (enemyMissilesLaunched > 0)
                    {
                        dice2 = 0;
                        if (ABMsActive < 1)
                            gamePhase = 92;
                        allocatedABMs = ABMsActive;
                        if (ABMsActive > 0 &&
                            ABMsActive > enemyMissilesLaunched)
                        {
                            allocatedABMs = enemyMissilesLaunched;
                        }
                        if (ABMsActive > 0)
                        {
                            for (int abm = 0; abm < allocatedABMs; abm++)
                            {
                                ABMsActive--;
                                dice1 = generator.Next(10);
                                if (dice1 < 6) //missile destroyed
                                {
                                    enemyMissilesLaunched--;
                                    missilesIntercepted++;
                                }
                            }
                        }
                        gamePhase = 92;
                        impatienceTimer = 0;
                        if (enemyMissilesLaunched < 1)
                        {
                            gamePhase = 100;
                        }
                    }
                }
                //---assess if enemy missiles land---
                if (gamePhase == 92)
                {
                    // Aiming works as in gamePhase 51, with dice2 kept between 0 and 14 to match
                    // the 15-entry target array. Landing hits on 9 in 10 and otherwise scatters.
                    cursorField = 0;
                    impatienceTimer++;
                    if (dice2 < 0)
                        dice2 = 0;
                    if (dice2 > 14)
                        dice2 = 14;

                    //---missile targeting species---
                    if (USSRseesUSA)
                    {
                        dice1 = generator.Next(64);
                        if ((playerVisableMap[dice1] == 1) && (playerMapObjects[dice1] > 0) &&
                            (playerMapObjects[dice1] < 6))
                        {
                            enemyMissileTargets[dice2] = dice1;
                            dice2++;
                            impatienceTimer = 0;
                        }
                    }
                    if ((USSRseesUSA == false) || (impatienceTimer > 20))
                    {
                        dice1 = generator.Next(64);
                        if (playerMapObjects[dice1] != 6) //don't target already bombed areas
                        {
                            enemyMissileTargets[dice2] = dice1;
                            dice2++;
                            impatienceTimer = 0;
                        }
                    }
                    if (dice2 == enemyMissilesLaunched)
                    {
                        for (int landed = 0; landed < enemyMissilesLaunched; landed++)
                        {
                            dice1 = generator.Next(10);
                            if (dice1 < 9) //bulls eye, target area nuked
                            {
                                int targetArea = enemyMissileTargets[landed];
                                playerMapObjects[targetArea] = 6;
                                playerVisableMap[targetArea] = 1;
                            }
                            if (dice1 > 8) //miss, lookup destination and launch again
                            {
                                //missile zones lookup
                                int areaLocation = enemyMissileTargets[landed];
                                int zoneLookup = areaMissZones[areaLocation];
                                if (zoneLookup == 1)
                                {
                                    dice3 = generator.Next(8);
                                    areaLocation = areaLocation + missZone1[dice3];
                                }
                                if (zoneLookup == 2)
                                {
                                    dice3 = generator.Next(5);
                                    areaLocation = areaLocation + missZone2[dice3];
                                }
                                if (zoneLookup == 3)
                                {
                                    dice3 = generator.Next(5);
                                    areaLocation = areaLocation + missZone3[dice3];
                                }
                                if (zoneLookup == 4)
                                {
                                    dice3 = generator.Next(5);
                                    areaLocation = areaLocation + missZone4[dice3];
                                }
                                if (zoneLookup == 5)
                                {
                                    dice3 = generator.Next(5);
                                    areaLocation = areaLocation + missZone5[dice3];
                                }
                                if (zoneLookup == 6)
                                {
                                    dice3 = generator.Next(3);
                                    areaLocation = areaLocation + missZone6[dice3];
                                }
                                if (zoneLookup == 7)
                                {
                                    dice3 = generator.Next(3);
                                    areaLocation = areaLocation + missZone7[dice3];
                                }
                                if (zoneLookup == 8)
                                {
                                    dice3 = generator.Next(3);
                                    areaLocation = areaLocation + missZone8[dice3];
                                }
                                if (zoneLookup == 9)
                                {
                                    dice3 = generator.Next(3);
                                    areaLocation = areaLocation + missZone9[dice3];
                                }
                                playerMapObjects[areaLocation] = 6;
                                playerVisableMap[areaLocation] = 1;
                            }
                        }
                        gamePhase = 93;
                        pauseTimer = 0;
                        impatienceTimer = 0;
                        nukeBlast.Play(volume, pitch, pan);
                    }
                }
                // The result stays for 241 frames, then the enemy target slots are cleared and the
                // turn ends.
                if (gamePhase == 93)
                {
                    cursorField = 0;
                    pauseTimer++;
                    if (pauseTimer > 240)
                    {
                        pauseTimer = 0;
                        playerAction = 0;
                        enemyMissilesLaunched = 0;
                        missilesIntercepted = 0;
                        gamePhase = 100;
                        for (int missile = 0; missile < 7; missile++)
                        {
                            enemyMissileTargets[missile] = -1;
                        }
                    }
                }
                // End of turn. Bomber queue slots 1 to 3 move down with slot 3 emptied, and sub
                // queue slots 1 to 4 move down with slot 4 emptied. Strike flags and salvo counts
                // are cleared and population is recounted: 1 per undestroyed cell and 10 per city.
                // For example, 5 cities and 45 other undestroyed cells give 5 * 10 + 45 = 95.
                if (gamePhase == 100)//---reset turn conditions---
                {
                    cursorField = 0;
                    for (int count = 0; count < 3; count++)
                    {
                        playerBombersFlying[count] = playerBombersFlying[count + 1];
                        enemyBombersFlying[count] = enemyBombersFlying[count + 1];
                    }
                    playerBombersFlying[3] = 0;
                    enemyBombersFlying[3] = 0;
                    for (int count = 0; count < 4; count++)
                    {
                        playerSubsTravel[count] = playerSubsTravel[count + 1];
                        enemySubsTravel[count] = enemySubsTravel[count + 1];
                    }
                    playerSubsTravel[4] = 0;
                    enemySubsTravel[4] = 0;
                    usaFirstStrike = false;
                    ussrFirstStrike = false;
                    missilesAirborne = 0;
                    enemyMissilesAirbourne = 0;
                    missilesInSilo = 0;
                    enemyMissilesLaunched = 0;
                    missilesIntercepted = 0;
                    playerPopulation = 0;
                    enemyPopulation = 0;
                    playerBasesLeft = 0;
                    enemyBasesLeft = 0;
                    for (int count = 0; count < 64; count++)
                    {
                        // The enemy also gains sight of the player once any visible player cell
                        // holds something intact.
                        if (playerVisableMap[count] == 1 && playerMapObjects[count] > 0 && playerMapObjects[count] < 6)
                            USSRseesUSA = true;
                        if (playerMapObjects[count] < 6)
                            playerPopulation++;
                        if (playerMapObjects[count] == 1)
                            playerPopulation = playerPopulation + 9;
                        if (enemyMapObjects[count] < 6)
                            enemyPopulation++;
                        if (enemyMapObjects[count] == 1)
                            enemyPopulation = enemyPopulation + 9;
                    }
                    gamePhase = 101;
                }
                // The population panel stays for 241 frames, then the bomber and sub counters are
                // refreshed and the war is assessed (102).
                if (gamePhase == 101)
                {
                    cursorField = 0;
                    pauseTimer++;
                    if (pauseTimer > 240)
                    {
                        pauseTimer = 0;
                        playerAction = 0;
                        enemyMissilesLaunched = 0;
                        missilesIntercepted = 0;
                        cursorField = 1;
                        cursorLocation = 0;
                        fightersDestroyed = 0;
                        bombersDestroyed = 0;
                        gamePhase = 102;
                        bombersAirborne = 0;
                        subsAtSea = 0;
                        for (int countup = 0; countup < 4; countup++)
                        {
                            bombersAirborne = bombersAirborne + playerBombersFlying[countup];
                        }
                        for (int countup = 0; countup < 5; countup++)
                        {
                            subsAtSea = subsAtSea + playerSubsTravel[countup];
                        }
                    }
                }
            }
            // War assessment. It sits outside the play-screen block, so it runs on whatever screen
            // is showing. It copies destroyed cells across the two enemy maps, then counts bases
            // and cities.
            if (gamePhase == 102)
            {
                cursorField = 0;
                playerCitiesLeft = 0;
                enemyCitiesLeft = 0;
                playerBasesLeft = 0;
                enemyBasesLeft = 0;
                playerWeaponsLeft = false;
                enemyWeaponsLeft = false;
                for (int x = 0; x < 64; x++)
                {
                    if (enemyMapObjects[x] == 6)
                        enemyActualMapObjects[x] = 6;
                    if (enemyActualMapObjects[x] == 6)
                        enemyMapObjects[x] = 6;
                    if (enemyActualMapObjects[x] > 1 && enemyActualMapObjects[x] <6)
                    {
                        enemyBasesLeft++;
                        enemyWeaponsLeft = true;
                    }
                    if (enemyActualMapObjects[x] == 1)
                        enemyCitiesLeft++;
                    if (playerMapObjects[x] > 1 && playerMapObjects[x] < 6)
                    {
                        playerBasesLeft++;
                        playerWeaponsLeft = true;
                    }
                    if (playerMapObjects[x] == 1)
                        playerCitiesLeft++;
                }
                // Bombers or subs still queued keep a side armed even with no bases left. If both
                // are armed, the next turn starts (21). If only the player is armed the ending is
                // 120, if only the enemy 121, and if neither 122.
                if (playerWeaponsLeft == false)
                {
                    for (int x = 0; x < 5; x++)
                    {
                        if (playerBombersFlying[x] > 0)
                            playerWeaponsLeft = true;
                    }
                    for (int x = 0; x < 6; x++)
                    {
                        if (playerSubsTravel[x] > 0)
                            playerWeaponsLeft = true;
                    }
                }
                if (enemyWeaponsLeft == false)
                {
                    for (int x = 0; x < 5; x++)
                    {
                        if (enemyBombersFlying[x] > 0)
                            enemyWeaponsLeft = true;
                    }
                    for (int x = 0; x < 6; x++)
                    {
                        if (enemySubsTravel[x] > 0)
                            enemyWeaponsLeft = true;
                    }
                }
                if (playerWeaponsLeft && enemyWeaponsLeft)
                    gamePhase = 21;
                if (playerWeaponsLeft && enemyWeaponsLeft == false)
                    gamePhase = 120;
                if (playerWeaponsLeft == false && enemyWeaponsLeft)
                    gamePhase = 121;
                if (playerWeaponsLeft == false && enemyWeaponsLeft == false)
                    gamePhase = 122;
                if (gamePhase > 21)
                    pauseTimer = 0;
                // From the fifth hot-war turn, a peace roll decides who may offer peace: 0 to 99,
                // minus 2 per turn, minus (125 - enemy population). Under 41 the enemy offers
                // (110); otherwise the player is asked (112). For example, at turn 5 with enemy
                // population 80, any roll up to 95 brings an offer.
                HWturnsPassed++;
                if (gamePhase == 21 && HWturnsPassed > 4)
                {
                    dice1 = generator.Next(100);
                    dice1 = dice1 - (HWturnsPassed * 2);
                    dice1 = dice1 - (125 - enemyPopulation);
                    if (dice1 < 41)
                        gamePhase = 110;
                    if (gamePhase == 21)
                    {
                        gamePhase = 112;
                    }
                }
            }
            // Enemy peace offer with the refuse option highlighted: right moves to accept (111),
            // and A refuses (114).
            if (gamePhase == 110)//---end war--peace declare--
            {
                if (playerAction == 2)
                {
                    playerAction = 0;
                    gamePhase = 111;
                }
                if (playerAction == 5)
                {
                    pauseTimer = 0;
                    gamePhase = 114;
                }
                if (playerAction != 0)
                    playerAction = 0;
            }
            // Accept highlighted: left goes back to refuse, and A accepts and ends the war (115).
            if (gamePhase == 111)//---end war yes--peace declare--
            {
                if (playerAction == 4)
                {
                    playerAction = 0;
                    gamePhase = 110;
                }
                if (playerAction == 5)
                {
                    pauseTimer = 0;
                    gamePhase = 115;
                }
                if (playerAction != 0)
                    playerAction = 0;
            }
            // The player's own offer prompt with the decline option highlighted: A keeps fighting,
            // and right moves to offering peace.
            if (gamePhase == 112)//---peace declare---
            {
                if (playerAction == 2)
                {
                    playerAction = 0;
                    gamePhase = 113;
                }
                if (playerAction == 5)
                {
                    playerAction = 0;
                    gamePhase = 21;
                }
                if (playerAction != 0)
                    playerAction = 0;
            }
            // Offering rolls like the enemy's offer but against 51. For example, at turn 6 with
            // enemy population 100, the roll minus 12 minus 25 is under 51 for rolls up to 87.
            if (gamePhase == 113)//---peace declare yes---
            {
                if (playerAction == 4)
                {
                    playerAction = 0;
                    gamePhase = 112;
                }
                if (playerAction == 5)
                {
                    playerAction = 0;
                    gamePhase = 114; //failed attempt
                    dice1 = generator.Next(100);
                    dice1 = dice1 - (HWturnsPassed * 2);
                    dice1 = dice1 - (125 - enemyPopulation);
                    if (dice1 < 51)
                        gamePhase = 115; //successful attempt
                }
                if (playerAction != 0)
                    playerAction = 0;
            }
            // The refusal notice counts its 241 frames only on the play screen, then the next
            // hot-war turn begins.
            if (gamePhase == 114 && showScreen == 100)//---peace declined---
            {
                pauseTimer++;
                if (pauseTimer > 240)
                {
                    pauseTimer = 0;
                    gamePhase = 21;
                }
                if (playerAction != 0)
                    playerAction = 0;
            }
            // The acceptance notice stays for 241 frames, then the game-over screen scores the
            // result.
            if (gamePhase == 115 && showScreen == 100)//---peace accepted---
            {
                pauseTimer++;
                if (pauseTimer > 240)
                {
                    pauseTimer = 0;
                    showScreen = 90;
                }
                if (playerAction != 0)
                    playerAction = 0;
            }
            //---ending the game---
            if ((gamePhase == 120 || gamePhase == 121 || gamePhase == 122) && showScreen == 100)
            {
                // The ending notices count 241 frames only on the play screen, then the game-over
                // screen takes over and the theme restarts.
                cursorField = 0;
                pauseTimer++;
                if (pauseTimer > 240)
                {
                    pauseTimer = 0;
                    showScreen = 90;
                    MediaPlayer.Play(nukeWarTheme);
                }
            }
            // The blink counter runs on every screen and wraps after 60, shared by all cursors.
            cursorFlashTimer++;
            if (cursorFlashTimer > 60)
                cursorFlashTimer = 0;
            base.Update(gameTime);
        }

        

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Draws from the same showScreen and gamePhase values that Update sets. Each layer is
            // its own Begin and End in Immediate mode, so sprites land in call order: background,
            // text panel, player grid, enemy grid, target marks, digits, overlays, cursors, and
            // last the border frame on every screen but the logo.
            GraphicsDevice.Clear(Color.CornflowerBlue);

            if (showScreen == 0)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(logoScreen, BGposition, Color.White);
                spriteBatch.End();
            }

            if (showScreen == 1)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(titleScreen, BGposition, Color.White);
                spriteBatch.End();
            }

            if (showScreen == 10)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                // Trial and full versions use different menu art for the same four menu items.
                if (!Guide.IsTrialMode)
                {
                    //--original game button-
                    spriteBatch.Draw(gameStartScreen1, BGposition, Color.White);
                }
                if (Guide.IsTrialMode)
                {
                    //---demoware button---
                    spriteBatch.Draw(gameStartDemoScreen1, BGposition, Color.White);
                }
                spriteBatch.End();
            }
            if (showScreen == 11)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (!Guide.IsTrialMode)
                {
                    //--original game button-
                    spriteBatch.Draw(gameStartScreen2, BGposition, Color.White);
                }
                if (Guide.IsTrialMode)
                {
                    //---demoware button---
                    spriteBatch.Draw(gameStartDemoScreen2, BGposition, Color.White);
                }
                spriteBatch.End();
            }
            if (showScreen == 12)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (!Guide.IsTrialMode)
                {
                    //--original game button-
                    spriteBatch.Draw(gameStartScreen3, BGposition, Color.White);
                }
                if (Guide.IsTrialMode)
                {
                    //---demoware button---
                    spriteBatch.Draw(gameStartDemoScreen3, BGposition, Color.White);
                }
                spriteBatch.End();
            }
            if (showScreen == 13)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (!Guide.IsTrialMode)
                {
                    //--original game button-
                    spriteBatch.Draw(gameStartScreen4, BGposition, Color.White);
                }
                if (Guide.IsTrialMode)
                {
                    //---demoware button---
                    spriteBatch.Draw(gameStartDemoScreen4, BGposition, Color.White);
                }
                spriteBatch.End();
            }
            if (showScreen == 20)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(gameOptionsScreen1, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 21)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(gameOptionsScreen2, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 22)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(gameOptionsScreen3, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 23)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(gameOptionsScreen4, BGposition, Color.White);
                spriteBatch.End();
            }
            // Check marks are drawn over whichever option page is showing, one for each setting
            // that is on.
            if (showScreen > 19 && showScreen < 24)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                Vector2 checkMarkPosition = new Vector2(844, 161);
                if (accidentOption > 0)
                {
                    spriteBatch.Draw(checkMarkIcon, checkMarkPosition, Color.White);
                }
                checkMarkPosition = new Vector2(844, 303);
                if (abmBomberOption > 0)
                {
                    spriteBatch.Draw(checkMarkIcon, checkMarkPosition, Color.White);
                }
                checkMarkPosition = new Vector2(844, 438);
                if (worldOpinionOption > 0)
                {
                    spriteBatch.Draw(checkMarkIcon, checkMarkPosition, Color.White);
                }
                spriteBatch.End();
            }
            if (showScreen == 40)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen1, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 41)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen1b, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 42)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen2, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 43)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen3, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 44)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen4, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 45)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen5, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 46)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen6, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 47)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen7, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 48)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen8, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 49)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen9, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 50)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(HTPscreen10, BGposition, Color.White);
                spriteBatch.End();
            }
            // The help navigation is one of three pre-drawn button bars, each with back, previous
            // or next highlighted.
            if (showScreen > 39 && showScreen < 51)
            {
                Vector2 HTPcursorPosition = new Vector2(52, 612);
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (cursorLocation == 0)
                {
                    spriteBatch.Draw(HTPcursor1, HTPcursorPosition, Color.White);
                }
                if (cursorLocation == 1)
                {
                    spriteBatch.Draw(HTPcursor2, HTPcursorPosition, Color.White);
                }
                if (cursorLocation == 2)
                {
                    spriteBatch.Draw(HTPcursor3, HTPcursorPosition, Color.White);
                }
                spriteBatch.End();
            }
            // Both purchase-failure screens use the same image.
            if (showScreen == 60 || showScreen == 82)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(purchaseFailScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 65)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(creditsScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 70)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(pauseScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 80)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(demoEndScreen1, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 81)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(demoEndScreen2, BGposition, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 90)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                spriteBatch.Draw(gameOverScreen, BGposition, Color.White);
                spriteBatch.End();
            }
            // Population in three digits: hundreds = value / 100, tens = remainder / 10, and ones
            // = what is left. For example, 136 becomes 1, 3 and 6, drawn 30 pixels apart.
            if (showScreen == 90)
            {
                 spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                Vector2 digit1Position = new Vector2(667, 192);
                int digit1 = playerPopulation / 100;
                Rectangle digit = new Rectangle(digit1 * 30, 0, 30, 40);
                spriteBatch.Draw(standardDigits, digit1Position, digit, Color.White);
                Vector2 digit2Position = new Vector2(697, 192);
                int digit2 = playerPopulation - (digit1 * 100);
                digit2 = digit2 / 10;
                digit = new Rectangle(digit2 * 30, 0, 30, 40);
                spriteBatch.Draw(standardDigits, digit2Position, digit, Color.White);
                Vector2 digit3Position = new Vector2(727, 192);
                int digit3 = playerPopulation - (digit1 * 100);
                digit3 -= digit2 * 10;
                digit = new Rectangle(digit3 * 30, 0, 30, 40);
                spriteBatch.Draw(standardDigits, digit3Position, digit, Color.White);
                spriteBatch.End();
            }
            if (showScreen == 90)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                Vector2 digit1Position = new Vector2(667, 247);
                int digit1 = enemyPopulation / 100;
                Rectangle digit = new Rectangle(digit1 * 30, 0, 30, 40);
                spriteBatch.Draw(standardDigits, digit1Position, digit, Color.White);
                Vector2 digit2Position = new Vector2(697, 247);
                int digit2 = enemyPopulation - (digit1 * 100);
                digit2 = digit2 / 10;
                digit = new Rectangle(digit2 * 30, 0, 30, 40);
                spriteBatch.Draw(standardDigits, digit2Position, digit, Color.White);
                Vector2 digit3Position = new Vector2(727, 247);
                int digit3 = enemyPopulation - (digit1 * 100);
                digit3 -= digit2 * 10;
                digit = new Rectangle(digit3 * 30, 0, 30, 40);
                spriteBatch.Draw(standardDigits, digit3Position, digit, Color.White);
                spriteBatch.End();
            }
            // With the option off, the neutral opinion panel shows whatever the score.
            if (showScreen == 90)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                Vector2 worldOpinionPosition = new Vector2(613, 335);
                if (worldOpinionOption == 0)
                    spriteBatch.Draw(worldOpinionNone, worldOpinionPosition, Color.White);
                if (worldOpinion == 0 && worldOpinionOption == 1)
                    spriteBatch.Draw(worldOpinionNone, worldOpinionPosition, Color.White);
                if (worldOpinion > 0 && worldOpinionOption == 1)
                    spriteBatch.Draw(worldOpinionUSA, worldOpinionPosition, Color.White);
                if (worldOpinion < 0  && worldOpinionOption == 1)
                    spriteBatch.Draw(worldOpinionUSSR, worldOpinionPosition, Color.White);
                spriteBatch.End();
            }
            // The neutral verdict needs a draw with at least one side above 30; when both sides
            // are under 31, the mutual-destruction image shows instead.
            if (showScreen == 90)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                Vector2 victoryPosition = new Vector2(172, 512);
                if (victoryLevel == 0 && (playerPopulation > 30 || enemyPopulation > 30))
                    spriteBatch.Draw(victoryNone, victoryPosition, Color.White);
                if (victoryLevel == 1)
                    spriteBatch.Draw(victoryUSA1, victoryPosition, Color.White);
                if (victoryLevel > 1)
                    spriteBatch.Draw(victoryUSA2, victoryPosition, Color.White);
                if (victoryLevel == -1)
                    spriteBatch.Draw(victoryUSSR1, victoryPosition, Color.White);
                if (victoryLevel < -1)
                    spriteBatch.Draw(victoryUSSR2, victoryPosition, Color.White);
                if (playerPopulation < 31 && enemyPopulation < 31)
                    spriteBatch.Draw(victroyMAD, victoryPosition, Color.White);
                spriteBatch.End();
            }
            // Play background by phase: the normal board for setup, the yearly choice and the
            // accident check (200); the spying and base-choice boards; the enemy-turn board for 10
            // to 13; declaration notices for 14 to 19; the accident board above 200; and the
            // hot-war board from 20 to 199.
            if (showScreen == 100)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase < 2 || gamePhase == 200)
                    spriteBatch.Draw(GameBoard1, BGposition, Color.White);
                if (gamePhase == 3)
                    spriteBatch.Draw(GameBoardSpying1, BGposition, Color.White);
                if (gamePhase == 4 || gamePhase == 5 || gamePhase == 6 || gamePhase == 7)
                    spriteBatch.Draw(GameBoardSelectBase, BGposition, Color.White);
                if (gamePhase > 9 && gamePhase < 14)
                    spriteBatch.Draw(GameBoardUSSRaction1, BGposition, Color.White);
                if (gamePhase == 14)
                    spriteBatch.Draw(GameBoardUSAdeclaresWar1, BGposition, Color.White);
                if (gamePhase == 15)
                    spriteBatch.Draw(GameBoardUSSRdeclaresWar1, BGposition, Color.White);
                if (gamePhase == 16)
                    spriteBatch.Draw(GameBoardUSSRdeclaresWar2, BGposition, Color.White);
                if (gamePhase == 17)
                    spriteBatch.Draw(GameBoardUSSRdeclaresWar3, BGposition, Color.White);
                if (gamePhase == 18)
                    spriteBatch.Draw(GameBoardUSAdeclaresWar2, BGposition, Color.White);
                if (gamePhase == 19)
                    spriteBatch.Draw(GameBoardUSAdeclaresWar3, BGposition, Color.White);
                if (gamePhase > 200)
                    spriteBatch.Draw(GameBoardAccident, BGposition, Color.White);
                if (gamePhase > 19 && gamePhase < 200)
                    spriteBatch.Draw(GameBoardHotWarBasic, BGposition, Color.White);
                spriteBatch.End();
                // Hot-war text panels are chosen by phase range and drawn over the background at
                // HotWarTextPosition.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase == 20 || gamePhase == 21)
                    spriteBatch.Draw(GameBoardHotWarChooseBase, HotWarTextPosition, Color.White);
                if (gamePhase == 22)
                    spriteBatch.Draw(GameBoardHotWarChooseTargets, HotWarTextPosition, Color.White);
                if (gamePhase == 23)
                    spriteBatch.Draw(GameBoardHotWarUSAChooseFighters, HotWarTextPosition, Color.White);
                if (gamePhase == 24)
                    spriteBatch.Draw(GameBoardHotWarUSALaunchSubs, HotWarTextPosition, Color.White);
                if (gamePhase == 25)
                    spriteBatch.Draw(GameBoardHotWarUSAsetABMs, HotWarTextPosition, Color.White);
                if (gamePhase == 30 || gamePhase == 31)
                    spriteBatch.Draw(GameBoardHotWarUSSRaction, HotWarTextPosition, Color.White);
                if (gamePhase == 40 || gamePhase == 41 || gamePhase == 42)
                    spriteBatch.Draw(GameBoardHotWarUSAMissilesLanding, HotWarTextPosition, Color.White);
                if (gamePhase > 49 && gamePhase < 60)
                    spriteBatch.Draw(GameBoardHotWarUSSRmisslesLanding, HotWarTextPosition, Color.White);
                if (gamePhase > 59 && gamePhase < 70)
                    spriteBatch.Draw(GameBoardHotWarUSABombersAttacking, HotWarTextPosition, Color.White);
                if (gamePhase > 69 && gamePhase < 80)
                    spriteBatch.Draw(GameBoardHotWarUSSRBombersAttacking, HotWarTextPosition, Color.White);
                if (gamePhase > 79 && gamePhase < 82)
                    spriteBatch.Draw(GameBoardHotWarUSASubsAttacking1, HotWarTextPosition, Color.White);
                if (gamePhase > 81 && gamePhase < 90)
                    spriteBatch.Draw(GameBoardHotWarUSASubsAttacking2, HotWarTextPosition, Color.White);
                if (gamePhase > 89 && gamePhase < 100)
                    spriteBatch.Draw(GameBoardHotWarUSSRSubsAttacking, HotWarTextPosition, Color.White);
                if (gamePhase > 99 && gamePhase < 110)
                    spriteBatch.Draw(GameBoardHotWarPopulationRemaining, HotWarTextPosition, Color.White);
                if (gamePhase == 110)
                    spriteBatch.Draw(GameBoardHotWarUSSRpeaceNo, HotWarTextPosition, Color.White);
                if (gamePhase == 111)
                    spriteBatch.Draw(GameBoardHotWarUSSRpeaceYes, HotWarTextPosition, Color.White);
                if (gamePhase == 112)
                    spriteBatch.Draw(GameBoardHotWarUSApeaceNo, HotWarTextPosition, Color.White);
                if (gamePhase == 113)
                    spriteBatch.Draw(GameBoardHotWarUSApeaceYes, HotWarTextPosition, Color.White);
                if (gamePhase == 114)
                    spriteBatch.Draw(GameBoardHotWarPeaceDeny, HotWarTextPosition, Color.White);
                if (gamePhase == 115)
                    spriteBatch.Draw(GameBoardHotWarPeaceAccept, HotWarTextPosition, Color.White);
                if (gamePhase == 120)
                    spriteBatch.Draw(GameBoardHotWarEnding1, HotWarTextPosition, Color.White);
                if (gamePhase == 121)
                    spriteBatch.Draw(GameBoardHotWarEnding2, HotWarTextPosition, Color.White);
                if (gamePhase == 122)
                    spriteBatch.Draw(GameBoardHotWarEnding3, HotWarTextPosition, Color.White);

                spriteBatch.End();


                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                // Player grid: row = index / 8 and column = remainder, then x = 97 + 50 * column
                // and y = 112 + 50 * row. The sprite frame is the cell code * 50. For example,
                // cell 19 is row 2, column 3, drawn at (247, 212).
                for (int location = 0; location < 64; location++)
                {   //---draws player side game pieces---
                    int y = location / 8;
                    int x = location - (y * 8);
                    //---convert to more useful pixel locations---
                    y = y * 50;
                    y = y + 112;
                    x = x * 50;
                    x = x + 97;
                    Vector2 playGridSquarePosition = new Vector2(x, y);
                    int mapObject = playerMapObjects[location];
                    Rectangle playGridSquare = new Rectangle(mapObject * 50, 0, 50, 50);
                    if (graphicVersion == 0)
                        spriteBatch.Draw(GamePieceSpriteSheet1, playGridSquarePosition, playGridSquare, Color.White);
                    if (graphicVersion == 1)
                        spriteBatch.Draw(GamePieceSpriteSheet2, playGridSquarePosition, playGridSquare, Color.White);
                }
                spriteBatch.End();

                //---draws enemy side game pieces---
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                // Enemy grid at x = 777 + 50 * column and y = 111 + 50 * row. Visible cells show
                // their piece from the player's view of the enemy board; all others show the
                // unknown square.
                for (int location = 0; location < 64; location++)
                {
                    if (enemyVisableMap[location] == 1)
                    {
                        int y = location / 8;
                        int x = location - (y * 8);
                        //---convert to more useful pixel locations---
                        y = y * 50;
                        y = y + 111;
                        x = x * 50;
                        x = x + 777;
                        Vector2 enemyGridSquarePosition = new Vector2(x, y);
                        int mapObject = enemyMapObjects[location];
                        Rectangle enemyGridSquare = new Rectangle(mapObject * 50, 0, 50, 50);



                        if (graphicVersion == 0)
                            spriteBatch.Draw(GamePieceSpriteSheet1, enemyGridSquarePosition, enemyGridSquare, Color.White);
                        if (graphicVersion == 1)
                            spriteBatch.Draw(GamePieceSpriteSheet2, enemyGridSquarePosition, enemyGridSquare, Color.White);
                    }
                    if (enemyVisableMap[location] == 0)
                    {
                        int y = location / 8;
                        int x = location - (y * 8);
                        //---convert to more useful pixel locations---
                        y = y * 50;
                        y = y + 111;
                        x = x * 50;
                        x = x + 777;
                        Vector2 unknownGridSquarePosition = new Vector2(x, y);
                        spriteBatch.Draw(GamePieceUnknownSquare, unknownGridSquarePosition, Color.White);
                    }
                }
                spriteBatch.End();
                
                // Target marks show while aiming (22, 81) and during the enemy-action wait while
                // missiles are in flight. The marker frame is (times targeted - 1) * 50.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase == 22 || gamePhase == 81 || (gamePhase == 30 && missilesAirborne > 0))
                {
                    for (int location = 0; location < 64; location++)
                    {
                        if (areaTargetedMap[location] > 0)
                        {
                            int y = location / 8;
                            int x = location - (y * 8);
                            //---convert to more useful pixel locations---
                            y = y * 50;
                            y = y + 111;
                            x = x * 50;
                            x = x + 777;
                            Vector2 playGridSquarePosition = new Vector2(x, y);
                            int count = areaTargetedMap[location];
                            count--;
                            Rectangle playGridSquare = new Rectangle(count * 50, 0, 50, 50);
                            spriteBatch.Draw(GamePieceTargets, playGridSquarePosition, playGridSquare, Color.White);
                        }
                    }
                }
                spriteBatch.End();
                // Year in two digits: tens = year / 10 and ones = year - 10 * tens. For example,
                // 67 becomes 6 and 7.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                int yearTens = currentYear / 10;
                Rectangle digitYear = new Rectangle(yearTens * 30, 0, 30, 40);
                spriteBatch.Draw(standardDigits, year10sPosition, digitYear, Color.White);
                int yearOnes = currentYear - (yearTens * 10);
                digitYear = new Rectangle(yearOnes * 30, 0, 30, 40);
                spriteBatch.Draw(standardDigits, year1sPosition, digitYear, Color.White);
                spriteBatch.End();
                // Red single-digit readouts for the current phase: silo missiles, the fighter
                // split, subs launched, ABMs online, and intercept or loss counts. Each takes
                // frame value * 30 from the red sheet.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase == 22)
                {
                    Vector2 digitMissiles = new Vector2(887, 536);
                    Rectangle digitMissileSilos = new Rectangle(missilesInSilo * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitMissiles, digitMissileSilos, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase == 23)
                {
                    Vector2 digitFightersActive = new Vector2(980, 619);
                    Rectangle digitChooseFighter = new Rectangle(chooseFightersNum * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitFightersActive, digitChooseFighter, Color.White);
                    Vector2 digitRestFighters = new Vector2(928, 530);
                    Rectangle digitRestFighter = new Rectangle(airplanesAtBase * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitRestFighters, digitRestFighter, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase == 24)
                {
                    Vector2 digitsSubsActive = new Vector2(1042, 593);
                    Rectangle digitSubsAway = new Rectangle(subsLaunched * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitsSubsActive, digitSubsAway, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase == 25)
                {
                    Vector2 digitAMBsActive = new Vector2(1086, 597);
                    Rectangle digitABMsActive = new Rectangle(ABMsOnline * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitAMBsActive, digitABMsActive, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase == 40 || gamePhase == 41 || gamePhase == 42)
                {
                    Vector2 digitMissiles = new Vector2(992, 620);
                    Rectangle digitABMsIntercept = new Rectangle(missilesIntercepted * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitMissiles, digitABMsIntercept, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase == 50 || gamePhase == 51 || gamePhase == 52)
                {
                    Vector2 digitMissiles = new Vector2(992, 620);
                    Rectangle digitABMsIntercept = new Rectangle(missilesIntercepted * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitMissiles, digitABMsIntercept, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase > 59 && gamePhase < 80)
                {
                    Vector2 digitBombers = new Vector2(1020, 584);
                    Rectangle digitBombersDestroy = new Rectangle(bombersDestroyed * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitBombers, digitBombersDestroy, Color.White);
                    Vector2 digitFighters = new Vector2(1011, 625);
                    Rectangle digitFightersDestroy = new Rectangle(fightersDestroyed * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitFighters, digitFightersDestroy, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase == 80 || gamePhase == 81)
                {
                    Vector2 digitStats1 = new Vector2(867, 570);
                    Rectangle digitSubLaunch = new Rectangle(missilesAirborne * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitStats1, digitSubLaunch, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase > 81 && gamePhase < 90)
                {
                    Vector2 digitStats1 = new Vector2(999, 616);
                    Rectangle digitSubIntercept = new Rectangle(missilesIntercepted * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitStats1, digitSubIntercept, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase > 89 && gamePhase < 100)
                {
                    Vector2 digitStats1 = new Vector2(973, 573);
                    Rectangle digitSubLaunch = new Rectangle(missilesAirborne * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitStats1, digitSubLaunch, Color.White);
                    Vector2 digitStats2 = new Vector2(1039, 613);
                    Rectangle digitSubIntercept = new Rectangle(missilesIntercepted * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigitsRed, digitStats2, digitSubIntercept, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase > 99 && gamePhase < 110)
                {
                    Vector2 digitTens100USA = new Vector2(711, 567);
                    int count2 = playerPopulation / 100;
                    Rectangle digitUSA1 = new Rectangle(count2 * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigits, digitTens100USA, digitUSA1, Color.White);

                    Vector2 digit2USA = new Vector2(737, 567);
                    int count3 = playerPopulation - (count2 * 100);
                    count3 = count3 / 10;
                    Rectangle digitUSA2 = new Rectangle(count3 * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigits, digit2USA, digitUSA2, Color.White);

                    Vector2 digit3USA = new Vector2(763, 567);
                    int count4 = playerPopulation - (count2 * 100);
                    count4 = count4 - (count3 * 10);
                    Rectangle digitUSA3 = new Rectangle(count4 * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigits, digit3USA, digitUSA3, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase > 99 && gamePhase < 110)
                {
                    Vector2 digitTens100USSR = new Vector2(711, 612);
                    int count2 = enemyPopulation / 100;
                    Rectangle digitUSSR1 = new Rectangle(count2 * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigits, digitTens100USSR, digitUSSR1, Color.White);

                    Vector2 digit2USSR = new Vector2(737, 612);
                    int count3 = enemyPopulation - (count2 * 100);
                    count3 = count3 / 10;
                    Rectangle digitUSSR2 = new Rectangle(count3 * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigits, digit2USSR, digitUSSR2, Color.White);

                    Vector2 digit3USSR = new Vector2(763, 612);
                    int count4 = enemyPopulation - (count2 * 100);
                    count4 = count4 - (count3 * 10);
                    Rectangle digitUSSR3 = new Rectangle(count4 * 30, 0, 30, 40);
                    spriteBatch.Draw(standardDigits, digit3USSR, digitUSSR3, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                // Hot-war counters in two small digits: tens = value / 10 and ones = the
                // remainder. For example, 12 bombers becomes 1 and 2.
                if (gamePhase > 19 && gamePhase < 110)
                {
                    int count2 = missilesAirborne / 10;
                    Rectangle digitMissilesActive1 = new Rectangle(count2 * 15, 0, 15, 30);
                    spriteBatch.Draw(smallerDigits, misslesActive10sPosition, digitMissilesActive1, Color.White);

                    int count3 = missilesAirborne - (count2 * 10);
                    Rectangle digitMissilesActive2 = new Rectangle(count3 * 15, 0, 15, 30);
                    spriteBatch.Draw(smallerDigits, misslesActive1sPosition, digitMissilesActive2, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase > 19 && gamePhase < 110)
                {
                    int count2 = bombersAirborne / 10;
                    Rectangle digitBombersActive1 = new Rectangle(count2 * 15, 0, 15, 30);
                    spriteBatch.Draw(smallerDigits, bombersActive10sPosition, digitBombersActive1, Color.White);

                    int count3 = bombersAirborne - (count2 * 10);
                    Rectangle digitBombersActive2 = new Rectangle(count3 * 15, 0, 15, 30);
                    spriteBatch.Draw(smallerDigits, bombersActive1sPosition, digitBombersActive2, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase > 19 && gamePhase < 110)
                {
                    int count2 = subsAtSea / 10;
                    Rectangle digitSubsActive1 = new Rectangle(count2 * 15, 0, 15, 30);
                    spriteBatch.Draw(smallerDigits, subsActive10sPosition, digitSubsActive1, Color.White);

                    int count3 = subsAtSea - (count2 * 10);
                    Rectangle digitSubsActive2 = new Rectangle(count3 * 15, 0, 15, 30);
                    spriteBatch.Draw(smallerDigits, subsActive1sPosition, digitSubsActive2, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase > 19 && gamePhase < 110)
                {
                    int count2 = fightersActive / 10;
                    Rectangle digitFightersActive1 = new Rectangle(count2 * 15, 0, 15, 30);
                    spriteBatch.Draw(smallerDigits, fightersActive10sPosition, digitFightersActive1, Color.White);

                    int count3 = fightersActive - (count2 * 10);
                    Rectangle digitFightersActive2 = new Rectangle(count3 * 15, 0, 15, 30);
                    spriteBatch.Draw(smallerDigits, fightersActive1sPosition, digitFightersActive2, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                if (gamePhase > 19 && gamePhase < 110)
                {
                    int count2 = ABMsActive / 10;
                    Rectangle digitABMsActive1 = new Rectangle(count2 * 15, 0, 15, 30);
                    spriteBatch.Draw(smallerDigits, ABMsActive10sPosition, digitABMsActive1, Color.White);

                    int count3 = ABMsActive - (count2 * 10);
                    Rectangle digitABMsActive2 = new Rectangle(count3 * 15, 0, 15, 30);
                    spriteBatch.Draw(smallerDigits, ABMsActive1sPosition, digitABMsActive2, Color.White);
                }
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                // The submarine overlay covers the screen only while a submarine base is being
                // placed.
                if ((gamePhase == 5 || gamePhase == 7) && baseTypeChosen == 4)
                    spriteBatch.Draw(noSubZone, BGposition, Color.White);
                spriteBatch.End();
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                // Cursors by cursorField, shown in the first half of each blink cycle (timer under
                // 31): 1 on the player grid, 2 on the enemy grid, 3 on the yearly choices, 4 on
                // the base types.
                if (cursorField == 1 && cursorFlashTimer < 31)
                {
                    //---convert to grid location---
                    int y = cursorLocation / 8;
                    int x = cursorLocation - (y * 8);
                    //---convert to more useful pixel locations---
                    y = y * 50;
                    y = y + 112;
                    x = x * 50;
                    x = x + 97;
                    Vector2 gridSquarePosition = new Vector2(x, y);
                    spriteBatch.Draw(mapCursor, gridSquarePosition, Color.White);
                }
                // While a base is being placed, the second half of the cycle shows the chosen base
                // piece in the cursor cell, so the cursor alternates with a preview.
                if (cursorField == 1 && cursorFlashTimer > 30 && (gamePhase == 5 || gamePhase == 7))
                {
                    //---shows base type currently selection---
                    int y = cursorLocation / 8;
                    int x = cursorLocation - (y * 8);
                    //---convert to more useful pixel locations---
                    y = y * 50;
                    y = y + 112;
                    x = x * 50;
                    x = x + 97;
                    Vector2 generalPosition = new Vector2(x, y);
                    Rectangle gridBaseObject = new Rectangle(baseTypeChosen * 50, 0, 50, 50);
                    if (graphicVersion == 0)
                        spriteBatch.Draw(GamePieceSpriteSheet1, generalPosition, gridBaseObject, Color.White);
                    if (graphicVersion == 1)
                        spriteBatch.Draw(GamePieceSpriteSheet2, generalPosition, gridBaseObject, Color.White);
                }
                if (cursorField == 2 && cursorFlashTimer < 31)
                {
                    //---defines space to choose for nuke---
                    int y = cursorLocation / 8;
                    int x = cursorLocation - (y * 8);
                    //---convert to more useful pixel locations---
                    y = y * 50;
                    y = y + 111;
                    x = x * 50;
                    x = x + 777;
                    Vector2 gridSquarePosition = new Vector2(x, y);
                    spriteBatch.Draw(mapCursor, gridSquarePosition, Color.White);
                }
                if (cursorField == 3 && cursorFlashTimer < 31)
                {
                    //---shows main navigation---
                    if(cursorLocation == 0)
                        spriteBatch.Draw(decisionCursor, cursorPositionPhase1a, Color.White);
                    if (cursorLocation == 1)
                        spriteBatch.Draw(decisionCursor, cursorPositionPhase1b, Color.White);
                    if (cursorLocation == 2)
                        spriteBatch.Draw(decisionCursor, cursorPositionPhase1c, Color.White);
                }
                if (cursorField == 4 && cursorFlashTimer < 31)
                {
                    //---shows base type choices---
                    if (cursorLocation == 0)
                        spriteBatch.Draw(decisionCursor, cursorPositionPhase4a, Color.White);
                    if (cursorLocation == 1)
                        spriteBatch.Draw(decisionCursor, cursorPositionPhase4b, Color.White);
                    if (cursorLocation == 2)
                        spriteBatch.Draw(decisionCursor, cursorPositionPhase4c, Color.White);
                    if (cursorLocation == 3)
                        spriteBatch.Draw(decisionCursor, cursorPositionPhase4d, Color.White);
                }
                spriteBatch.End();
            }

            // The border frame goes on last, over every screen except the logo.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            if (showScreen > 0)
            {
                spriteBatch.Draw(border, BGposition, Color.White);
            }
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
