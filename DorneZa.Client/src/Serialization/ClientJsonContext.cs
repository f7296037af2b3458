using System.Text.Json;
using System.Text.Json.Serialization;
using DorneZa.Client.Auth;
using DorneZa.Client.Core;

namespace DorneZa.Client.Serialization;

/// <summary>
/// Source-generated JSON for the client's own files. Hand-edited files may carry comments and
/// trailing commas, and enums are written by member name.
/// </summary>
[JsonSourceGenerationOptions(
    ReadCommentHandling = JsonCommentHandling.Skip,
    AllowTrailingCommas = true,
    UseStringEnumConverter = true)]
[JsonSerializable(typeof(ClientConfig))]
[JsonSerializable(typeof(SavedSession))]
public sealed partial class ClientJsonContext : JsonSerializerContext
{
    public static ClientJsonContext Config => Default;
}
