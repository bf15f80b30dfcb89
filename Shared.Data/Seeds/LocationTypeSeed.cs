/*
 * Seeds three system location types into the EF Core model under fixed Guid keys.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal class LocationTypeSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            // Every row sets IsSystem, and each adds one more flag: IsRoot for building,
            // ProducesEggs for egg_production_site and HasStock for warehouse. Flags left unset
            // keep the property's default value.
            modelBuilder.Entity<LocationType>().HasData(
                new LocationType { Id = new Guid("71b83636-68db-4c7f-ad31-975a4858c9f7"), IsSystem = true, IsRoot = true, Code = "building", Name = "Edifício" },
                new LocationType { Id = new Guid("0f550165-5cef-4445-9e76-2eeafe281b15"), IsSystem = true, ProducesEggs = true, Code = "egg_production_site", Name = "Pavilhão Ovos" },
                new LocationType { Id = new Guid("12f4180f-9b24-4907-a56e-e5497ac639ce"), IsSystem = true, HasStock = true, Code = "warehouse", Name = "Armazém Stock"}
                );

        }
    }
}
