/*
 * Exposes read-only facts about the running application: its type, runtime and installed versions
 * as NuGet SemanticVersion values, the environment, whether it is installed, and a set of
 * directory paths as strings.
 */
using NuGet.Versioning;
using Shared.Common.Enums;

namespace Shared.Interfaces;

public interface IAppHelperService
{
    ApplicationType ApplicationType { get; }
    SemanticVersion RuntimeVersion { get; }

    RuntimeEnvironment Environment { get; }

    bool IsInstalled { get; }
    SemanticVersion InstalledVersion { get; }

    string BaseDirectory { get; }
    string BaseDataDirectory { get; }
    string PermanentDirectory { get; }
    string PermanentDataDirectory { get; }
    string LogsDirectory { get; }
    string BaseReportsDirectory { get; }
    string PermanentReportsDirectory { get; }
    string UpdatesDirectory { get; }
    string TempDirectory { get; }
}
