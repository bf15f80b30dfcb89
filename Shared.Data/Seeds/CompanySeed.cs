/*
 * Adds one Company seed row to the EF Core model, which migrations then insert.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;

namespace Shared.Data.Seeds;

public class CompanySeed
{
    public static void Seed(ModelBuilder modelBuilder)
    {
        // HasData needs explicit key values, so changing Id changes the generated migration data.
        modelBuilder.Entity<Company>().HasData(
            new Company { Id = Guid.Empty }
            );
    }
}
