/*
 * Client defaults for window size, title, frame rate, the FPS overlay, the server endpoint and a
 * small color palette, held as constants and static readonly fields.
 */
using Raylib_CsLo;

namespace DorneZa.Client.Core;

public static class AppConfig
{
    // Window
    public const int WindowWidth  = 1280;
    public const int WindowHeight = 720;
    public const string WindowTitle = "DorneZa (Client Dev)";
    public const int TargetFps = 60;
    public const bool StartFullscreen = false;
    public const bool ResizableWindow = true;

    // Debug overlay
    public const bool ShowFpsCounter = true;

    // Server
    public const string ServerHost = "0.0.0.0";
    public const int ServerPort = 7777;

    // Colors
    public static readonly Color BgColor      = new(16, 16, 24, 255);
    public static readonly Color TextPrimary  = new(210, 230, 255, 255);
    public static readonly Color Accent       = new(0, 200, 180, 255);
    public static readonly Color Warning      = new(255, 200, 40, 255);
}
