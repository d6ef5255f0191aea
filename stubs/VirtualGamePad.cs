// Stand-in for the Xbox 360 controller (a device): an SDL virtual game controller that
// MonoGame's GamePad reads as a real one. Attach it after the Game is constructed (SDL is
// initialised then); the first one attached is PlayerIndex.One, the second PlayerIndex.Two.
using System;
using System.Runtime.InteropServices;

namespace NukeWar84
{
    public sealed class VirtualGamePad : IDisposable
    {
        public enum Button { A = 0, B = 1, Back = 4, Start = 6, RightShoulder = 10, Up = 11, Down = 12, Left = 13, Right = 14 }

        const string SDL = "libSDL2-2.0.so.0";
        const int SDL_JOYSTICK_TYPE_GAMECONTROLLER = 1;
        const uint SDL_INIT_JOYSTICK = 0x200;

        [DllImport(SDL)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(SDL)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(SDL)] static extern void SDL_JoystickClose(IntPtr joystick);
        [DllImport(SDL)] static extern int SDL_JoystickDetachVirtual(int deviceIndex);
        [DllImport(SDL)] static extern void SDL_JoystickUpdate();
        [DllImport(SDL)] static extern uint SDL_WasInit(uint flags);

        /// <summary>True while SDL's joysticks are up: from Game's construction to its disposal.</summary>
        public static bool SdlReady { get { return SDL_WasInit(SDL_INIT_JOYSTICK) != 0; } }

        readonly int deviceIndex;
        IntPtr joystick;

        public VirtualGamePad()
        {
            deviceIndex = SDL_JoystickAttachVirtual(SDL_JOYSTICK_TYPE_GAMECONTROLLER, 6, 15, 0);
            if (deviceIndex < 0)
                throw new InvalidOperationException("SDL could not attach a virtual game controller");
            joystick = SDL_JoystickOpen(deviceIndex);
            SDL_JoystickUpdate();
        }

        public void Press(Button button)
        {
            SDL_JoystickSetVirtualButton(joystick, (int)button, 1);
            SDL_JoystickUpdate();
        }

        public void Release(Button button)
        {
            SDL_JoystickSetVirtualButton(joystick, (int)button, 0);
            SDL_JoystickUpdate();
        }

        public void Dispose()
        {
            // a disposed Game has shut SDL down, and the virtual controller with it
            if (joystick == IntPtr.Zero || !SdlReady)
                return;
            SDL_JoystickClose(joystick);
            joystick = IntPtr.Zero;
            SDL_JoystickDetachVirtual(deviceIndex);
            SDL_JoystickUpdate();
        }
    }
}
