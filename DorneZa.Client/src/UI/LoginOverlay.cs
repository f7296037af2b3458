/*
 * Each frame, UpdateAndDraw recomputes the panel layout from the screen size, applies typed
 * characters, keys and clicks to the focused field, then draws the panel if it is still open.
 * Submit checks the open form and hands the trimmed username and display name, with the password
 * exactly as typed, to AuthClient. The panel hides itself on success only through AuthClient's
 * OnAuthed event. Typed values persist across openings, except the password, which Show clears.
 */
using Raylib_CsLo;
using DorneZa.Client.Auth;
using DorneZa.Client.Rendering;
using DorneZa.Client.Scenes;

namespace DorneZa.Client.UI;

/// <summary>
/// The account dialog over the lobby: a login form (username, password) and a registration form
/// (username, display name, password), drawn with MenuScene's colours and buttons. It hides once
/// the server accepts the account.
/// </summary>
public sealed class LoginOverlay {
  /// <summary>
  /// These field ids index _values, _fields and Labels alike, so Labels must stay in Username,
  /// DisplayName, Password order.
  /// </summary>
  private const int Username = 0, DisplayName = 1, Password = 2;
  private static readonly string[] Labels = ["نام کاربری", "نام نمایشی", "رمز عبور"];

  private readonly AuthClient _auth;
  private readonly string[] _values = ["", "", ""];
  private bool _register;
  /// <summary>
  /// _focus holds a field id, not a position within Fields.
  /// </summary>
  private int _focus;
  private string _message = "";
  private Rectangle _panel, _submit, _switch, _close;
  private readonly Rectangle[] _fields = new Rectangle[3];

  public bool Visible { get; private set; }

  public LoginOverlay(AuthClient auth) {
    _auth = auth;
    _auth.OnAuthed += _ => Visible = false;
  }

  public void Open() => Show(false);
  public void OpenRegister() => Show(true);

  private void Show(bool register) {
    _register = register;
    _focus = Username;
    // The username and display name are kept, but the password is cleared, also when switching
    // between the two forms.
    _values[Password] = "";
    _message = "";
    Visible = true;
  }

  /// <summary>
  /// The fields of the open form, in focus order: the display name only when registering.
  /// </summary>
  private int[] Fields => _register ? [Username, DisplayName, Password] : [Username, Password];

  /// <summary>
  /// Layout runs before input so clicks are tested against this frame's rectangles. Draw is skipped
  /// when Escape or the close button has just hidden the panel.
  /// </summary>
  public void UpdateAndDraw() {
    if (!Visible) return;
    Layout();
    HandleInput();
    if (Visible) Draw();
  }

  private void Layout() {
    var fields = Fields;
    // Example: the login form has two fields, so h = 200 + 2*70 = 340, the fields sit 100 and 170
    // pixels below the panel top, and the buttons at 254. Registering gives h = 410.
    float w = 460, h = 200 + fields.Length * 70;
    _panel = new Rectangle(Raylib.GetScreenWidth() / 2f - w / 2, Raylib.GetScreenHeight() / 2f - h / 2, w, h);
    // _fields is indexed by field id. The display-name slot keeps an old rectangle while the login
    // form is open, but it is then neither hit-tested nor drawn.
    for (var i = 0; i < fields.Length; i++)
      _fields[fields[i]] = new Rectangle(_panel.x + 30, _panel.y + 100 + i * 70, w - 60, 40);
    _submit = new Rectangle(_panel.x + 30, _panel.y + h - 86, 190, 42);
    _switch = new Rectangle(_panel.x + w - 220, _panel.y + h - 86, 190, 42);
    _close = new Rectangle(_panel.x + w - 58, _panel.y + 18, 40, 40);
  }

