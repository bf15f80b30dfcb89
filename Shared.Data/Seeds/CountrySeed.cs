/*
 * Seeds one country row through EF Core HasData, with a fixed Guid so each migration sees the same
 * key.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal class CountrySeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Country>().HasData(
                new Country { Id = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"), Code = "PT", Name = "Portugal" }
                );
        }
    }
}
