/*
 * Draws the signed-in player's name, the client version, stat counters and a Logout button in the
 * top-right corner each frame, and logs out when the button is clicked. Counters are only read
 * from StatsClient, never requested here. Nothing is drawn unless AuthClient reports
 * Authenticated.
 */
using Raylib_CsLo;
using Color = Raylib_CsLo.Color;          // Force Raylib color
using DorneZa.Client.Auth;
using DorneZa.Client.Rendering;
using DorneZa.Client.Services;

namespace DorneZa.Client.UI;

public sealed class HudOverlay {
  private readonly string _clientVersion;
  private readonly AuthClient _auth;
  private readonly StatsClient _stats;
  private Rectangle _btnLogout;

  public HudOverlay(string clientVersion, AuthClient auth, StatsClient stats) {
    _clientVersion = clientVersion;
    _auth = auth;
    _stats = stats;
  }

  public void UpdateAndDraw(int screenWidth) {
    if (_auth.State != AuthClient.AuthState.Authenticated) return;

    // Top-right info
    var msg = $"{_auth.Username}  |  v{_clientVersion}";
    var w = TextRenderer.Measure(msg, 18);

    // Reserving 160 px leaves room for the 12 px gap and the 120 px button placed to the right of
    // the text.
    var x = screenWidth - w - 160;
    var y = 12;

    TextRenderer.Draw(msg, x, y, 18, Raylib.RAYWHITE);
    TextRenderer.Draw($"K:{_stats.Kills} D:{_stats.Deaths} H:{_stats.Hits}  W:{_stats.Wins} L:{_stats.Losses}", x, y + 24, 18, Raylib.LIGHTGRAY);
    TextRenderer.Draw("TAB: Toggle Leaderboard", x, y + 46, 16, Raylib.GRAY);

    // The button rectangle is rebuilt each frame from the text width, so the click test below uses
    // the position just drawn.
    _btnLogout = new Rectangle(x + w + 12, y, 120, 22);

    Raylib.DrawRectangleRec(_btnLogout, new Color(80, 30, 30, 255));
    Raylib.DrawRectangleLinesEx(_btnLogout, 1, Raylib.WHITE);
    TextRenderer.Draw("Logout", (int)_btnLogout.x + 28, (int)_btnLogout.y + 2, 18, Raylib.WHITE);

    // Pressed fires once per click, not while the button is held.
    if (Raylib.IsMouseButtonPressed(MouseButton.MOUSE_BUTTON_LEFT)
        && Raylib.CheckCollisionPointRec(Raylib.GetMousePosition(), _btnLogout)) {
      _auth.Logout();
    }
  }
}
