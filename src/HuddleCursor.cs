using System;
using System.Runtime.InteropServices;

/// <summary>
/// One foreground guard and one cursor movement per process.  The helper never clicks
/// or presses keys.
/// </summary>
static class HuddleCursor {
    [StructLayout(LayoutKind.Sequential)]
    struct Point { public int X; public int Y; }
    [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
    static extern bool GetCursorPos(out Point point);
    [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
    static extern bool SetCursorPos(int x, int y);
    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    static extern IntPtr GetForegroundWindow();
    [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
    static extern uint GetWindowThreadProcessId(IntPtr window, out uint pid);
    [DllImport("user32.dll", EntryPoint = "SetThreadDpiAwarenessContext")]
    static extern IntPtr SetThreadDpiAwarenessContext(IntPtr context);
    /// <summary>
    /// Arguments are, in order, the expected foreground process id, the expected cursor X and Y,
    /// and the target X and Y. Exit code 1 means bad arguments, 2 a failed guard, 3 a failed move
    /// and 0 success.
    /// </summary>
    static int Main(string[] args) {
        if (args.Length != 5) return 1;
        int[] value = new int[5];
        for (int index = 0; index < value.Length; ++index) {
            if (!int.TryParse(args[index], out value[index])) return 1;
        }
        // Per-monitor-aware v2 context, so cursor coordinates are read and set in physical pixels
        // rather than scaled ones.
        SetThreadDpiAwarenessContext(new IntPtr(-4));
        uint foreground; GetWindowThreadProcessId(GetForegroundWindow(), out foreground);
        Point current;
        // Each axis may be off by at most 2 pixels: an expected X of 100 with an actual X of 103
        // returns 2. Casting to long keeps the subtraction from overflowing.
        if (foreground != value[0] || !GetCursorPos(out current) ||
            Math.Abs((long)current.X - value[1]) > 2 || Math.Abs((long)current.Y - value[2]) > 2) return 2;
        return SetCursorPos(value[3], value[4]) ? 0 : 3;
    }
}
