/*
 * Seeds four unit-of-measure categories with fixed Guid keys through EF Core model seeding when
 * Seed is given the ModelBuilder.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;

namespace Shared.Data.Seeds;

internal class UOMCategorySeed
{
	public static void Seed(ModelBuilder modelBuilder)
	{
    modelBuilder.Entity<UOMCategory>().HasData(new UOMCategory[]
    {
      new()
      {
        // The Guid string constructor parses these while the model is built. Hex case does not
        // matter, so the mixed-case literals below are parsed the same way.
        Id = new("56151cc1-17d6-4ff6-8479-11dc57729551"),
        Name = "Unidade"
      },
      new()
      {
        Id = new("9ccd3d01-f8f1-439e-af97-ec0ef3dbddb4"),
        Name = "Comprimento"
      },
      new()
      {
        Id = new("1F03779B-6231-4804-9C1E-B1425F84A273"),
        Name = "Peso"
      },
      new()
      {
        Id = new("79585997-A988-46CC-807E-9967BB800443"),
        Name = "Volume"
      }
    });
	}
}
