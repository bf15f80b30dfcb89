/*
 * Holds a vehicle's license plate, model and an active flag.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class Vehicle : BaseDBEntity
{
    public bool Active { get; set; }
    public string? LicensePlate { get; set; }
    public string? Model { get; set; }
}
