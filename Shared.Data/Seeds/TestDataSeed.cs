/*
 * Registers a fixed set of sample rows through Entity Framework Core model seeding, so migrations
 * insert them alongside the schema. Each entity type gets its rows through its own HasData call on
 * the ModelBuilder passed to Seed, and every row carries a hard-coded key. Rows reference one
 * another by those keys. Locations point to parent locations, and terminals point to a location, a
 * series and a template. Template screens point to a template, and handling-unit mappings point to
 * products. The terminals' report paths match the seeded report files' paths. Keeping those
 * literals in step across regions is what keeps the seeded references consistent.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;

namespace Shared.Data.Seeds;

public static class TestDataSeed
{
  /// <summary>
  /// Must run while the model is being built. HasData records these rows in the model, so editing
  /// any value here changes the model snapshot, and the next migration emits matching insert,
  /// update or delete statements.
  /// </summary>
  public static void Seed(ModelBuilder modelBuilder)
  {   
    #region Company
      // The CountryId here is the same literal used by the root locations, the supplier and the
      // customer below, so all of them point at one country row that this method does not create.
      modelBuilder.Entity<Company>().HasData(new Company[]
            {
                new()
                {
                  Id = Guid.Empty,
                  Name = "Nome Empresa",
                  VatNumber = "000000000",
                  Address = "Morada Empresa",
                  City = "Cidade Empresa",
                  PostalCode = "0000-000",
                  CountryId = Guid.Parse("7591267A-93B2-4424-BD20-641E550AFDD4"),
                },
            });
    #endregion

    #region Series
      // Each terminal below picks one of these two series by Id: the backoffice terminal uses the
      // first and the collection terminal uses the second.
      modelBuilder.Entity<Series>().HasData(new Series[]
      {
        new()
        {
          Id = Guid.Parse("EBCC79D4-342F-45C1-8EFE-499F5F59C272"),
          Name = "Serie Principal",
          Code = "CEN",
          Active = true
        },
        new()
        {
          Id = Guid.Parse("90A0715F-5B29-471F-BB6F-243DA55EE9EE"),
          Name = "CR1",
          Code = "CR1",
          Active = true
        }
      });
    #endregion

    #region Locations
      // Locations form a two-level tree keyed by ParentId. The two rows with address fields and no
      // ParentId are roots, and every other row names one of their Ids as its parent. Children
      // carry either a Code or an EggProducerCode instead of an address, and which one a row gets
      // follows its TypeId. The "Stock Recolha 1" child is the LocationId of the collection
      // terminal.
      modelBuilder.Entity<Location>().HasData(new Location[]
      {
        new()
        {
          // This Id is reused as ParentId by the next four rows and as LocationId by the
          // backoffice terminal, so changing it here means changing every copy.
          Id = Guid.Parse("36B28DEF-B4D0-4BAA-BB81-FA06AA11F446"),
          TypeId = Guid.Parse("71b83636-68db-4c7f-ad31-975a4858c9f7"),
          Name = "Centro 1",
          Active = true,
          Address = "Morada Centro 1",
          City = "Cidade Centro 1",
          PostalCode = "1111-111",
          CountryId = Guid.Parse("7591267A-93B2-4424-BD20-641E550AFDD4")
        },
        new()
        {
          Id = Guid.Parse("F8A511BC-A7E8-42F7-BDDE-E4F59577AD60"),
          TypeId = Guid.Parse("12f4180f-9b24-4907-a56e-e5497ac639ce"),
          Name = "C1 - Armazem Stock 1",
          Active = true,
          ParentId = Guid.Parse("36B28DEF-B4D0-4BAA-BB81-FA06AA11F446"),
          Code = "WC11"
        },
        new()
        {
          Id = Guid.Parse("79D98ECE-EAE6-4548-B111-CF053E0C881B"),
          TypeId = Guid.Parse("12f4180f-9b24-4907-a56e-e5497ac639ce"),
          Name = "C1 - Armazem Stock 2",
          Active = true,
          ParentId = Guid.Parse("36B28DEF-B4D0-4BAA-BB81-FA06AA11F446"),
          Code = "WC12"
        },
        new()
        {
          Id = Guid.Parse("B0982428-F48D-49A4-9E86-EC717E2DF8A0"),
          TypeId = Guid.Parse("12f4180f-9b24-4907-a56e-e5497ac639ce"),
          Name = "C1 - Armazem Produto Acabado",
          Active = true,
          ParentId = Guid.Parse("36B28DEF-B4D0-4BAA-BB81-FA06AA11F446"),
          Code = "WC1PA"
        },
        new()
        {          
          Id = Guid.Parse("45CCA575-82A7-4990-BF5C-121793AD19FA"),
          TypeId = Guid.Parse("12f4180f-9b24-4907-a56e-e5497ac639ce"),
          Name = "C1 - Moba 500",
          Active = true,
          ParentId = Guid.Parse("36B28DEF-B4D0-4BAA-BB81-FA06AA11F446"),
          Code = "WC1M1"
        },
        new()
        {
          Id = Guid.Parse("EEE61F40-3815-4692-8B39-839617A5A2E7"),
          TypeId = Guid.Parse("71b83636-68db-4c7f-ad31-975a4858c9f7"),
          Name = "Casa Recolha 1",
          Active = true,
          Address = "Morada Recolha 1",
          City = "Cidade Recolha 1",
          PostalCode = "9999-999",
          CountryId = Guid.Parse("7591267A-93B2-4424-BD20-641E550AFDD4")
        },
        new()
        {
          Id = Guid.Parse("22932476-EB3F-4EC1-81DB-76C7B328D6ED"),
          TypeId = Guid.Parse("0f550165-5cef-4445-9e76-2eeafe281b15"),
          Name = "Pavilhao Recolha Gaiolas",
          Active = true,
          ParentId = Guid.Parse("EEE61F40-3815-4692-8B39-839617A5A2E7"),
          EggProducerCode = "3PT-123456"
        },
        new()
        {
          Id = Guid.Parse("9D169F89-1AF0-401C-ABEF-F540FFC81DB5"),
          TypeId = Guid.Parse("0f550165-5cef-4445-9e76-2eeafe281b15"),
          Name = "Pavilhao Recolha Solo",
          Active = true,
          ParentId = Guid.Parse("EEE61F40-3815-4692-8B39-839617A5A2E7"),
          EggProducerCode = "2PT-123456"
        },
        new()
        {
          Id = Guid.Parse("55202C59-4421-4C40-BAA5-92750AD29D05"),
          TypeId = Guid.Parse("12f4180f-9b24-4907-a56e-e5497ac639ce"),
          Name = "Stock Recolha 1",
          Active = true,
          ParentId = Guid.Parse("EEE61F40-3815-4692-8B39-839617A5A2E7"),
          Code = "WR1"
        }
      });
    #endregion

    #region TerminalTemplates
      // The first template is linked to the screen rows that follow and to the backoffice
      // terminal. The second is linked only to the collection terminal and gets no screens in this
      // method.
      modelBuilder.Entity<TerminalTemplate>().HasData(new TerminalTemplate[]
      {
        new()
        {
          Id = Guid.Parse("BB54C22F-D8C3-48CD-88C1-5C86BAB851F5"),
          Name = "Todos"
        },
        new()
        {
          Id = Guid.Parse("5E944651-7F4D-4056-90C0-8C169785D647"),
          Name = "Recolha"
        }
      });

      // Join rows between a template and a screen. All seven belong to the first template, and
      // SortOrder runs from 0 to 6 without gaps, one step per row, giving each screen's position
      // within the template.
      modelBuilder.Entity<TerminalTemplateScreen>().HasData(new TerminalTemplateScreen[]
      {
        new()
        {
          // Each row needs its own fixed Id even though the template and screen pair would already
          // identify it, because HasData requires an explicit key value for every seeded row.
          Id = Guid.Parse("E56D81F0-24BC-44E2-88A7-5C026D920E19"),
          TerminalTemplateId = Guid.Parse("BB54C22F-D8C3-48CD-88C1-5C86BAB851F5"),
          TerminalScreenId = Guid.Parse("60FDC67F-8EA9-417C-B0AD-1869F18E2247"),
          SortOrder = 0
        },
        new()
        {
          Id = Guid.Parse("E52329C4-574B-417C-BD3E-C7BE60F4DB23"),
          TerminalTemplateId = Guid.Parse("BB54C22F-D8C3-48CD-88C1-5C86BAB851F5"),
          TerminalScreenId = Guid.Parse("8D83AAC4-8D31-4746-B698-82B6DD770813"),
          SortOrder = 1
        },
        new()
        {          
          Id = Guid.Parse("931E39AC-62CC-478F-B33C-23A0366CC164"),
          TerminalTemplateId = Guid.Parse("BB54C22F-D8C3-48CD-88C1-5C86BAB851F5"),
          TerminalScreenId = Guid.Parse("0B18C620-E3F0-4E1A-B309-42EF9F3D77A1"),
          SortOrder = 2
        },
        new()
        {
          Id = Guid.Parse("8827B833-07BC-43EE-9D78-48CCE901846F"),
          TerminalTemplateId = Guid.Parse("BB54C22F-D8C3-48CD-88C1-5C86BAB851F5"),
          TerminalScreenId = Guid.Parse("17D7343B-9D23-4E6E-B00E-E05EAA99549C"),
          SortOrder = 3
        },
        new()
        {
          Id = Guid.Parse("44618AF3-DC09-4A6E-9BCB-E34CFEFFC7FB"),
          TerminalTemplateId = Guid.Parse("BB54C22F-D8C3-48CD-88C1-5C86BAB851F5"),
          TerminalScreenId = Guid.Parse("C05E3783-2B82-4B9E-979E-3783739D5AE5"),
          SortOrder = 4
        },
        new()
        {
          Id = Guid.Parse("EFB0EFC2-6B86-4BF3-B3F9-542C63E41A36"),
          TerminalTemplateId = Guid.Parse("BB54C22F-D8C3-48CD-88C1-5C86BAB851F5"),
          TerminalScreenId = Guid.Parse("50E3DFEA-B4C4-4480-A2FF-922A7CB7081D"),
          SortOrder = 5
        },
        new()
        {
          Id = Guid.Parse("78B69462-62FE-48AA-B5BC-EBAAE3597DA1"),
          TerminalTemplateId = Guid.Parse("BB54C22F-D8C3-48CD-88C1-5C86BAB851F5"),
          TerminalScreenId = Guid.Parse("3D978B09-8712-4455-A60F-33B68A96F170"),
          SortOrder = 6
        }
      });      
    #endregion

    #region Terminals
      // Each terminal ties together a location, a series and a template seeded above. Its
      // LabelReport and DocumentReport strings are identical to the Path values of the two
      // ReportFile rows seeded at the end of this method.
      modelBuilder.Entity<Terminal>().HasData(new Terminal[]
      {
        new()
        {
          // The backoffice terminal sits at the first root location and uses the first series and
          // template. The collection terminal sits at the stock location under the second root and
          // uses the second series and template.
          Id = Guid.Parse("721F81CB-EFAE-4A59-B39B-936E64FB2274"),
          Name = "Backoffice 1",
          Active = true,
          Code = "BO1",  
          LocationId = Guid.Parse("36B28DEF-B4D0-4BAA-BB81-FA06AA11F446"),
          SeriesId = Guid.Parse("EBCC79D4-342F-45C1-8EFE-499F5F59C272"),
          LabelPrinter = "Microsoft Print to PDF",
          LabelReport = @"palletLabels\labels.frx",
          DocumentPrinter = "Microsoft Print to PDF",
          DocumentReport = @"documents\transport.frx",
          TerminalTemplateId = Guid.Parse("BB54C22F-D8C3-48CD-88C1-5C86BAB851F5")
        },
        new()
        {
          Id = Guid.Parse("3F988997-4228-4C56-9A32-FDC2D7B6B6B8"),
          Name = "Recolha 1",
          Active = true,
          Code = "TR1", 
          LocationId = Guid.Parse("55202C59-4421-4C40-BAA5-92750AD29D05"),
          SeriesId = Guid.Parse("90A0715F-5B29-471F-BB6F-243DA55EE9EE"),          
          LabelPrinter = "Microsoft Print to PDF",
          LabelReport = @"palletLabels\labels.frx",
          DocumentPrinter = "Microsoft Print to PDF",
          DocumentReport = @"documents\transport.frx",
          TerminalTemplateId = Guid.Parse("5E944651-7F4D-4056-90C0-8C169785D647")
        }
      });
    #endregion

    #region Products
      // The two products differ only in Id, Reference, Name and EggProductionSystemId. Type, unit
      // of measure, grade, activity status and the 28-day ExpirationDays are the same for both.
      modelBuilder.Entity<Product>().HasData(new Product[]
      {
        new()
        {
          // Reference is a zero-padded nine-character string, so it must stay quoted text to keep
          // its leading zeros.
          Id = Guid.Parse("FB15F7B3-1D0D-4DA9-9991-DE9925AA0D56"),
          Reference = "000000001",
          Name = "OVO FRESCO CAT A - SOLO",                    
          ProductTypeId = Guid.Parse("8af6e5e7-4258-42f0-9c67-4482518079d1"),
          UOMId = Guid.Parse("671e777c-2576-4667-97ce-a6e16af0f923"),
          EggGradeId = Guid.Parse("00810bea-164e-4f81-ab39-ace600a7876a"),
          EggProductionSystemId = Guid.Parse("0b895690-9c81-48ea-a8c0-8209c86b3baa"),
          ExpirationDays = 28,
          ActivityStatusId = Guid.Parse("502D2AB7-2356-476A-92C9-E77637C5B642")
        },
        new()
        {
          Id = Guid.Parse("721F18FB-63F0-4569-894A-A62FC38D3696"),
          Reference = "000000002",
          Name = "OVO FRESCO CAT A - GAIOLAS",                    
          ProductTypeId = Guid.Parse("8af6e5e7-4258-42f0-9c67-4482518079d1"),
          UOMId = Guid.Parse("671e777c-2576-4667-97ce-a6e16af0f923"),
          EggGradeId = Guid.Parse("00810bea-164e-4f81-ab39-ace600a7876a"),
          EggProductionSystemId = Guid.Parse("1ff59cca-cda7-49c8-aad9-bceb0e667323"),
          ExpirationDays = 28,
          ActivityStatusId = Guid.Parse("502D2AB7-2356-476A-92C9-E77637C5B642")
        }
      });
    #endregion

    #region ProductHandlingUnitTypeMapping
    // There is one mapping per product. Both use the same handling unit type and the same unit of
    // measure as the products themselves, each with Quantity 720.
    modelBuilder.Entity<ProductHandlingUnitTypeMapping>().HasData(new ProductHandlingUnitTypeMapping[]
      {
        new()
        {
          // ProductId must equal one of the product Ids above. The two mappings reference them in
          // the same order the products are declared.
          Id = Guid.Parse("39C32112-9E28-4A8D-8F02-1C76B124778E"),
          ProductId = Guid.Parse("FB15F7B3-1D0D-4DA9-9991-DE9925AA0D56"),
          HandlingUnitTypeId = Guid.Parse("9E11699F-333C-48BD-98B1-2FA1C3FE65E1"),
          UOMId = Guid.Parse("671e777c-2576-4667-97ce-a6e16af0f923"),
          Quantity = 720
        },
        new()
        {          
          Id = Guid.Parse("B6EDB5DD-A059-4EA6-B76F-022114C522E0"),
          ProductId = Guid.Parse("721F18FB-63F0-4569-894A-A62FC38D3696"),
          HandlingUnitTypeId = Guid.Parse("9E11699F-333C-48BD-98B1-2FA1C3FE65E1"),
          UOMId = Guid.Parse("671e777c-2576-4667-97ce-a6e16af0f923"),
          Quantity = 720
        }
      });
    #endregion
      
    #region Vehicle
      // The vehicle, driver, supplier and customer each get exactly one active row. The supplier
      // and customer share VatNumber, address, city, postal code and country, but they are
      // separate entities with separate Ids and codes.
      modelBuilder.Entity<Vehicle>().HasData(new Vehicle[]
      {
        new()
        {
          Id = Guid.Parse("E94CC981-3D7A-42F7-95F6-DCDD4F5E133B"),
          LicensePlate = "00-00-00",
          Model = "Viatura Teste",
          Active = true
        }
      });
    #endregion

    #region Driver
      modelBuilder.Entity<Driver>().HasData(new Driver[]
      {
        new()
        {
          Id = Guid.Parse("992DBB5F-4963-4211-B31A-DA3C0611BC88"),
          Name = "Motorista Teste",          
          Active = true
        }
      });
    #endregion

    #region Supplier
      modelBuilder.Entity<Supplier>().HasData(new Supplier[]
      {
        new()
        {
          Id = Guid.Parse("63B64F90-ABCE-4F35-BDC2-32337B6AF19A"),
          Code = "964",
          VatNumber = "999999990",
          Name = "Empresa Exemplo (F)",
          Address = "Rua de Exemplo 1",
          City = "Cidade Exemplo",
          PostalCode = "0000-001",
          CountryId = Guid.Parse("7591267A-93B2-4424-BD20-641E550AFDD4"),
          Active = true
        }
      });
    #endregion

    #region Customer
      modelBuilder.Entity<Customer>().HasData(new Customer[]
      {
        new()
        {
          Id = Guid.Parse("9700B975-E08B-4504-82F5-0A4191CB75CA"),
          Code = "999999", 
          VatNumber = "999999990",
          Name = "Empresa Exemplo (C)",
          Address = "Rua de Exemplo 1",
          City = "Cidade Exemplo",
          PostalCode = "0000-001",
          CountryId = Guid.Parse("7591267A-93B2-4424-BD20-641E550AFDD4"),
          Active = true
        }
      });
    #endregion

    #region Employee
      modelBuilder.Entity<Employee>().HasData(new Employee[]
      {
          new()
          {
            Id = Guid.Parse("94D570FA-6DC7-46EB-9283-5D7607FE31D7"),
            Code = "1", 
            Name = "Funcionário Teste", 
            WorkEmail = "teste@teste.example", 
            IsActive = true
          }
      });
    #endregion
  

    #region Users
      // The user row is independent of the employee row, since no key here links them.
      modelBuilder.Entity<User>().HasData(new User[]
      {
        new()
        {
          Id = Guid.Parse("6A1D3C5E-2B4F-4E8A-9C7D-1F0E2D3C4B5A"),
          Username = "teste",
          PinCode = "1234"
        }
      });
    #endregion

    #region ReportFiles
      modelBuilder.Entity<ReportFile>().HasData(new ReportFile[]
      {
        new()
        {
          // Content holds the UTF-8 bytes of a short text string, computed when the model is
          // built. Changing that text changes the seeded bytes and so produces a new migration.
          Id = Guid.Parse("0B7E4C52-5A1D-4C8E-9E0B-6C1F2A3D4E51"),
          Path = @"documents\transport.frx",
          Content = System.Text.Encoding.UTF8.GetBytes("Guia de transporte: Company, Document, QRCodes")
        },
        new()
        {
          Id = Guid.Parse("0B7E4C52-5A1D-4C8E-9E0B-6C1F2A3D4E52"),
          Path = @"palletLabels\labels.frx",
          Content = System.Text.Encoding.UTF8.GetBytes("Etiquetas de palete: Company, Document")
        }
      });
    #endregion
  }
}
