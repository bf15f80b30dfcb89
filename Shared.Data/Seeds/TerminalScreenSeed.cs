/*
 * Seeds seven terminal screens into the EF Core model under fixed Guid keys, each with a
 * Portuguese name, a camelCase code and an IsActive flag.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal class TerminalScreenSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            // Three screens start active (eggEntry, shippingDocument, transportReceipt) and four
            // start inactive (internalMovement, supplierReceipt, shipping, production). Because
            // HasData tracks these values, flipping IsActive here becomes an UPDATE in the next
            // generated migration.
            modelBuilder.Entity<TerminalScreen>().HasData(
                new TerminalScreen { Id = new Guid("60FDC67F-8EA9-417C-B0AD-1869F18E2247"), Name = "Recolha de Ovos", Code = "eggEntry", IsActive = true },
                new TerminalScreen { Id = new Guid("8D83AAC4-8D31-4746-B698-82B6DD770813"), Name = "Guia de Transporte", Code = "shippingDocument", IsActive = true },
               new TerminalScreen { Id = new Guid("C05E3783-2B82-4B9E-979E-3783739D5AE5"), Name = "Movimento Internos", Code = "internalMovement", IsActive = false },
               new TerminalScreen { Id = new Guid("0B18C620-E3F0-4E1A-B309-42EF9F3D77A1"), Name = "Recebimento de Transporte", Code = "transportReceipt", IsActive = true },
               new TerminalScreen { Id = new Guid("17D7343B-9D23-4E6E-B00E-E05EAA99549C"), Name = "Entrada de Fornecedor", Code = "supplierReceipt", IsActive = false },
               new TerminalScreen { Id = new Guid("3D978B09-8712-4455-A60F-33B68A96F170"), Name = "Expedição", Code = "shipping", IsActive = false },
               new TerminalScreen { Id = new Guid("50E3DFEA-B4C4-4480-A2FF-922A7CB7081D"), Name = "Produção", Code = "production", IsActive = false }
               );
        }
    }
}
