/*
 * Seeds a single egg grader type with code "moba" into the EF Core model, under a fixed Guid key
 * so migrations create it with that id.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal class EggGraderTypeSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<EggGraderType>().HasData(
                new EggGraderType { Id = new Guid("FEA8F5CC-C27B-4EA9-8A86-68D7ED0812E9"), Code = "moba", Name = "Moba" }
                );
        }
    }
}
