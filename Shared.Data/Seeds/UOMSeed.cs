/*
 * Seeds five units that share one category through EF Core HasData. Only the unit with Factor 1
 * sets IsReferenceUnit; the rest leave it false and carry Factors 12, 10, 6 and 12, so Factor
 * alone does not tell two units apart.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal class UOMSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            // All five units point at this one category id; this method seeds no category row
            // itself.
            var unitCategoryId = new Guid("56151cc1-17d6-4ff6-8479-11dc57729551");
            // HasData needs explicit Ids, and keeping them fixed lets later migrations treat these
            // as the same rows instead of deleting and re-inserting them.
            modelBuilder.Entity<UOM>().HasData(
                new UOM { Id = new Guid("671e777c-2576-4667-97ce-a6e16af0f923"), Name = "Unidade", Abbreviation = "UN", Factor = 1, IsReferenceUnit = true, CategoryId = unitCategoryId },
                new UOM { Id = new Guid("FB33E927-0821-4C87-B1F5-6B0793BCE792"), Name = "Dúzia", Abbreviation = "DZ", Factor = 12, CategoryId = unitCategoryId },
                new UOM { Id = new Guid("BA0D7698-833C-4EC6-9FF3-D4264C78DE83"), Name = "Embalagem 10", Abbreviation = "E10", Factor = 10, CategoryId = unitCategoryId },
                new UOM { Id = new Guid("6815BB44-2852-400A-8C3C-46D6810DCCFD"), Name = "Embalagem 6", Abbreviation = "E6", Factor = 6, CategoryId = unitCategoryId },
                new UOM { Id = new Guid("4f36f3fe-f2b6-4e92-8e3f-cce7c21c05d1"), Name = "Caixa", Abbreviation = "CX", Factor = 12, CategoryId = unitCategoryId }
                );
        }
    }
}
