/*
 * Manages JSON settings kept in two directories. The base directory holds the shipped files and
 * the permanent directory holds the working copies; each may contain appsettings.json and an
 * optional appsettings.{Environment}.json. LoadSettings calls HasSettings to decide whether
 * CopyBaseSettings must first fill the permanent directory. It then reads the permanent
 * environment file if present, else the general one, and SaveSettings writes back to that same
 * choice.
 */
using System.Text.Json;
using Shared.Interfaces;

namespace BarnEntry.Configuration;

public class SettingsManager
{
    private readonly IAppHelperService _appHelperService;
    private readonly string _permanentSettingsPath;
    private readonly string _permanentEnvSettingsPath;
    private readonly string _baseSettingsPath;
    private readonly string _baseEnvSettingsPath;
    private readonly JsonSerializerOptions _serializerOptions = new JsonSerializerOptions { WriteIndented = true };

    public SettingsManager(IAppHelperService appHelperService) {
        _appHelperService = appHelperService;
        _permanentSettingsPath = Path.Combine(_appHelperService.PermanentDirectory, "appsettings.json");
        _permanentEnvSettingsPath = Path.Combine(_appHelperService.PermanentDirectory, $"appsettings.{_appHelperService.Environment}.json");
        _baseSettingsPath = Path.Combine(_appHelperService.BaseDirectory, "appsettings.json");
        _baseEnvSettingsPath = Path.Combine(_appHelperService.BaseDirectory, $"appsettings.{_appHelperService.Environment}.json");
    }

    /// <summary>
    /// Returns false while a base environment file exists but has not been copied, even if a
    /// permanent appsettings.json exists. For example, a permanent directory with only
    /// appsettings.json and a base directory with appsettings.Production.json gives false, so
    /// LoadSettings copies the environment file in.
    /// </summary>
    public bool HasSettings() {
        if (File.Exists(_permanentEnvSettingsPath)) {
            return true;
        }

        if (File.Exists(_baseEnvSettingsPath)) {
            return false;
        }
        
        return File.Exists(_permanentSettingsPath);
    }

    /// <summary>
    /// Copies each base file into the permanent directory only when that target is missing, so
    /// nothing is overwritten. It returns true on reaching the end even if neither copy ran. It
    /// returns false when not installed, when no base file exists, when both permanent files exist,
    /// or when a copy throws.
    /// </summary>
    public bool CopyBaseSettings()
    {
        if (!_appHelperService.IsInstalled) {
            return false;
        }

        var hasBaseSettings = File.Exists(_baseSettingsPath);

        var envHasBaseSettings = File.Exists(_baseEnvSettingsPath);

        if (!hasBaseSettings && !envHasBaseSettings) {
            return false;
        }
        
        if (File.Exists(_permanentSettingsPath) && File.Exists(_permanentEnvSettingsPath)) {
            return false;
        }

        try
        {
            if (File.Exists(_baseSettingsPath) && !File.Exists(_permanentSettingsPath))
            {
                File.Copy(_baseSettingsPath, _permanentSettingsPath);
            }

            if (File.Exists(_baseEnvSettingsPath) && !File.Exists(_permanentEnvSettingsPath))
            {
                File.Copy(_baseEnvSettingsPath, _permanentEnvSettingsPath);
            }

            return true;
        }
        catch
        {
            return false;
        }
    }

    public AppSettings LoadSettings() {
        if (!HasSettings()) {
            CopyBaseSettings();
        }

        if (HasSettings()) {
            var path = _permanentEnvSettingsPath;
            if (!File.Exists(path)) {
                path = _permanentSettingsPath;
            }
            
            if(!File.Exists(path)) {
                return new AppSettings();
            }
            
            var json = File.ReadAllText(path);
            var appSettings = JsonSerializer.Deserialize<AppSettings>(json);
            return appSettings ?? new AppSettings();
        }

        return new AppSettings();
    }

    /// <summary>
    /// Never creates the environment file. With no permanent environment file present, it writes
    /// appsettings.json in the permanent directory, creating or overwriting it.
    /// </summary>
    public void SaveSettings(AppSettings settings) {
        var json = JsonSerializer.Serialize(settings, _serializerOptions);
        var path = _permanentEnvSettingsPath;
        if (!File.Exists(path)) {
            path = _permanentSettingsPath;
        }
        File.WriteAllText(path, json);
    }
}
