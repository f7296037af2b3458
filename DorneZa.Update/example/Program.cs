// Example caller of DorneZa.Update that also plays its feed: it publishes release 2.0.0 from a
// folder, signs the manifest, serves it over HTTP on 127.0.0.1, installs it, then publishes 2.0.1
// with one file changed and installs that over the first, reusing the unchanged files.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text.Json;
using DorneZa.Update;

// The first argument names the install folder. Without it a fresh temporary folder is made, so
// each run starts from an empty install.
var root = args.Length > 0 ? args[0] : Directory.CreateTempSubdirectory("dorneza-install-").FullName;
var release = Directory.CreateTempSubdirectory("dorneza-release-").FullName;
// One 3072-bit key signs both manifests. Its public half, exported as PEM, is what both
// FetchManashes calls receive.
using var key = RSA.Create(3072);
// Keyed by lowercase hex SHA-256, so identical contents in both releases share one entry and a
// Publish only adds new keys.
var blobs = new Dictionary<string, byte[]>();
byte[] latestJson = [], latestSig = [];

void Publish(string version)
{
    var manifest = new ReleaseManifest { Version = version, Changelog = "Release " + version };
    // Files are sorted so an unchanged folder always yields the same manifest order.
    foreach (var path in Directory.EnumerateFiles(release, "*", SearchOption.AllDirectories).Order())
    {
        var bytes = File.ReadAllBytes(path);
        var sha256 = Convert.ToHexString(SHA256.HashData(bytes)).ToLowerInvariant();
        blobs[sha256] = bytes;
        // Paths are relative to the release folder with forward slashes, so a manifest built on
        // Windows lists them the same way.
        manifest.Files.Add(new ReleaseFile { Path = Path.GetRelativePath(release, path).Replace('\\', '/'), Size = bytes.Length, Sha256 = sha256 });
    }
    latestJson = JsonSerializer.SerializeToUtf8Bytes(manifest);
    // The signature covers exactly the bytes served as latest.json, so those bytes must not be
    // re-serialized after signing.
    latestSig = key.SignData(latestJson, HashAlgorithmName.SHA256, RSASignaturePadding.Pss);
}

void Write(string path, string text)
{
    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(release, path))!);
    File.WriteAllText(Path.Combine(release, path), text);
}

// The feed: latest.json, latest.sig and blobs/<sha256> on a free loopback port.
var probe = new TcpListener(IPAddress.Loopback, 0);
// Binding port 0 lets the OS pick a free port. The probe is stopped so that HttpListener can take
// that port.
probe.Start();
var port = ((IPEndPoint)probe.LocalEndpoint).Port;
probe.Stop();
var feed = new Uri($"http://127.0.0.1:{port}/feed/");
using var listener = new HttpListener();
listener.Prefixes.Add(feed.ToString());
listener.Start();
// Serves whatever latestJson and latestSig hold at request time, so the second Publish changes the
// next fetch without a restart.
_ = Task.Run(async () =>
{
    while (listener.IsListening)
    {
        var context = await listener.GetContextAsync();
        // Example: the path /feed/blobs/ab12 gives blobs/ab12, which is looked up as the key ab12.
        var name = context.Request.Url!.AbsolutePath["/feed/".Length..];
        var body = name == "latest.json" ? latestJson
            : name == "latest.sig" ? latestSig
            : name.StartsWith("blobs/") ? blobs.GetValueOrDefault(name["blobs/".Length..]) : null;
        // Unknown names and hashes that were never published get a 404.
        context.Response.StatusCode = body is null ? 404 : 200;
        if (body is not null) await context.Response.OutputStream.WriteAsync(body);
        context.Response.Close();
    }
});

var installer = new UpdateInstaller(new HttpClient());
var publicKey = key.ExportSubjectPublicKeyInfoPem();

Write("DorneZa.Client.exe", "client build 2.0.0");
Write("cfg/client.json", "{ \"server_host\": \"127.0.0.1\" }");
Write("assets/readme.txt", "art goes here");
Publish("2.0.0");
var first = await installer.FetchManifestAsync(feed, publicKey);
Console.WriteLine($"Installing {first.Version} into {root}");
Console.WriteLine("Installed " + await installer.InstallAsync(first, feed, root, null, Console.WriteLine));

// Only the executable changes, so it is the one file in 2.0.1 whose hash and blob are new.
Write("DorneZa.Client.exe", "client build 2.0.1");
Publish("2.0.1");
var second = await installer.FetchManifestAsync(feed, publicKey);
Console.WriteLine($"Installing {second.Version} over {first.Version}");
// Unlike the first install, which passed null, this passes the installed version.
Console.WriteLine("Installed " + await installer.InstallAsync(second, feed, root, first.Version, Console.WriteLine));
Console.WriteLine("installed.json: " + File.ReadAllText(Path.Combine(root, "installed.json")));
