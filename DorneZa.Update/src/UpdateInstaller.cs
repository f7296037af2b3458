/*
 * Fetches a signed manifest and installs its release into its own versions/<Version> directory
 * without touching other version directories. Files are first assembled in a uniquely named
 * staging directory beside the targets, copied from the current or previous version directory when
 * size and hash already match, otherwise downloaded from blobs/<hash> and verified. The stage is
 * then renamed into place, or discarded if an intact copy already exists, and installed.json is
 * rewritten. Any exception deletes the staging directory and is rethrown.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text.Json;
using System.Linq;
namespace DorneZa.Update;

/// <summary>Checks and atomically installs immutable releases without overwriting a running directory.</summary>
public sealed class UpdateInstaller(HttpClient http)
{
    private readonly HttpClient _http=http;
    public async Task<ReleaseManifest> FetchManifestAsync(Uri feed,string publicKey,CancellationToken cancellation=default)
    {
        ValidateFeed(feed); var json=await GetLimitedAsync(new Uri(feed,"latest.json"),4194304,cancellation); var sig=await GetLimitedAsync(new Uri(feed,"latest.sig"),1024,cancellation);
        return ReleaseManifest.Verify(json,sig,publicKey);
    }
    /// <summary>
    /// The manifest is validated again because its properties are settable after Verify. Returns
    /// the full path of the installed version directory.
    /// </summary>
    public async Task<string> InstallAsync(ReleaseManifest manifest,Uri feed,string root,string? previousVersion,Action<string>? progress=null,CancellationToken cancellation=default)
    {
        // Keeping the stage inside the versions directory makes the later Directory.Move a rename
        // within one directory.
        manifest.Validate();ValidateFeed(feed);Directory.CreateDirectory(root);var versions=Path.Combine(root,"versions");Directory.CreateDirectory(versions);var destination=Path.Combine(versions,manifest.Version);var stage=Path.Combine(versions,".staging-"+Guid.NewGuid().ToString("N"));Directory.CreateDirectory(stage);
        try
        {
            // Candidates are this version (left by an earlier run) and previousVersion,
            // deduplicated, and Version.TryParse admits only dotted numbers as directory names.
            foreach(var file in manifest.Files){cancellation.ThrowIfCancellationRequested();var target=ReleaseManifest.SafePath(stage,file.Path);Directory.CreateDirectory(Path.GetDirectoryName(target)!);string? reusable=null;foreach(var candidateVersion in new[]{manifest.Version,previousVersion}.Where(v=>v!=null).Distinct()){if(!Version.TryParse(candidateVersion,out _))continue;var candidate=ReleaseManifest.SafePath(Path.Combine(versions,candidateVersion!),file.Path);if(await MatchesAsync(candidate,file,cancellation)){reusable=candidate;break;}}
                // The staging directory is new and paths are unique, so the copy never needs to
                // overwrite.
                if(reusable!=null){File.Copy(reusable,target);progress?.Invoke("Reuse "+file.Path);continue;}
                // Reading stops at the first chunk past the signed size: with Size 100, byte 101
                // throws. The output is disposed before the hash check so all data is on disk.
                progress?.Invoke("Download "+file.Path);using var response=await _http.GetAsync(new Uri(feed,"blobs/"+file.Sha256.ToLowerInvariant()),HttpCompletionOption.ResponseHeadersRead,cancellation);response.EnsureSuccessStatusCode();await using var input=await response.Content.ReadAsStreamAsync(cancellation);await using(var output=File.Create(target)){var buffer=new byte[81920];long copied=0;int read;while((read=await input.ReadAsync(buffer,cancellation))>0){copied+=read;if(copied>file.Size)throw new InvalidDataException("Update file exceeds signed size.");await output.WriteAsync(buffer.AsMemory(0,read),cancellation);}}
                // MatchesAsync also compares length, so a short download fails here.
                if(!await MatchesAsync(target,file,cancellation))throw new InvalidDataException("Update hash mismatch: "+file.Path);
            }
            await File.WriteAllTextAsync(Path.Combine(stage,"release-manifest.json"),JsonSerializer.Serialize(manifest),cancellation);
            if(Directory.Exists(destination))
            {
                // An interrupted run can leave a verified immutable release.
                // Reuse it instead of asking File.Move to overwrite a directory.
                bool complete=true;
                // Every file is hashed even after a mismatch, since the &= operator does not
                // short-circuit.
                foreach(var file in manifest.Files)complete&=await MatchesAsync(ReleaseManifest.SafePath(destination,file.Path),file,cancellation);
                var expected=manifest.Files.Select(f=>f.Path).Append("release-manifest.json").ToHashSet(StringComparer.OrdinalIgnoreCase);
                // Any file not in the manifest, such as a stray leftover, marks the existing copy
                // incomplete.
                complete&=Directory.EnumerateFiles(destination,"*",SearchOption.AllDirectories).All(p=>expected.Contains(Path.GetRelativePath(destination,p).Replace('\\','/')));
                // A damaged copy is moved aside before the stage takes its place, and is moved
                // back if that rename fails.
                if(complete)Directory.Delete(stage,true);
                else{string damaged=destination+".damaged-"+Guid.NewGuid().ToString("N");Directory.Move(destination,damaged);try{Directory.Move(stage,destination);}catch{Directory.Move(damaged,destination);throw;}}
            }
            else Directory.Move(stage,destination);
            var state=new InstallState{Current=manifest.Version,Previous=previousVersion};
            // Writing to a temporary file and then renaming it over installed.json avoids leaving
            // a half-written state file.
            var statePath=Path.Combine(root,"installed.json");var temporary=statePath+".new";await File.WriteAllTextAsync(temporary,JsonSerializer.Serialize(state),cancellation);File.Move(temporary,statePath,true);
            return destination;
        }catch{if(Directory.Exists(stage))Directory.Delete(stage,true);throw;}
    }
    /// <summary>
    /// A missing file or wrong length returns false without hashing, and the hex comparison ignores
    /// case, since Convert.ToHexString produces uppercase.
    /// </summary>
    public static async Task<bool> MatchesAsync(string path,ReleaseFile file,CancellationToken cancellation=default)
    {if(!File.Exists(path)||new FileInfo(path).Length!=file.Size)return false;await using var stream=File.OpenRead(path);var digest=await SHA256.HashDataAsync(stream,cancellation);return Convert.ToHexString(digest).Equals(file.Sha256,StringComparison.OrdinalIgnoreCase);}
    /// <summary>
    /// Plain HTTP passes only for loopback hosts, and the &amp;&amp; binds tighter than ||, so any
    /// other non-HTTPS scheme is rejected.
    /// </summary>
    private static void ValidateFeed(Uri feed){if(!feed.IsAbsoluteUri||!feed.AbsolutePath.EndsWith('/')||feed.Scheme!=Uri.UriSchemeHttps&&!(feed.Scheme==Uri.UriSchemeHttp&&feed.IsLoopback))throw new InvalidDataException("Updates require HTTPS (HTTP allowed only on loopback for tests).");}
    /// <summary>
    /// Up to maximum bytes are accepted exactly: with 1024, a 1024-byte body passes and 1025 throws
    /// before the extra chunk is stored.
    /// </summary>
    private async Task<byte[]> GetLimitedAsync(Uri url,int maximum,CancellationToken cancellation)
    {using var response=await _http.GetAsync(url,HttpCompletionOption.ResponseHeadersRead,cancellation);response.EnsureSuccessStatusCode();await using var source=await response.Content.ReadAsStreamAsync(cancellation);using var result=new MemoryStream();var buffer=new byte[8192];int read;while((read=await source.ReadAsync(buffer,cancellation))>0){if(result.Length+read>maximum)throw new InvalidDataException("Release metadata exceeds limit.");result.Write(buffer,0,read);}return result.ToArray();}
}

/// <summary>Persisted update state with the installed and the previous version.</summary>
public sealed class InstallState{public string Current{get;set;}="2.0.0";public string? Previous{get;set;}}
