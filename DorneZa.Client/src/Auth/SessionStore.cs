/*
 * Stores the session as JSON through ClientJsonContext, using the snake_case names fixed by the
 * attributes on SavedSession.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using DorneZa.Client.Serialization;

namespace DorneZa.Client.Auth;

public sealed class SavedSession
{
    [JsonPropertyName("service_url")] public string ServiceUrl { get; set; } = "";
    [JsonPropertyName("username")] public string Username { get; set; } = "";
    [JsonPropertyName("token")] public string Token { get; set; } = "";
}

/// <summary>
/// Keeps the one saved session as a small JSON file. An unreadable or malformed file counts as
/// no session.
/// </summary>
public sealed class SessionStore
{
    private readonly string _path;

    public SessionStore(string path)
    {
        _path = path;
    }

    public SavedSession? Load()
    {
        try
        {
            return File.Exists(_path)
                ? JsonSerializer.Deserialize(File.ReadAllText(_path), ClientJsonContext.Config.SavedSession)
                : null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Save overwrites the whole file and, unlike Load, lets file errors propagate to the caller.
    /// </summary>
    public void Save(SavedSession session) =>
        File.WriteAllText(_path, JsonSerializer.Serialize(session, ClientJsonContext.Config.SavedSession));

    /// <summary>
    /// Called on logout and when a resume is refused. File.Delete does not throw when the file is
    /// already gone.
    /// </summary>
    public void Clear() => File.Delete(_path);
}
