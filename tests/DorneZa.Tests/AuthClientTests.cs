/*
 * Tests of the client's login flow against the game server that StandInServer runs, one instance
 * shared by every test in this class, so each test makes its own user names. Each test drives a
 * TestClient and polls it with Until, then checks the AuthClient and NetClient states, the
 * SessionStore file and the names collected in Authed and Failed. A session file carries a login
 * from one client to the next when two clients are given the same path.
 */
using DorneZa.Client.Auth;
using DorneZa.Client.Core;
using DorneZa.Shared.Protocol;

namespace DorneZa.Tests;

public class AuthClientTests(StandInServer server) : IClassFixture<StandInServer>
{
    /// <summary>
    /// "u" plus the first 10 hex digits of a new GUID gives an 11-character name, so tests sharing
    /// the one server never collide on a name.
    /// </summary>
    private static string NewName() => "u" + Guid.NewGuid().ToString("N")[..10];

    [Fact]
    public void Register_logout_and_login_with_the_right_and_a_wrong_password()
    {
        using var client = new TestClient(server.Port);
        var name = NewName();
        // Register waits for the connection, then for OnAuthed with this name, so the state checks
        // below see a finished registration.
        client.Register(name, "right");
        Assert.Equal(AuthClient.AuthState.Authenticated, client.Auth.State);
        Assert.Equal(name, client.Auth.Username);
        Assert.Equal(NetClient.State.Authenticated, client.Net.CurrentState);
        Assert.Equal(name, client.Sessions.Load()!.Username);

        // Logout removes the saved session but keeps the connection open, so both AuthClient and
        // NetClient drop back to Connected rather than Disconnected.
        client.Auth.Logout();
        Assert.Null(client.Sessions.Load());
        Assert.Equal(AuthClient.AuthState.Connected, client.Auth.State);
        Assert.Equal(NetClient.State.Connected, client.Net.CurrentState);

        client.Auth.Login(name, "wrong");
        client.Until(() => client.Failed.Count > 0);
        // The failure carries the server's reason string.
        Assert.Equal(["InvalidCredentials"], client.Failed);

        client.Auth.Login(name, "right");
        // Authed still holds the name from the registration, so the successful login is the second
        // entry.
        client.Until(() => client.Authed.Count == 2);
        Assert.True(client.Net.IsConnected);
    }

    [Fact]
    public void Registering_a_taken_name_fails_with_the_servers_reason()
    {
        var name = NewName();
        using (var first = new TestClient(server.Port)) first.Register(name);
        using var second = new TestClient(server.Port);
        second.Until(() => second.Net.IsConnected);
        // The first client registered a lower-case name; this one asks for the same name in upper
        // case and is expected to be refused, so the server's check ignores case.
        second.Auth.Register(name.ToUpperInvariant(), "Other", "pw");
        second.Until(() => second.Failed.Count > 0);
        Assert.Equal(["UsernameTaken"], second.Failed);
        Assert.NotEqual(AuthClient.AuthState.Authenticated, second.Auth.State);
    }

    [Fact]
    public void A_saved_session_resumes_without_a_password_until_logout()
    {
        var path = TestClient.TempPath();
        var name = NewName();
        // Registering with a fixed session path leaves a saved session there for the next client.
        using (var first = new TestClient(server.Port, path)) first.Register(name);

        using (var second = new TestClient(server.Port, path))
        {
            // This client never calls Login or Register; it is authenticated only by resuming the
            // saved session.
            second.Until(() => second.Authed.Count > 0);
            Assert.Equal(name, second.Auth.Username);
            second.Auth.Logout();
        }

        // Logout deleted the file, so the third client has nothing to resume.
        Assert.False(File.Exists(path));
        using var third = new TestClient(server.Port, path);
        // Waiting for ServerHello means the connection is established before the state is checked.
        third.Until(() => third.Got(OpCode.ServerHello));
        Assert.Equal(AuthClient.AuthState.Connected, third.Auth.State);
    }

    [Fact]
    public void A_session_of_another_service_is_not_offered_and_a_refused_one_is_forgotten()
    {
        var path = TestClient.TempPath();
        // The session is saved under a different service URL from the one later clients use.
        using (var first = new TestClient(server.Port, path, "https://other.example/")) first.Register(NewName());

        using (var elsewhere = new TestClient(server.Port, path))
        {
            elsewhere.Until(() => elsewhere.Got(OpCode.ServerHello));
            // The pause and extra poll give a SessionResult time to arrive; none does, because the
            // session is not offered, and its file is kept.
            Thread.Sleep(300);
            elsewhere.Net.Poll();
            Assert.False(elsewhere.Got(OpCode.SessionResult));
            Assert.True(File.Exists(path));
        }

        // A session for this client's own service, but with a token the server never issued: the
        // server refuses it, and the client deletes the file and reports no login.
        new SessionStore(path).Save(new SavedSession { ServiceUrl = "https://play.example/", Username = "ghost", Token = "not-issued" });
        using var refused = new TestClient(server.Port, path);
        refused.Until(() => refused.Got(OpCode.SessionResult));
        Assert.False(File.Exists(path));
        Assert.Empty(refused.Authed);
    }

    [Fact]
    public void An_unanswered_login_fails_as_AccountServiceUnavailable()
    {
        // TestPeer accepts the connection but never replies, so the login gets no answer; its
        // events run only when polled, hence alsoPoll.
        using var peer = new TestPeer();
        using var client = new TestClient(peer.Port);
        client.Until(() => client.Net.IsConnected, alsoPoll: peer.Poll);
        client.Auth.Login("someone", "pw");
        client.Until(() => client.Failed.Count > 0, alsoPoll: peer.Poll);
        Assert.Equal(["AccountServiceUnavailable"], client.Failed);
    }
}
