/*
 * Seeds two document statuses, with codes draft and finished, through EF Core HasData. HasData
 * needs explicit keys, and keeping these Guids fixed stops later migrations from deleting and
 * re-inserting the rows.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal class DocumentStatusSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<DocumentStatus>().HasData(
                new DocumentStatus { Id = new Guid("3C1B7F0E-8F4A-4E55-9D5B-2A6E0C7D1F01"), Code = "draft", Name = "Rascunho" },
                new DocumentStatus { Id = new Guid("3C1B7F0E-8F4A-4E55-9D5B-2A6E0C7D1F02"), Code = "finished", Name = "Finalizado" }
                );
        }
    }
}
