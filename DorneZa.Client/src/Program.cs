/*
 * Entry point: it turns an optional --config argument into an absolute path and starts GameApp
 * with it. The default relative path resolves against the executable's folder, while a relative
 * path the user gives resolves against the current working directory.
 */
using System;
using System.IO;
using DorneZa.Client.Core;

namespace DorneZa.Client;

public static class Program {
  public static void Main(string[] args) {
    var cfg = GetArg(args, "--config");
    var configPath = ResolveConfigPath(cfg ?? Path.Combine("cfg", "client.json"), explicitPath: cfg != null);

    var app = new GameApp(configPath: configPath);
    app.Run();
  }

  private static string? GetArg(string[] args, string name) {
    for (var i = 0; i < args.Length; i++) {
      // The first match wins, and a trailing --config with no value after it is ignored.
      if (args[i] == name && i + 1 < args.Length) {
        return args[i + 1];
      }
    }
    return null;
  }

  private static string ResolveConfigPath(string path, bool explicitPath) {
    if (Path.IsPathRooted(path)) {
      return path;
    }

    if (!explicitPath) {
      return Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, path));
    }

    return Path.GetFullPath(path);
  }
}
