/*
 * Registers the fixed list of document types as EF Core seed data on the model builder passed in.
 * Migrations then insert these rows, and later edits to this list become insert, update or delete
 * statements. Each entry pairs a hard-coded Guid key with a two-letter code and a Portuguese
 * description.
 */
using System;
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds
{
    internal static class DocumentTypeSeed
    {
        public static void Seed(ModelBuilder modelBuilder)
        {
            // HasData needs explicit key values, so the Guids must stay unchanged. Altering one
            // makes the next migration delete the old row and insert a new one, which breaks any
            // rows that reference the old id.
            modelBuilder.Entity<DocumentType>().HasData(
                new DocumentType { Id = new Guid("494C21E5-A289-430D-9C6B-CC152906FE3D"), Code = "AS", Description = "Ajuste de Stock" },
                new DocumentType { Id = new Guid("A1BFCA22-4622-489A-8CD7-AF398C983009"), Code = "EC", Description = "Encomenda de Cliente" },
                new DocumentType { Id = new Guid("5B6C87DD-55C7-49F3-A0CE-B2131D09A190"), Code = "EX", Description = "Expediçao" },
                new DocumentType { Id = new Guid("705915e7-5ee3-485d-9efb-f2856df97ce8"), Code = "GR", Description = "Guia de Recolha" },
                new DocumentType { Id = new Guid("9a8d35a9-db03-4725-9e34-f01ff85d696d"), Code = "GT", Description = "Guia de Transporte" },
                new DocumentType { Id = new Guid("36EE2DCE-BEB4-434A-89D7-921CADF8AED2"), Code = "MS", Description = "Movimento Interno" },
                new DocumentType { Id = new Guid("E5A5D53F-970E-409C-ACFC-E72876B2BF35"), Code = "OP", Description = "Ordem de Produção" },
                new DocumentType { Id = new Guid("4764D6A9-0999-444C-848A-C75010728F35"), Code = "RF", Description = "Requisição a Fornecedor" },
                new DocumentType { Id = new Guid("6d064491-dd82-4862-9c67-f84323ae71ee"), Code = "RM", Description = "Recepção de Mercadorias" },
                new DocumentType { Id = new Guid("FDE930E4-BCF3-4FC7-A366-103DB4B4B355"), Code = "SI", Description = "Stock Inicial" }
                );
        }
    }
}
