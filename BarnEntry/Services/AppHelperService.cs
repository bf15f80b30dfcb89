/*
 * Gives the terminal its directories, its running and installed versions, and its runtime
 * environment. Fixed program files (data, reports) sit under the base directory. Writable ones
 * (data, logs, reports, updates) sit under a permanent directory. The constructor takes that
 * directory, or defaults to a BarnEntry folder in local application data, and creates it.
 */
using System.Diagnostics;
using System.Reflection;
using NuGet.Versioning;
using Shared.Common.Enums;
using Shared.Interfaces;

namespace BarnEntry.Services;

/// <summary>
/// Directories, version and environment of the running terminal program.
/// </summary>
public class AppHelperService : IAppHelperService
{
    private static readonly Assembly _programAssembly = typeof(AppHelperService).Assembly;

    /// <summary>
    /// A null argument falls back to the default folder; CreateDirectory leaves an existing folder
    /// as it is.
    /// </summary>
    public AppHelperService(string? permanentDirectory = null)
    {
        PermanentDirectory = permanentDirectory
            ?? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "BarnEntry");
        Directory.CreateDirectory(PermanentDirectory);
    }

    public ApplicationType ApplicationType => ApplicationType.BarnEntry;

    public SemanticVersion RuntimeVersion => ToSemanticVersion(_programAssembly.GetName().Version);

    /// <summary>
    /// DOTNET_ENVIRONMENT is parsed case-insensitively; an unset variable or an unrecognised name
    /// yields Production.
    /// </summary>
    public RuntimeEnvironment Environment =>
        Enum.TryParse<RuntimeEnvironment>(System.Environment.GetEnvironmentVariable("DOTNET_ENVIRONMENT"), true, out var environment)
            ? environment
            : RuntimeEnvironment.Production;

    private string InstalledAssemblyPath => Path.Combine(BaseDirectory, Path.GetFileName(_programAssembly.Location));

    /// <summary>
    /// Installed when the program's own assembly stands in the base directory.
    /// </summary>
    public bool IsInstalled => File.Exists(InstalledAssemblyPath);

    /// <summary>
    /// Reads the file version of the assembly copy in the base directory. A missing file, or a
    /// missing FileVersion, gives 0.0.0, and Version.Parse throws on a malformed version string.
    /// </summary>
    public SemanticVersion InstalledVersion => IsInstalled
        ? ToSemanticVersion(Version.Parse(FileVersionInfo.GetVersionInfo(InstalledAssemblyPath).FileVersion ?? "0.0.0"))
        : new SemanticVersion(0, 0, 0);

    public string BaseDirectory => AppContext.BaseDirectory;
    public string BaseDataDirectory => Path.Combine(BaseDirectory, "Data");
    public string PermanentDirectory { get; }
    public string PermanentDataDirectory => Path.Combine(PermanentDirectory, "Data");
    public string LogsDirectory => Path.Combine(PermanentDirectory, "Logs");
    public string BaseReportsDirectory => Path.Combine(BaseDirectory, "Reports");
    public string PermanentReportsDirectory => Path.Combine(PermanentDirectory, "Reports");
    public string UpdatesDirectory => Path.Combine(PermanentDirectory, "Updates");
    public string TempDirectory => Path.Combine(Path.GetTempPath(), "BarnEntry");

    private static SemanticVersion ToSemanticVersion(Version? version)
        => version == null ? new SemanticVersion(0, 0, 0) : new SemanticVersion(version.Major, version.Minor, Math.Max(version.Build, 0));
}
