/*
 * Registers fixed reference rows with Entity Framework Core's HasData so that migrations insert
 * them: one egg grader with its production-system mappings, suppliers, products,
 * product-to-egg-size mappings, product-supplier links, and a bill of materials with its lines.
 * The rows refer to each other only through hard-coded Guid keys. For example, the grader key
 * 5FFA1109-... reappears in all four mappings, and product keys reappear in the size mappings, the
 * supplier links and the BOM. The method writes nothing to a database itself; it adds seed entries
 * to the model, and each later migration compares them with the previous model snapshot to emit
 * insert, update or delete operations.
 */
using Shared.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace Shared.Data.Seeds;

/// <summary>
/// A static holder with no state. Calling Seed twice on the same builder would add every key a
/// second time, which EF Core rejects as a duplicate seed entity instead of ignoring it.
/// </summary>
public static class DraralixDataSeed
{
    /// <summary>
    /// Must receive the ModelBuilder used while the model is being configured. Every seeded object
    /// sets its Id explicitly because HasData does not generate keys. Relationships are given as
    /// foreign-key Guid values rather than navigation objects, because EF Core refuses a seed
    /// entity whose navigation is set.
    /// </summary>
    public static void Seed(ModelBuilder modelBuilder)
    {
        #region EggGraders

        // ImportPath and ExportPath are verbatim strings, so each backslash is a literal directory
        // separator, not an escape. MachineNumber is a plain integer stored as given.
        modelBuilder.Entity<EggGrader>().HasData(
        [
            new EggGrader
            {
                // The grader's key is repeated as EggGraderId in every mapping below, so changing
                // it here means changing all four, or those rows point at a grader that no longer
                // exists. EggGraderTypeId and LocationId must match rows that exist in their
                // tables when the migration runs.
                Id = new Guid("5FFA1109-5AAE-4E6E-BABF-0AE497E5BA27"),
                Name = "Moba 500",
                MachineNumber = 33361,
                EggGraderTypeId = new Guid("FEA8F5CC-C27B-4EA9-8A86-68D7ED0812E9"),
                LocationId = new Guid("36B28DEF-B4D0-4BAA-BB81-FA06AA11F446"),
                ImportPath = @"C:\moba\Import",
                ExportPath = @"C:\moba\Export"
            }
        ]);

        #endregion

        #region EggProductionSystemMappings

        // Four mappings, one per production system, all for the single grader above. Each pairs a
        // production-system key with the text in EggGraderStringId, which is stored exactly as
        // written, including the two-digit prefix and the accented letters.
        modelBuilder.Entity<EggGraderProductionSystemMapping>().HasData(
        [
            new EggGraderProductionSystemMapping
            {
                // Guid parsing ignores letter case. The lowercase 0b895690-... in the third
                // mapping is therefore the same key as the uppercase 0B895690-... set on several
                // products further down, and mixing cases does not create separate values.
                Id = new Guid("2E8094F2-3E46-4D85-8B63-BDEBDDD87B34"),
                EggGraderId = new Guid("5FFA1109-5AAE-4E6E-BABF-0AE497E5BA27"), // Moba 500
                EggProductionSystemId = new Guid("22d00a39-55a7-40c9-9b3d-725ee3cc0e26"), // Codification 0:Biológico
                EggGraderStringId = "00 - Biológico"
            },
            new EggGraderProductionSystemMapping
            {
                Id = new Guid("F1EED1E6-5983-45B4-BC78-3FCC612AAF7C"),
                EggGraderId = new Guid("5FFA1109-5AAE-4E6E-BABF-0AE497E5BA27"), // Moba 500
                EggProductionSystemId = new Guid("0bd5ca39-2d49-4a13-a272-00b17d92e2d2"), // 1: Ar livre
                EggGraderStringId = "01 - Ar Livre"
            },
            new EggGraderProductionSystemMapping
            {
                Id = new Guid("23FE2DB4-7E4A-49EF-A452-6ED38901A423"),
                EggGraderId = new Guid("5FFA1109-5AAE-4E6E-BABF-0AE497E5BA27"), // Moba 500
                EggProductionSystemId = new Guid("0b895690-9c81-48ea-a8c0-8209c86b3baa"), // 2: Chão
                EggGraderStringId = "02 - Chão"
            },
            new EggGraderProductionSystemMapping
            {
                Id = new Guid("40E36659-96CB-431B-B0A2-387EF593AAC3"),
                EggGraderId = new Guid("5FFA1109-5AAE-4E6E-BABF-0AE497E5BA27"), // Moba 500
                EggProductionSystemId = new Guid("1ff59cca-cda7-49c8-aad9-bceb0e667323"), // 3: Gaiolas
                EggGraderStringId = "03 - Gaiolas"
            }
        ]);

        #endregion

        #region Suppliers

        // Suppliers are added in three HasData calls. EF Core accumulates them into one seed set
        // for the entity type, so splitting them changes nothing in the result, but a key repeated
        // across calls still counts as a duplicate.
        modelBuilder.Entity<Supplier>().HasData(
        [
            new Supplier
            {
                // Code, VatNumber, PostalCode and Phone are strings, so spaces and any leading
                // zeros are kept as written rather than parsed. All ten suppliers share one
                // CountryId, which must match a country row that exists when the migration runs.
                Id = new Guid("E3CADDBE-C833-4428-BEAA-7F1F9A063946"),
                Code = "2",
                VatNumber = "502163020",
                Name = "CEMOPOL-CELULOSES MOLD. PORTUGUESAS,LDA",
                Address = "PARQ. IND. MANUEL DA MOTA  - LOTE 8",
                City = "FAMALICÃO",
                PostalCode = "3100 POMBAL",
                CountryId = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"),
                Phone = "236209480",
                Active = true
            }
        ]);
        // This supplier's key is the SupplierId of the thermal ribbon's ProductSupplier row
        // further down; changing it here requires changing it there too.
        modelBuilder.Entity<Supplier>().HasData(
        [
            new Supplier
            {
                Id = new Guid("524D30B9-E8DF-4432-A275-4741038354E4"),
                Code = "755",
                VatNumber = "507819497",
                Name = "CODIPROF, LDA",
                Address = "RUA DR. FARINHOTE, 1135",
                City = "Porto",
                PostalCode = "4470-602 MOREIRA MAIA",
                CountryId = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"),
                Phone = "229424216",
                Active = true
            }
        ]);
        // Eight suppliers in one array. Three of them set City to an empty string, which is stored
        // as an empty value, not as null.
        modelBuilder.Entity<Supplier>().HasData(
        [
            new Supplier
            {
                // The migration diff is keyed on Id. Editing any field of a seeded supplier
                // produces an update for that row in the next migration, and removing an entry
                // produces a delete.
                Id = new Guid("CD3C72A9-BB27-4090-9361-162F946CBCEB"),
                Code = "73",
                VatNumber = "100000001",
                Name = "FORNECEDOR PARTICULAR UM",
                Address = "RUA EXEMPLO, 1",
                City = "FAMALICÃO",
                PostalCode = "0000-001 EXEMPLO",
                CountryId = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"),
                Phone = "200000001",
                Active = true
            },
            new Supplier
            {
                Id = new Guid("52E89A80-F6B0-4E52-AFBB-DCBF2924247F"),
                Code = "508",
                VatNumber = "100000002",
                Name = "FORNECEDOR PARTICULAR DOIS",
                Address = "RUA EXEMPLO, 2",
                City = "EIRAS",
                PostalCode = "0000-002 EXEMPLO",
                CountryId = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"),
                Phone = "200000002",
                Active = true
            },
            new Supplier
            {
                Id = new Guid("3A712DD8-F404-4445-B100-33D160D2110E"),
                Code = "163",
                VatNumber = "500746311",
                Name = "CAMOR - COOP. AGRÍCOLA DE MORTÁGUA,C.R.L.",
                Address = "APARTADO 4",
                City = "",
                PostalCode = "3450-951  MORTÁGUA",
                CountryId = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"),
                Phone = "231922275",
                Active = true
            },
            new Supplier
            {
                Id = new Guid("F6ECCEFE-0F7E-492D-B4CC-F268684C03B4"),
                Code = "112",
                VatNumber = "500839239",
                Name = "ALI D OURO - ALIMENTOS COMPOSTOS, SA",
                Address = "RUA 23 DE ABRIL, Nº 42",
                City = "MEALHADA",
                PostalCode = "3050-032 ANTES",
                CountryId = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"),
                Phone = "231209560",
                Active = true
            },
            new Supplier
            {
                Id = new Guid("05715E02-7697-45AC-86CD-114323BE9E7D"),
                Code = "151",
                VatNumber = "501847766",
                Name = "AGROPASSAL, LDA",
                Address = "QUINTA DO PASSAL",
                City = "CANAS DE STA. MARIA",
                PostalCode = "3460-018 TONDELA",
                CountryId = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"),
                Phone = "232841118",
                Active = true
            },
            new Supplier
            {
                Id = new Guid("34EF144C-323E-40BF-96F1-F9C573987311"),
                Code = "309",
                VatNumber = "501909753",
                Name = "VILAROVO AVICULTURA, LDA",
                Address = "AV. CAMPO DE FUTEBOL, Nº 629",
                City = "",
                PostalCode = "3465-190 VILAR DE BESTEIROS",
                CountryId = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"),
                Phone = "232841608",
                Active = true
            },
            new Supplier
            {
                Id = new Guid("A8C0026A-0A5E-4C2B-A96F-B617C784DCB9"),
                Code = "516",
                VatNumber = "504320068",
                Name = "OVOLIDER - OVOS DO CENTRO, LDA",
                Address = "RUA QUINTA DO SALGUEIRO, Nº 18 - CERCAL",
                City = "APART.1001",
                PostalCode = "2496-907 SANTA CATARINA DA SERRA",
                CountryId = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"),
                Phone = "244745557",
                Active = true
            },
            new Supplier
            {
                Id = new Guid("5A2FB488-304A-4175-B04A-C09C98A46F41"),
                Code = "42",
                VatNumber = "100000003",
                Name = "FORNECEDOR PARTICULAR TRES",
                Address = "RUA EXEMPLO, 3",
                City = "",
                PostalCode = "0000-003 EXEMPLO",
                CountryId = new Guid("7591267A-93B2-4424-BD20-641E550AFDD4"),
                Phone = "200000003",
                Active = true
            }
        ]);

        #endregion

        #region Products

        // Products arrive in three HasData calls: one consumable, nine graded-egg products and one
        // finished product, eleven rows in one Product seed set. The order of regions does not
        // have to follow foreign-key order, since only the model's final seed set is compared.
        modelBuilder.Entity<Product>().HasData(
        [
            new Product
            {
                // The consumable sets no GTIN, EggGradeId or EggProductionSystemId, so those keep
                // the entity's default values. Its key is what the second ProductSupplier row
                // points at.
                Id = new Guid("BB0F4334-6C68-4FE3-91C9-F9AB17798AF0"),
                ProductTypeId = new Guid("168d0edb-1e4d-47c1-b6cb-9cc76838eec3"), // Consumível
                Reference = "223200300000",
                Name = "THERMAL TRANSFER RIBBON 110MM X 450M",
                UOMId = new Guid("671e777c-2576-4667-97ce-a6e16af0f923"),
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642")
            }
        ]);
        // All nine graded-egg products share the same ProductTypeId and EggGradeId. Four of them
        // also set EggProductionSystemId, and the other five leave it at its default. Egg size is
        // not a column here; it is recorded separately by the ProductEggSizeMapping rows.
        modelBuilder.Entity<Product>().HasData(
        [
            new Product
            {
                // This key is reused as ProductId by the first size mapping. GTIN and Reference
                // are strings, so their digits are stored verbatim rather than as numbers.
                // ActivityStatusId is the same Guid on every product and on the BOM.
                Id = new Guid("935B3FDD-8B1F-4D50-9C86-6965BF688C70"),
                ProductTypeId = new Guid("2e18a284-7d78-412f-b5a1-35433b4101a3"), // Ovo Classificado
                Reference = "241201200000",
                GTIN = "5601009925735",
                Name = "OVO EMB. CLASSE XL - P.DOCE 12 UN.",
                UOMId = new Guid("671e777c-2576-4667-97ce-a6e16af0f923"), // Embalagem 1
                EggGradeId = new Guid("00810bea-164e-4f81-ab39-ace600a7876a"), // XL
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642"),
                EggProductionSystemId = new Guid("0B895690-9C81-48EA-A8C0-8209C86B3BAA") // 2: Chão
            },
            new Product
            {
                Id = new Guid("BF057860-06F4-46EA-9A34-BB4D5F437751"),
                ProductTypeId = new Guid("2e18a284-7d78-412f-b5a1-35433b4101a3"), // Ovo Classificado
                Reference = "233101100000",
                GTIN = "5606491041017",
                Name = "Gigante ESP pack 10",
                UOMId = new Guid("BA0D7698-833C-4EC6-9FF3-D4264C78DE83"), // Embalagem 3
                EggGradeId = new Guid("00810bea-164e-4f81-ab39-ace600a7876a"), // XL
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642")
            },
            new Product
            {
                Id = new Guid("9E408556-0236-4558-95C9-8BCDB137AF86"),
                ProductTypeId = new Guid("2e18a284-7d78-412f-b5a1-35433b4101a3"), // Ovo Classificado
                Reference = "233200700000",
                GTIN = "5606491000182",
                Name = "Omega3 6UN M/L",
                UOMId = new Guid("6815BB44-2852-400A-8C3C-46D6810DCCFD"), // Embalagem 18
                EggGradeId = new Guid("00810bea-164e-4f81-ab39-ace600a7876a"), // XL
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642")
            },
            new Product
            {
                Id = new Guid("CE52F945-01D4-449C-92E2-3D8314915F79"),
                ProductTypeId = new Guid("2e18a284-7d78-412f-b5a1-35433b4101a3"), // Ovo Classificado
                Reference = "241301200000",
                GTIN = "5601009920303",
                Name = "OVO EMB. CLASSE L - P.DOCE 12 UN.",
                UOMId = new Guid("FB33E927-0821-4C87-B1F5-6B0793BCE792"), // Embalagem 29
                EggGradeId = new Guid("00810bea-164e-4f81-ab39-ace600a7876a"), // XL
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642"),
                EggProductionSystemId = new Guid("0B895690-9C81-48EA-A8C0-8209C86B3BAA") // 2: Chão
            },
            new Product
            {
                Id = new Guid("556F2843-A176-4082-B25B-2732AFAC438C"),
                ProductTypeId = new Guid("2e18a284-7d78-412f-b5a1-35433b4101a3"), // Ovo Classificado
                Reference = "241401200000",
                GTIN = "5601009992591",
                Name = "OVO EMB. CLASSE M - P.DOCE 12 UN.",
                UOMId = new Guid("671e777c-2576-4667-97ce-a6e16af0f923"), // Embalagem 1
                EggGradeId = new Guid("00810bea-164e-4f81-ab39-ace600a7876a"), // XL
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642"),
                EggProductionSystemId = new Guid("0B895690-9C81-48EA-A8C0-8209C86B3BAA") // 2: Chão
            },
            new Product
            {
                Id = new Guid("C1DC08A0-8EFB-40AB-92E9-65E7010D6369"),
                ProductTypeId = new Guid("2e18a284-7d78-412f-b5a1-35433b4101a3"), // Ovo Classificado
                Reference = "241501200000",
                GTIN = "5601009929818",
                Name = "OVO EMB. CLASSE S - P.DOCE 12 UN.",
                UOMId = new Guid("FB33E927-0821-4C87-B1F5-6B0793BCE792"), // Embalagem 29
                EggGradeId = new Guid("00810bea-164e-4f81-ab39-ace600a7876a"), // XL
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642"),
                EggProductionSystemId = new Guid("0B895690-9C81-48EA-A8C0-8209C86B3BAA") // 2: Chão
            },
            new Product
            {
                Id = new Guid("ABDC045D-75E7-466D-8129-8F957689BD0B"),
                ProductTypeId = new Guid("2e18a284-7d78-412f-b5a1-35433b4101a3"), // Ovo Classificado
                Reference = "242130500000",
                GTIN = "5601227002324",
                Name = "OVO MCHEF 5 DUZ. L IND.",
                UOMId = new Guid("FB33E927-0821-4C87-B1F5-6B0793BCE792"), // Embalagem 29
                EggGradeId = new Guid("00810bea-164e-4f81-ab39-ace600a7876a"), // XL
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642")
            },
            new Product
            {
                Id = new Guid("90DD819C-ACDB-4008-A27E-B907706792D9"),
                ProductTypeId = new Guid("2e18a284-7d78-412f-b5a1-35433b4101a3"), // Ovo Classificado
                Reference = "242131500000",
                GTIN = "5601227001907",
                Name = "OVO MCHEF 15 DUZ. L IND.",
                UOMId = new Guid("FB33E927-0821-4C87-B1F5-6B0793BCE792"), // Embalagem 29
                EggGradeId = new Guid("00810bea-164e-4f81-ab39-ace600a7876a"), // XL
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642")
            },
            new Product
            {
                Id = new Guid("CDB6413E-9BFF-4BD0-8477-EF12DDA5FD1F"),
                ProductTypeId = new Guid("2e18a284-7d78-412f-b5a1-35433b4101a3"), // Ovo Classificado
                Reference = "242140500000",
                GTIN = "5601227002317",
                Name = "OVO MCHEF 5 DUZ. M IND.",
                UOMId = new Guid("FB33E927-0821-4C87-B1F5-6B0793BCE792"), // Embalagem 29
                EggGradeId = new Guid("00810bea-164e-4f81-ab39-ace600a7876a"), // XL
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642")
            }
        ]);

        #endregion

        #region ProductEggSizeMappings

        // Ten mappings cover the nine graded-egg products. A product may have more than one row,
        // as the Omega3 product does with one row for M and one for L, each under its own Id.
        modelBuilder.Entity<ProductEggSizeMapping>().HasData(
        [
            new ProductEggSizeMapping
            {
                // Each ProductId must equal a key seeded in the Products region. The trailing
                // comments carry extra identifiers, but only the Guid value is stored.
                Id = new Guid("4C9331BF-61A6-4B91-8BF3-B19A77E4CDBA"),
                ProductId = new Guid("935B3FDD-8B1F-4D50-9C86-6965BF688C70"), // 935B3FDD-8B1F-4D50-9C86-6965BF688C70	APE0207	OVO EMB. CLASSE XL - P.DOCE 12 UN.
                EggSizeId = new Guid("50022f69-ad05-428a-8db4-7a474164bbf0") // XL
            },
            new ProductEggSizeMapping
            {
                Id = new Guid("F68C3AA1-A977-4237-8256-65D6BC393F24"),
                ProductId = new Guid("BF057860-06F4-46EA-9A34-BB4D5F437751"), // BF057860-06F4-46EA-9A34-BB4D5F437751	Gigante ESP pack 10
                EggSizeId = new Guid("50022f69-ad05-428a-8db4-7a474164bbf0") // XL
            },
            new ProductEggSizeMapping
            {
                Id = new Guid("02630416-BA19-47A6-A5EF-686161DCC373"),
                ProductId = new Guid("9E408556-0236-4558-95C9-8BCDB137AF86"), // 9E408556-0236-4558-95C9-8BCDB137AF86	991904853	Omega3 6UN M/L
                EggSizeId = new Guid("09c7dd48-541f-4172-b4b9-d6a42c5b5f0b") // M
            },
            new ProductEggSizeMapping
            {
                Id = new Guid("B963FB67-437A-4DCF-8502-477788A8A403"),
                ProductId = new Guid("9E408556-0236-4558-95C9-8BCDB137AF86"), // 9E408556-0236-4558-95C9-8BCDB137AF86	991904853	Omega3 6UN M/L
                EggSizeId = new Guid("d617c125-032b-4c5e-b25d-15ed69346c68") // L
            },
            new ProductEggSizeMapping
            {
                Id = new Guid("7B221687-5B2B-4F99-A65F-EC4191EE6BA9"),
                ProductId = new Guid("CE52F945-01D4-449C-92E2-3D8314915F79"), // CE52F945-01D4-449C-92E2-3D8314915F79	APE0201	OVO EMB. CLASSE L - P.DOCE 12 UN.
                EggSizeId = new Guid("d617c125-032b-4c5e-b25d-15ed69346c68") // L
            },
            new ProductEggSizeMapping
            {
                Id = new Guid("FDE1EFFA-EF23-447C-9B64-BC4CDFC70C52"),
                ProductId = new Guid("556F2843-A176-4082-B25B-2732AFAC438C"), // 556F2843-A176-4082-B25B-2732AFAC438C	APE0202	OVO EMB. CLASSE M - P.DOCE 12 UN.
                EggSizeId = new Guid("09c7dd48-541f-4172-b4b9-d6a42c5b5f0b") // M
            },
            new ProductEggSizeMapping
            {
                Id = new Guid("107D1BE9-DA34-4E8E-B67F-5D15E3B1EBBB"),
                ProductId = new Guid("C1DC08A0-8EFB-40AB-92E9-65E7010D6369"), // C1DC08A0-8EFB-40AB-92E9-65E7010D6369	APE0203	OVO EMB. CLASSE S - P.DOCE 12 UN.
                EggSizeId = new Guid("3b977cc0-9196-4b79-91f7-bf2ddf70b290") // S
            },
            new ProductEggSizeMapping
            {
                Id = new Guid("18A83B3E-B90E-4DE6-A715-EEE946A658E0"),
                ProductId = new Guid("ABDC045D-75E7-466D-8129-8F957689BD0B"), // ABDC045D-75E7-466D-8129-8F957689BD0B	AE00011	OVO MCHEF 5 DUZ. L IND.
                EggSizeId = new Guid("d617c125-032b-4c5e-b25d-15ed69346c68") // L
            },
            new ProductEggSizeMapping
            {
                Id = new Guid("A2BD4E07-9BAC-47FB-B75C-826274DBB84A"),
                ProductId = new Guid("90DD819C-ACDB-4008-A27E-B907706792D9"), // 90DD819C-ACDB-4008-A27E-B907706792D9	AE00012	OVO MCHEF 15 DUZ. L IND.
                EggSizeId = new Guid("d617c125-032b-4c5e-b25d-15ed69346c68") // L
            },
            new ProductEggSizeMapping
            {
                Id = new Guid("A1D59E93-61E7-4940-A094-DED6943A594E"),
                ProductId = new Guid("CDB6413E-9BFF-4BD0-8477-EF12DDA5FD1F"), // CDB6413E-9BFF-4BD0-8477-EF12DDA5FD1F	AE0013	OVO MCHEF 5 DUZ. M IND.
                EggSizeId = new Guid("09c7dd48-541f-4172-b4b9-d6a42c5b5f0b") // M
            }
        ]);

        #endregion

        #region FinishedProducts

        // A further Product seed call adds the finished product. Its key is used both by the first
        // ProductSupplier row and by the second BOM line.
        modelBuilder.Entity<Product>().HasData(
        [
            new Product
            {
                // The fourteen-digit GTIN keeps its leading zero because it is a string. The same
                // string is repeated on this product's ProductSupplier row; the two are separate
                // columns, so editing one does not change the other.
                Id = new Guid("112E5EED-F3F0-4DBA-ABD5-86480BD951DD"),
                ProductTypeId = new Guid("3f2bc49f-006e-4e8e-a2f7-a600417f2c07"), // Produto Acabado
                Reference = "20000157",
                GTIN = "08435315914537",
                Name = "CEMOPOL - PINGO DOCE SOLO 1X12 CL.L IMP.DIR.",
                UOMId = new Guid("4f36f3fe-f2b6-4e92-8e3f-cce7c21c05d1"), // Embalagem 30
                ActivityStatusId = new Guid("502D2AB7-2356-476A-92C9-E77637C5B642")
            }
        ]);

        #endregion

        #region ProductSuppliers

        // Links products to suppliers together with the supplier's own reference. The first row
        // joins the finished product to the supplier seeded in the first Supplier call, and the
        // second joins the ribbon consumable to the supplier seeded in the second call.
        modelBuilder.Entity<ProductSupplier>().HasData(
        [
            new ProductSupplier
            {
                // Unlike the first row, the second row sets no GTIN, so that column keeps its
                // default value.
                Id = new Guid("576C8718-7AE1-44E5-9F3B-3CB2F92F4B67"),
                ProductId = new Guid("112E5EED-F3F0-4DBA-ABD5-86480BD951DD"), // CEMOPOL - PINGO DOCE SOLO 1X12 CL.L IMP.DIR.
                SupplierId = new Guid("E3CADDBE-C833-4428-BEAA-7F1F9A063946"), // CEMOPOL-CELULOSES MOLD. PORTUGUESAS,LDA
                SupplierReference = "EIM12097",
                GTIN = "08435315914537"
            },
            new ProductSupplier
            {
                // Thermal Transfer Ribbon 110mm x 450m
                Id = new Guid("2FA1E1C2-03C5-4FFF-92F1-8C4A25D54663"),
                ProductId = new Guid("BB0F4334-6C68-4FE3-91C9-F9AB17798AF0"), // Thermal Transfer Ribbon 110mm x 450m
                SupplierId = new Guid("524D30B9-E8DF-4432-A275-4741038354E4"), // CODIPROF, LDA
                SupplierReference = "B200011000450AO"
            }
        ]);

        #endregion

        #region BOM Data

        // Produto A:
        //     - Unidade base: 12 unidades de Item A;
        //     - Unidade base: 144 unidades de Embalagem A.

        modelBuilder.Entity<BOM>().HasData(
        [
            new BOM
            {
                // The single BOM belongs to the classe L graded-egg product (CE52F945-...). Its
                // ActivityStatusId is written in lowercase but parses to the same Guid as the
                // uppercase value on the products.
                Id = new Guid("3B9D8986-9840-4D20-8D6D-9F59F5E8AA80"),
                ProductId = new Guid("CE52F945-01D4-449C-92E2-3D8314915F79"), // Ovo Classificado C1
                Name = "FT",
                ActivityStatusId = new Guid("502d2ab7-2356-476a-92c9-e77637c5b642")
            }
        ]);

        // Two lines join the BOM through BOMId, each with its own ProductQuantity and UOMId: 12 of
        // one product and 144 of the finished product.
        modelBuilder.Entity<BOMLine>().HasData(
        [
            new BOMLine
            {
                // ProductId FB15F7B3-... must match a Product row that exists when the migration
                // runs. The second line uses the finished product's key together with the same
                // UOMId that product carries (4F36F3FE-...).
                Id = new Guid("8C965E15-55B4-4912-A564-0792497B7BD6"),
                BOMId = new Guid("3B9D8986-9840-4D20-8D6D-9F59F5E8AA80"), // FT Ovo Classificado C1
                ProductId = new Guid("FB15F7B3-1D0D-4DA9-9991-DE9925AA0D56"), // Ovo unitário L c/carimbo
                ProductQuantity = 12.000, // Caixa: 12
                UOMId = new Guid("671E777C-2576-4667-97CE-A6E16AF0F923") // Caixa
            },
            new BOMLine
            {
                Id = new Guid("A14F5BFD-EBC6-4A86-9B5B-72DADC315F12"),
                BOMId = new Guid("3B9D8986-9840-4D20-8D6D-9F59F5E8AA80"), // FT Ovo Classificado C1
                ProductId = new Guid("112E5EED-F3F0-4DBA-ABD5-86480BD951DD"), // CEMOPOL - PINGO DOCE SOLO 1X12 CL.L IMP.DIR.
                ProductQuantity = 144.000, // Saco: 144
                UOMId = new Guid("4F36F3FE-F2B6-4E92-8E3F-CCE7C21C05D1") // Saco
            }
        ]);

        #endregion
    }
}
