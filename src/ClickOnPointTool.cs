/*
 * Performs a left click at a point given in a window's client coordinates. It converts the point
 * to screen coordinates, moves the cursor there, sends a button-down and button-up pair in one
 * SendInput call, then puts the cursor back where it was.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace SolriFen
{
    public class ClickOnPointTool
    {
        [DllImport("user32.dll")]
        static extern bool ClientToScreen(IntPtr hWnd, ref Point lpPoint);

        internal struct INPUT
        {
            public uint Type;
            public MOUSEKEYBDHARDWAREINPUT Data;
        }


        /// <summary>
        /// Explicit layout with the mouse member at offset zero mirrors the Win32 input union. Only
        /// the mouse variant is declared here.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal struct MOUSEKEYBDHARDWAREINPUT
        {
            [FieldOffset(0)]
            public MOUSEINPUT Mouse;

        }

        internal struct MOUSEINPUT
        {
            public Int32 X;
            public Int32 Y;
            public UInt32 MouseData;
            public UInt32 Flags;
            public UInt32 Time;
            public IntPtr ExtraInfo;
        }

        [DllImport("user32.dll")]
        internal static extern uint SendInput(uint nInputs, [MarshalAs(UnmanagedType.LPArray), In] INPUT[] pInputs, int cbSize);

        public void ClickOnPoint(IntPtr wndHandle, Point clientPoint)
        {

            var oldPos = Cursor.Position;

            // get screen coordinates
            ClientToScreen(wndHandle, ref clientPoint);
            // set cursor on coords, and press mouse
            Cursor.Position = clientPoint;


            // Type 0 marks a mouse input, and flags 0x0002 and 0x0004 are left button down and up.
            // X and Y stay zero and no move flag is set, so the click lands where the cursor was
            // just placed.
            var inputMouseDown = new INPUT();
            inputMouseDown.Type = 0;
            inputMouseDown.Data.Mouse.Flags = 0x0002;

            var inputMouseUp = new INPUT();
            inputMouseUp.Type = 0;
            inputMouseUp.Data.Mouse.Flags = 0x0004;

            var inputs = new INPUT[] { inputMouseDown, inputMouseUp };
            SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(typeof(INPUT)));
            Cursor.Position = oldPos;

        }
    }
}