  private void HandleInput() {
    var fields = Fields;
    // GetCharPressed is called until it returns 0, so every character queued since the last frame
    // is appended to the focused field.
    for (var c = Raylib.GetCharPressed(); c > 0; c = Raylib.GetCharPressed())
      _values[_focus] += char.ConvertFromUtf32(c);
    if (Raylib.IsKeyPressed(KeyboardKey.KEY_BACKSPACE) && _values[_focus].Length > 0)
      _values[_focus] = _values[_focus][..^1];
    if (Raylib.IsKeyPressed(KeyboardKey.KEY_TAB))
      _focus = fields[(Array.IndexOf(fields, _focus) + 1) % fields.Length];
    if (Raylib.IsKeyPressed(KeyboardKey.KEY_ENTER)) Submit();
    if (Raylib.IsKeyPressed(KeyboardKey.KEY_ESCAPE)) Visible = false;
    if (!Raylib.IsMouseButtonPressed(MouseButton.MOUSE_BUTTON_LEFT)) return;

    var mouse = Raylib.GetMousePosition();
    // One click may match several rectangles. The switch button calls Show, which resets focus and
    // clears the password.
    foreach (var field in fields)
      if (Raylib.CheckCollisionPointRec(mouse, _fields[field])) _focus = field;
    if (Raylib.CheckCollisionPointRec(mouse, _submit)) Submit();
    if (Raylib.CheckCollisionPointRec(mouse, _switch)) Show(!_register);
    if (Raylib.CheckCollisionPointRec(mouse, _close)) Visible = false;
  }

  /// <summary>
  /// An empty field is not sent; the panel names it instead.
  /// </summary>
  private void Submit() {
    // FirstOrDefault with -1 as its default gives the first blank field in form order, or -1 when
    // all are filled. A field holding only spaces counts as blank.
    var empty = Fields.FirstOrDefault(f => _values[f].Trim() == "", -1);
    if (empty >= 0) {
      _message = $"{Labels[empty]} خالی است";
      _focus = empty;
      return;
    }
    _message = "در حال ارسال...";
    // Only the username and display name are trimmed. The password goes to AuthClient unchanged.
    if (_register) _auth.Register(_values[Username].Trim(), _values[DisplayName].Trim(), _values[Password]);
    else _auth.Login(_values[Username].Trim(), _values[Password]);
  }

  private void Draw() {
    Raylib.DrawRectangle(0, 0, Raylib.GetScreenWidth(), Raylib.GetScreenHeight(), new Color(0, 0, 0, 180));
    Raylib.DrawRectangleRec(_panel, MenuScene.Surface);
    Raylib.DrawRectangleLinesEx(_panel, 1, MenuScene.Accent);
    TextRenderer.Draw(_register ? "ثبت نام" : "ورود به حساب", (int)_panel.x + 30, (int)_panel.y + 26, 26, Raylib.RAYWHITE);
    MenuScene.Button(_close, "X", MenuScene.Surface);

    foreach (var field in Fields) {
      var rect = _fields[field];
      TextRenderer.Draw(Labels[field], (int)rect.x, (int)rect.y - 24, 16, Raylib.LIGHTGRAY);
      Raylib.DrawRectangleRec(rect, MenuScene.Background);
      // The focused field gets a 2-pixel accent border and the others a 1-pixel grey one.
      Raylib.DrawRectangleLinesEx(rect, field == _focus ? 2 : 1, field == _focus ? MenuScene.Accent : new Color(58, 63, 67, 255));
      // With the 400-pixel field width the loop stops after 27 dots: i = 26 gives 378, which is
      // below 390, and i = 27 gives 392.
      if (field == Password) {
        // The password is drawn as dots, one per character, up to the field's width.
        for (var i = 0; i < _values[field].Length && 14 + i * 14 < rect.width - 10; i++)
          Raylib.DrawCircle((int)rect.x + 14 + i * 14, (int)(rect.y + rect.height / 2), 4, Raylib.RAYWHITE);
      }
      else TextRenderer.Draw(_values[field], (int)rect.x + 10, (int)rect.y + 9, 18, Raylib.RAYWHITE);
    }

    TextRenderer.Draw(_message, (int)_panel.x + 30, (int)_submit.y - 30, 16, Raylib.GOLD);
    MenuScene.Button(_submit, _register ? "ثبت نام" : "ورود", MenuScene.Accent, true);
    MenuScene.Button(_switch, _register ? "ورود به حساب" : "ساخت حساب", MenuScene.Surface);
  }
}
