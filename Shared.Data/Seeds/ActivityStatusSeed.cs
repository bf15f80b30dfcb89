/*
 * Registers two ActivityStatus rows, active and inactive, as EF Core seed data on the given model
 * builder, so that migrations insert them into the database.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;

namespace Shared.Data.Seeds
{
    internal class ActivityStatusSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ActivityStatus>().HasData(
                new[]
                {
                    new ActivityStatus()
                    {
                        // HasData requires explicit key values, and keeping these Guids constant
                        // stops later migrations from deleting and reinserting the seeded rows.
                        Id = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642"),
                        Code = "active",
                        Description = "Ativo",
                    },
                    new ActivityStatus()
                    {
                        Id = new Guid("E0EAB567-66BA-4DB1-8C07-FE61D6592BAF"),
                        Code = "inactive",
                        Description = "Inativo",
                    }
                });
        }
    }
}
