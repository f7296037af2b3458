/*
 * Tests of the update code: the rules ReleaseManifest.Validate enforces, the RSA-PSS signature
 * check in Verify, and UpdateInstaller.InstallAsync installing from a feed served from memory.
 * Release builds a two-file manifest and its blobs, keyed by "feed/blobs/" plus the file's
 * lowercase SHA-256, which is where the installer is expected to fetch them under Feed. The
 * install tests work in a new temporary root each time and check the version folder,
 * release-manifest.json and installed.json it leaves.
 */
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using DorneZa.Update;

namespace DorneZa.Tests;

public class UpdateTests
{
    /// <summary>
    /// Only the path of this address matters, since MemoryFeed answers every request itself and
    /// nothing goes to the network.
    /// </summary>
    private static readonly Uri Feed = new("http://127.0.0.1/feed/");

    /// <summary>
    /// Convert.ToHexString gives upper-case hex, which is why Release lowercases the hash for blob
    /// keys.
    /// </summary>
    private static ReleaseFile Entry(string path, byte[] bytes) =>
        new() { Path = path, Size = bytes.Length, Sha256 = Convert.ToHexString(SHA256.HashData(bytes)) };

    private static (ReleaseManifest Manifest, Dictionary<string, byte[]> Blobs) Release(string version = "2.0.0")
    {
        var files = new Dictionary<string, byte[]>
        {
            ["DorneZa.Client.exe"] = Encoding.UTF8.GetBytes("client " + version),
            ["cfg/client.json"] = Encoding.UTF8.GetBytes("{}"),
        };
        var manifest = new ReleaseManifest { Version = version, Files = files.Select(f => Entry(f.Key, f.Value)).ToList() };
        // A key is "feed/blobs/" followed by the 64 lowercase hex digits of that file's hash.
        return (manifest, manifest.Files.ToDictionary(f => "feed/blobs/" + f.Sha256.ToLowerInvariant(), f => files[f.Path]));
    }

