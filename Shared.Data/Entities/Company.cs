/*
 * Company entity with name, address, postal code, city, country id and VAT number.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class Company : BaseDBEntity
{
    public string? Address { get; set; }
    public string? City { get; set; }
    public Guid? CountryId { get; set; }
    public string? Name { get; set; }
    public string? PostalCode { get; set; }
    public string? VatNumber { get; set; }
}
