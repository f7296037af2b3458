/*
 * Describes one release as a schema number, a version, an entry point and a list of files with
 * sizes and SHA-256 hex digests, loaded only through Verify, which checks an RSA-PSS SHA-256
 * signature over the raw JSON bytes before deserializing and then runs Validate. Validate enforces
 * counts, size limits, digest format and unique paths, and SafePath both vets a slash-separated
 * relative path and resolves it under a root, which the installer also uses to place and locate
 * files.
 */
using System.Security.Cryptography;
using System.Text.Json;
namespace DorneZa.Update;

/// <summary>Signed immutable atlas of one release.</summary>
public sealed class ReleaseManifest
{
    public int Schema { get; set; } = 1; public string Version { get; set; } = "2.0.0";
    public string EntryPoint { get; set; } = "DorneZa.Client.exe"; public string Changelog { get; set; } = "";
    public List<ReleaseFile> Files { get; set; } = new();
    /// <summary>
    /// Requires schema 1 and a parsable version of at least 2.0.0, so "1.9" or "latest" throws.
    /// </summary>
    public void Validate()
    {
        if (Schema != 1 || !System.Version.TryParse(Version, out var ver) || ver < new System.Version(2, 0, 0)) throw new InvalidDataException("Unsupported release version or manifest schema.");
        // The fixed root only lets SafePath apply its path rules here, and the resolved path is
        // discarded.
        SafePath("C:/release", EntryPoint);
        if (Files.Count == 0 || Files.Count > 10000) throw new InvalidDataException("Invalid release file count.");
        // Comparison ignores case, so "App.dll" and "app.dll" count as duplicates.
        var paths = new HashSet<string>(StringComparer.OrdinalIgnoreCase); long total = 0;
        // The installer writes its own release-manifest.json into each version directory, so a
        // listed file of that name is refused.
        foreach (var f in Files) { SafePath("C:/release", f.Path); if (f.Path.Equals("release-manifest.json", StringComparison.OrdinalIgnoreCase)) throw new InvalidDataException("Reserved installation metadata path."); if (!paths.Add(f.Path) || f.Size < 0 || f.Size > 536870912L || f.Sha256.Length != 64 || !f.Sha256.All(Uri.IsHexDigit)) throw new InvalidDataException("Invalid or duplicate release file."); total = checked(total + f.Size); }
        // Caps the total at 4 GiB and requires the entry point to be one of the listed paths,
        // compared without case.
        if (total > 4294967296L || !paths.Contains(EntryPoint)) throw new InvalidDataException("Release exceeds size limit or has no entry point.");
    }
    /// <summary>
    /// The prefix test includes a trailing separator, so with root "C:/release" a result under
    /// "C:/release2" is rejected even though its string starts with the root.
    /// </summary>
    public static string SafePath(string root,string relative)
    {
        if (string.IsNullOrWhiteSpace(relative) || relative.Contains('\\') || relative.Contains(':') || relative.StartsWith('/') || relative.Split('/').Any(p=>p is ""or "."or ".."|| p.EndsWith('.')||p.EndsWith(' ')||p.Any(c=>c<' ')||p.IndexOfAny(['<','>','"','|','?','*'])>=0||IsReservedName(p))) throw new InvalidDataException("Unsafe release file path.");
        var fullRoot=Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar)+Path.DirectorySeparatorChar; var full=Path.GetFullPath(Path.Combine(fullRoot,relative.Replace('/',Path.DirectorySeparatorChar))); if(!full.StartsWith(fullRoot,StringComparison.OrdinalIgnoreCase)) throw new InvalidDataException("Release file escapes installation directory.");return full;
    }
    /// <summary>
    /// Only the part before the first dot counts, so "con.txt" maps to "CON" and is reserved, and
    /// "COM1" is reserved while "COMX" is not.
    /// </summary>
    private static bool IsReservedName(string part){var n=part.Split('.')[0].ToUpperInvariant(); return n is "CON" or "PRN" or "AUX" or "NUL" || (n.Length==4&&(n.StartsWith("COM")||n.StartsWith("LPT"))&&char.IsDigit(n[3]));}
    /// <summary>
    /// The signature is checked on the exact bytes before parsing, so unsigned content is never
    /// deserialized, and a JSON body of null gives "Empty manifest."
    /// </summary>
    public static ReleaseManifest Verify(byte[] json,byte[] signature,string publicKeyPem)
    {
        using var rsa=RSA.Create(); rsa.ImportFromPem(publicKeyPem);
        if(!rsa.VerifyData(json,signature,HashAlgorithmName.SHA256,RSASignaturePadding.Pss)) throw new CryptographicException("Release signature is invalid.");
        var m=JsonSerializer.Deserialize<ReleaseManifest>(json)?? throw new InvalidDataException("Empty manifest."); m.Validate(); return m;
    }
}

public sealed class ReleaseFile
{
    public string Path { get; set; } = ""; public long Size { get; set; } public string Sha256 { get; set; } = "";
}