    /// <summary>
    /// Serves a feed from memory, by path.
    /// </summary>
    private sealed class MemoryFeed(Dictionary<string, byte[]> files) : HttpMessageHandler
    {
        /// <summary>
        /// Looks up the request path without its leading slash; any other path gets 404.
        /// </summary>
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            Task.FromResult(files.TryGetValue(request.RequestUri!.AbsolutePath.TrimStart('/'), out var body)
                ? new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(body) }
                : new HttpResponseMessage(HttpStatusCode.NotFound));
    }

    /// <summary>
    /// Each row breaks one rule: paths that leave the folder, use a backslash, a drive or a root,
    /// end a segment with a dot or space, use a device name, take the manifest's own file name, or
    /// repeat an existing name in another case; plus a malformed hash, an entry point not among the
    /// files, and the versions 1.9.9 and 2.0.0-beta.
    /// </summary>
    [Theory]
    [InlineData("path", "../escape.txt")]
    [InlineData("path", "dir\\file.txt")]
    [InlineData("path", "c:file.txt")]
    [InlineData("path", "/rooted.txt")]
    [InlineData("path", "dir./file.txt")]
    [InlineData("path", "dir /file.txt")]
    [InlineData("path", "nul.txt")]
    [InlineData("path", "COM1.log")]
    [InlineData("path", "release-manifest.json")]
    [InlineData("path", "dorneza.client.EXE")]
    [InlineData("sha256", "not-a-hash")]
    [InlineData("entry", "Missing.exe")]
    [InlineData("version", "1.9.9")]
    [InlineData("version", "2.0.0-beta")]
    public void Validate_rejects_what_the_manifest_rules_name(string field, string value)
    {
        var manifest = Release().Manifest;
        switch (field)
        {
            // The added file has size 1 and a well-formed 64-digit hash, so only its path can
            // break a rule.
            case "path": manifest.Files.Add(new ReleaseFile { Path = value, Size = 1, Sha256 = new string('a', 64) }); break;
            case "sha256": manifest.Files[0].Sha256 = value; break;
            case "entry": manifest.EntryPoint = value; break;
            case "version": manifest.Version = value; break;
        }

        Assert.Throws<InvalidDataException>(manifest.Validate);
    }

    [Fact]
    public void Verify_accepts_the_signed_bytes_and_rejects_changed_ones()
    {
        // A fresh key signs the serialized manifest with SHA-256 and PSS padding, and Verify gets
        // only the public key as PEM.
        using var key = RSA.Create(2048);
        var json = JsonSerializer.SerializeToUtf8Bytes(Release().Manifest);
        var signature = key.SignData(json, HashAlgorithmName.SHA256, RSASignaturePadding.Pss);
        var pem = key.ExportSubjectPublicKeyInfoPem();

        Assert.Equal("2.0.0", ReleaseManifest.Verify(json, signature, pem).Version);
        var changed = (byte[])json.Clone();
        // Flipping one bit of the second-to-last byte must make Verify throw rather than return a
        // manifest.
        changed[^2] ^= 1;
        Assert.Throws<CryptographicException>(() => ReleaseManifest.Verify(changed, signature, pem));
    }

    [Fact]
    public async Task InstallAsync_installs_the_files_and_records_the_version()
    {
        var (manifest, blobs) = Release();
        var root = Directory.CreateTempSubdirectory("dorneza-update-").FullName;

        // Installs into root/versions/2.0.0 and records 2.0.0 as Current in root/installed.json.
        var folder = await new UpdateInstaller(new HttpClient(new MemoryFeed(blobs))).InstallAsync(manifest, Feed, root, null);

        Assert.Equal(Path.Combine(root, "versions", "2.0.0"), folder);
        Assert.Equal("client 2.0.0", File.ReadAllText(Path.Combine(folder, "DorneZa.Client.exe")));
        Assert.True(File.Exists(Path.Combine(folder, "release-manifest.json")));
        Assert.Equal("2.0.0", JsonSerializer.Deserialize<InstallState>(File.ReadAllText(Path.Combine(root, "installed.json")))!.Current);
    }

    [Fact]
    public async Task InstallAsync_refuses_a_blob_that_does_not_match_its_hash_and_leaves_nothing()
    {
        var (manifest, blobs) = Release();
        var first = blobs.Keys.First();
        // Flipping every byte of the first blob makes its hash differ from the manifest.
        blobs[first] = blobs[first].Select(b => (byte)(b ^ 1)).ToArray();
        var root = Directory.CreateTempSubdirectory("dorneza-update-").FullName;

        var error = await Assert.ThrowsAsync<InvalidDataException>(() =>
            new UpdateInstaller(new HttpClient(new MemoryFeed(blobs))).InstallAsync(manifest, Feed, root, null));

        Assert.StartsWith("Update hash mismatch", error.Message);
        // The versions folder exists but is empty, so no partial install is left behind.
        Assert.Empty(Directory.EnumerateFileSystemEntries(Path.Combine(root, "versions")));
    }

    [Fact]
    public async Task InstallAsync_moves_a_damaged_version_folder_aside()
    {
        var (manifest, blobs) = Release();
        var root = Directory.CreateTempSubdirectory("dorneza-update-").FullName;
        var installer = new UpdateInstaller(new HttpClient(new MemoryFeed(blobs)));
        var folder = await installer.InstallAsync(manifest, Feed, root, null);
        // A file the manifest does not list marks the installed folder as damaged for the next
        // install.
        File.WriteAllText(Path.Combine(folder, "stray.dll"), "not in the manifest");

        // The second install moves the old folder to "2.0.0.damaged-" plus a suffix and installs a
        // fresh copy at the same path.
        await installer.InstallAsync(manifest, Feed, root, null);

        Assert.False(File.Exists(Path.Combine(folder, "stray.dll")));
        var damaged = Assert.Single(Directory.GetDirectories(Path.Combine(root, "versions"), "2.0.0.damaged-*"));
        Assert.True(File.Exists(Path.Combine(damaged, "stray.dll")));
    }
}
