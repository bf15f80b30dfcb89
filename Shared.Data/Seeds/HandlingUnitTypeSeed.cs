/*
 * Seeds one handling unit type, the pallet with code "PAL", as EF Core data under a fixed Guid
 * key, marked Active from the start.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal static class HandlingUnitTypeSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<HandlingUnitType>().HasData(
                new HandlingUnitType { Id = new Guid("9E11699F-333C-48BD-98B1-2FA1C3FE65E1"), Code = "PAL", Name = "Palete", Active = true }
                );
        }
    }
}
