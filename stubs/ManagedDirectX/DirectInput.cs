// Stand-in for Managed DirectX 1.1's DirectInput (Microsoft.DirectX.DirectInput): Windows only, served by no
// registry. The keyboard device follows the key events of the control handed to SetCooperativeLevel; the mouse
// device reports the buttons that Windows Forms sees (Control.MouseButtons). Only the members the game calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectInput
{
    public static class SystemGuid
    {
        /// <summary>
        /// A new random GUID each run, unlike DirectInput's fixed system GUIDs; the Device
        /// constructor ignores it anyway.
        /// </summary>
        public static readonly Guid Keyboard = Guid.NewGuid();
        public static readonly Guid Mouse = Guid.NewGuid();
    }

    [Flags]
    public enum CooperativeLevelFlags { NonExclusive = 1, Background = 2 }
    public enum DeviceDataFormat { Keyboard, Mouse }
    public enum Key { Escape = Keys.Escape }

    public class KeyboardState
    {
        HashSet<Keys> pressed;

        internal KeyboardState(HashSet<Keys> pressed)
        {
            this.pressed = new HashSet<Keys>(pressed);
        }

        public bool this[Key key]
        {
            get { return pressed.Contains((Keys)key); }
        }
    }

    public class MouseState
    {
        byte[] buttons;

        internal MouseState(MouseButtons down)
        {
            buttons = new byte[] {
                (byte)((down & MouseButtons.Left) != 0 ? 0x80 : 0),
                (byte)((down & MouseButtons.Right) != 0 ? 0x80 : 0) };
        }

        public byte[] GetMouseButtons()
        {
            return buttons;
        }
    }

    public class Device
    {
        HashSet<Keys> pressed = new HashSet<Keys>();

        public Device(Guid deviceGuid)
        {
        }

        public void SetCooperativeLevel(Control parent, CooperativeLevelFlags flags)
        {
            if (parent != null)
            {
                // Keys count only while the control gets key events, so the Background flag does
                // nothing here.
                parent.KeyDown += delegate(object sender, KeyEventArgs e) { pressed.Add(e.KeyCode); };
                parent.KeyUp += delegate(object sender, KeyEventArgs e) { pressed.Remove(e.KeyCode); };
            }
        }

        public void SetDataFormat(DeviceDataFormat format)
        {
        }

        public void Acquire()
        {
        }

        public KeyboardState GetCurrentKeyboardState()
        {
            return new KeyboardState(pressed);
        }

        public MouseState CurrentMouseState
        {
            get { return new MouseState(Control.MouseButtons); }
        }
    }
}
