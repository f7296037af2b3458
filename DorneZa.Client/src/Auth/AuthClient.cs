/*
 * Runs the account handshake over NetClient. On every connect it sends a hello and, if a session
 * was saved for this same service, a resume request. Register and Login send credentials. Server
 * replies come in through OnMessage and end either in Authenticate, which saves the token and
 * marks the connection as in the lobby, or in OnAuthFailed. _pendingSince holds the send time of
 * the one outstanding request, and Tick must be called regularly or the timeout never fires.
 */
using DorneZa.Client.Core;
using DorneZa.Shared.Protocol;
using MessagePack;

namespace DorneZa.Client.Auth;

/// <summary>
/// Account side of the connection: the hello, registration, login, resuming a saved session and
/// logging out. A request the server does not answer within RequestTimeout fails as
/// "AccountServiceUnavailable".
/// </summary>
public sealed class AuthClient
{
    public enum AuthState
    {
        Disconnected,
        Connected,
        Authenticated,
    }

    private static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(6);
    private readonly NetClient _net;
    private readonly SessionStore _sessions;
    private readonly string _clientVersion;
    private readonly string _serviceUrl;
    /// <summary>
    /// Null when nothing is awaited. Only one request is tracked, so sending a second one before
    /// the first is answered restarts the clock.
    /// </summary>
    private DateTime? _pendingSince;

    public AuthState State { get; private set; } = AuthState.Disconnected;
    public string? Username { get; private set; }

    public event Action<string>? OnAuthed;
    public event Action<string>? OnAuthFailed;

    public AuthClient(NetClient net, SessionStore sessions, string clientVersion, string serviceUrl)
    {
        _net = net;
        _sessions = sessions;
        _clientVersion = clientVersion;
        _serviceUrl = serviceUrl;
        _net.OnConnected += () =>
        {
            State = AuthState.Connected;
            _net.SendReliable(OpCode.ClientHello, new ClientHello { ClientVersion = _clientVersion });
            // A saved session belongs to the service it was made with; one from another service
            // is not offered.
            var saved = _sessions.Load();
            // An empty token counts as no session, so nothing is sent and no timer starts.
            if (saved is not null && saved.ServiceUrl == _serviceUrl && saved.Token != "")
            {
                _net.SendReliable(OpCode.SessionResume, new SessionResume { Token = saved.Token });
                _pendingSince = DateTime.UtcNow;
            }
        };
        _net.OnDisconnected += _ =>
        {
            // Dropping the connection also drops any pending request, so Tick cannot report a
            // timeout for a request sent on a connection that is gone.
            State = AuthState.Disconnected;
            Username = null;
            _pendingSince = null;
        };
        _net.OnMessage += OnMessage;
    }

    public void Connect(string host, int port) => _net.Connect(host, port);

    public void Register(string username, string displayName, string password)
    {
        _net.SendReliable(OpCode.RegisterRequest, new RegisterRequest { Username = username, DisplayName = displayName, Password = password });
        _pendingSince = DateTime.UtcNow;
    }

    public void Login(string username, string password)
    {
        _net.SendReliable(OpCode.LoginRequest, new LoginRequest { Username = username, Password = password });
        _pendingSince = DateTime.UtcNow;
    }

    /// <summary>
    /// Logs out on the server and forgets the saved session; the connection stays open.
    /// </summary>
    public void Logout()
    {
        _net.SendReliable<object?>(OpCode.Logout, null);
        // Deleting the saved file keeps the next connect from resuming the session that was just
        // ended.
        _sessions.Clear();
        State = AuthState.Connected;
        Username = null;
        _pendingSince = null;
        // Authenticate had called MarkInLobby, so NetClient's own state is put back to Connected
        // to match State.
        _net.CurrentState = NetClient.State.Connected;
    }

    public void Tick()
    {
        // Example: with a Login sent at 10.0 s and no reply, the first Tick at or after 16.0 s
        // fails it. The timer is cleared before the event, so the failure is raised once.
        if (_pendingSince is null || DateTime.UtcNow - _pendingSince < RequestTimeout) return;
        _pendingSince = null;
        OnAuthFailed?.Invoke("AccountServiceUnavailable");
    }

    private void OnMessage(OpCode op, ReadOnlyMemory<byte> payload)
    {
        switch (op)
        {
            case OpCode.RegisterResult:
                var register = MessagePackSerializer.Deserialize<RegisterResult>(payload);
                Answer(register.Ok, register.Username, register.Token, register.Reason);
                break;
            case OpCode.LoginResult:
                var login = MessagePackSerializer.Deserialize<LoginResult>(payload);
                Answer(login.Ok, login.Username, login.Token, login.Reason);
                break;
            case OpCode.SessionResult:
                var session = MessagePackSerializer.Deserialize<SessionResult>(payload);
                // A resume reply stops the timer whether or not it succeeds.
                _pendingSince = null;
                var saved = _sessions.Load();
                // SessionResult carries no token, so the token saved on disk is reused. A refused
                // token is deleted so the next connect does not offer it again, and OnAuthFailed
                // is not raised for it.
                if (session.Ok && saved is not null) Authenticate(session.Username, saved.Token);
                else if (!session.Ok) _sessions.Clear();
                break;
        }
    }

    /// <summary>
    /// Register and login replies share this path: the timer stops, then the client either
    /// authenticates or passes the server's reason to OnAuthFailed.
    /// </summary>
    private void Answer(bool ok, string username, string token, string reason)
    {
        _pendingSince = null;
        if (ok) Authenticate(username, token);
        else OnAuthFailed?.Invoke(reason);
    }

    private void Authenticate(string username, string token)
    {
        State = AuthState.Authenticated;
        Username = username;
        // Every successful register, login or resume rewrites the file with this service URL,
        // which is what the resume check in OnConnected compares against.
        _sessions.Save(new SavedSession { ServiceUrl = _serviceUrl, Username = username, Token = token });
        _net.MarkInLobby();
        OnAuthed?.Invoke(username);
    }
}
