/*
 * Seeds four production states into the EF Core model, each with a fixed Guid key, a camelCase
 * code, a Portuguese name and a hex color string.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal static class ProductionStateSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            // Colors are not unique: pending and ready both use #17A2B8, so anything that tells
            // states apart must go by Code or Id, not Color.
            modelBuilder.Entity<ProductionState>().HasData(
                new ProductionState { Id = new Guid("E0DAB92F-C683-4016-9B1B-D4719E86207E"), Code = "pending", Name = "Pendente", Color = "#17A2B8" },
                new ProductionState { Id = new Guid("7DF641F6-C58A-477C-BBBB-43585EC068B2"), Code = "ready", Name = "Pronto", Color = "#17A2B8" },
                new ProductionState { Id = new Guid("84B0B63B-0244-4228-BC82-4F4C7BEC224D"), Code = "inProgress", Name = "Em execução", Color = "#E99D00" },
                new ProductionState { Id = new Guid("CC90888C-2EF0-4A16-800C-8D6BAE50C74A"), Code = "finished", Name = "Concluido", Color = "#28A745" }
                );
        }
    }
}
