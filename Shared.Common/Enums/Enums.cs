/*
 * Which program is running and in which environment it runs.
 */
namespace Shared.Common.Enums;

public enum ApplicationType
{
    Server,
    BarnEntry,
    Admin
}

public enum RuntimeEnvironment
{
    Development,
    Staging,
    Production
}
