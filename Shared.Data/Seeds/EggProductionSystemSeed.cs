/*
 * Seeds the four egg production systems into the EF Core model, each with a fixed Guid key, a
 * Portuguese name and an integer code.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal class EggProductionSystemSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            // Unlike the string codes in the other seeds, Code here is numeric and runs from 0 to
            // 3 in list order; for example, the "No Solo" row carries 2.
            modelBuilder.Entity<EggProductionSystem>().HasData(
                new EggProductionSystem { Id = new Guid("22d00a39-55a7-40c9-9b3d-725ee3cc0e26"), Code = 0, Name = "Biológica" },
                new EggProductionSystem { Id = new Guid("0bd5ca39-2d49-4a13-a272-00b17d92e2d2"), Code = 1, Name = "Ao Ar Livre" },
                new EggProductionSystem { Id = new Guid("0b895690-9c81-48ea-a8c0-8209c86b3baa"), Code = 2, Name = "No Solo" },
                new EggProductionSystem { Id = new Guid("1ff59cca-cda7-49c8-aad9-bceb0e667323"), Code = 3, Name = "Em Gaiolas" }
                );
        }
    }
}
