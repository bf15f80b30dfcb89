/*
 * Plain settings model for the API host, port and terminal id, implementing IClientSettings;
 * SettingsManager reads and writes it as JSON.
 */
using Shared.Client.Interfaces;

namespace BarnEntry.Configuration;

public class AppSettings : IClientSettings
{
    public string ApiHost { get; set; } = string.Empty;
    public int ApiPort { get; set; }
    public string TerminalId { get; set; } = string.Empty;
}
