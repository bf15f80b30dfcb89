/*
 * Seeds six product types into the EF Core model, each under a fixed Guid key with an English code
 * and a Portuguese name.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal static class ProductTypeSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            // Only packingmaterial and consumable set IsComponent; rawegg, gradedegg, packagedegg
            // and byproduct leave it at its default. Changing a Guid here makes the next migration
            // replace the row rather than update it.
            modelBuilder.Entity<ProductType>().HasData(
                new ProductType { Id = new Guid("8af6e5e7-4258-42f0-9c67-4482518079d1"), Code = "rawegg", Name = "Ovo Fresco"},
                new ProductType { Id = new Guid("0180263B-94CA-44C7-85F1-AF1890782E62"), Code = "gradedegg", Name = "Ovo Classificado"},
                new ProductType { Id = new Guid("2e18a284-7d78-412f-b5a1-35433b4101a3"), Code = "packagedegg", Name = "Ovo Embalado"},
                new ProductType { Id = new Guid("3f2bc49f-006e-4e8e-a2f7-a600417f2c07"), Code = "packingmaterial", IsComponent = true, Name = "Material de Embalamento"},
                new ProductType { Id = new Guid("c61fd464-a81e-41a7-acf5-726619e7c56f"), Code = "byproduct", Name = "Subproduto"},
                new ProductType { Id = new Guid("168d0edb-1e4d-47c1-b6cb-9cc76838eec3"), Code = "consumable", IsComponent = true, Name = "Consumível"}
                );
        }
    }
}
