/*
 * Seeds the three lot types, with codes hatchery, production and purchased, as EF Core data keyed
 * by fixed Guids, so migrations produce the same ids in every database.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal class LotTypeSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<LotType>().HasData(
                new LotType { Id = new Guid("9706615D-226D-42DC-A9A5-E7EBF0AB2585"), Code = "hatchery", Name = "Postura"},
                new LotType { Id = new Guid("5F7AD4CE-96F0-4701-801B-543611BFD6EC"), Code = "production", Name = "Produção"},
                new LotType { Id = new Guid("D9128417-BEF5-4499-96EB-C0CB86203782"), Code = "purchased", Name = "Compra"}
                );
        }
    }
}
