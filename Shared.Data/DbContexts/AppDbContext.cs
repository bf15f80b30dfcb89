/*
 * Entity Framework context that lists one DbSet per stored entity and builds a model whose seed
 * data depends on a data set chosen when the context is created. Every model gets the same
 * reference seeds, such as statuses, countries, egg sizes, types and units, and then exactly one
 * data-set seed when DataSet matches one of the switch cases. Because the seeds differ, the
 * context swaps in its own model cache key factory, so Entity Framework builds and caches a
 * separate model for each data set instead of reusing the first one it built.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Seeds;

namespace Shared.Data.DbContexts;

public class AppDbContext : DbContext
{
    public DbSet<ActivityStatus> ActivityStatuses { get; set; }
    public DbSet<BOM> BOMs { get; set; }
    public DbSet<BOMLine> BOMLines { get; set; }
    public DbSet<Company> Companies { get; set; }
    public DbSet<Country> Countries { get; set; }
    public DbSet<Customer> Customers { get; set; }
    public DbSet<Document> Documents { get; set; }
    public DbSet<DocumentLine> DocumentLines { get; set; }
    public DbSet<DocumentLineAllocation> DocumentLineAllocations { get; set; }
    public DbSet<DocumentStatus> DocumentStatuses { get; set; }
    public DbSet<DocumentType> DocumentTypes { get; set; }
    public DbSet<DocumentTypeDocumentStatusMapping> DocumentTypeDocumentStatusMappings { get; set; }
    public DbSet<Driver> Drivers { get; set; }
    public DbSet<EggGrade> EggGrades { get; set; }
    public DbSet<EggGrader> EggGraders { get; set; }
    public DbSet<EggGraderProductionSystemMapping> EggGraderProductionSystemMappings { get; set; }
    public DbSet<EggGraderType> EggGraderTypes { get; set; }
    public DbSet<EggProductionSystem> EggProductionSystems { get; set; }
    public DbSet<EggSize> EggSizes { get; set; }
    public DbSet<Employee> Employees { get; set; }
    public DbSet<HandlingUnit> HandlingUnits { get; set; }
    public DbSet<HandlingUnitType> HandlingUnitTypes { get; set; }
    public DbSet<Location> Locations { get; set; }
    public DbSet<LocationType> LocationTypes { get; set; }
    public DbSet<Lot> Lots { get; set; }
    public DbSet<LotType> LotTypes { get; set; }
    public DbSet<Product> Products { get; set; }
    public DbSet<ProductCategory> ProductCategories { get; set; }
    public DbSet<ProductEggSizeMapping> ProductEggSizeMappings { get; set; }
    public DbSet<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMappings { get; set; }
    public DbSet<ProductSupplier> ProductSuppliers { get; set; }
    public DbSet<ProductType> ProductTypes { get; set; }
    public DbSet<ProductionState> ProductionStates { get; set; }
    public DbSet<ReportFile> ReportFiles { get; set; }
    public DbSet<Series> Series { get; set; }
    public DbSet<Supplier> Suppliers { get; set; }
    public DbSet<Terminal> Terminals { get; set; }
    public DbSet<TerminalScreen> TerminalScreens { get; set; }
    public DbSet<TerminalTemplate> TerminalTemplates { get; set; }
    public DbSet<TerminalTemplateScreen> TerminalTemplateScreens { get; set; }
    public DbSet<UOM> UOMs { get; set; }
    public DbSet<UOMCategory> UOMCategories { get; set; }
    public DbSet<User> Users { get; set; }
    public DbSet<Vehicle> Vehicles { get; set; }

    /// <summary>
    /// Data set seeded beside the reference seeds (chosen by whoever creates the database).
    /// </summary>
    public AppDataSet DataSet { get; }

    /// <summary>
    /// When no data set is given, the context uses AppDataSet.Company; DataSet has no setter, so it
    /// stays fixed for the life of the context.
    /// </summary>
    public AppDbContext(DbContextOptions<AppDbContext> options, AppDataSet dataSet = AppDataSet.Company)
        : base(options)
    {
        DataSet = dataSet;
    }

    /// <summary>
    /// By default, Entity Framework caches one model per context type. Without this replacement, a
    /// context created for one data set would reuse a model built for another and get the wrong
    /// seed data.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // One model per data set: the seeds differ
        optionsBuilder.ReplaceService<IModelCacheKeyFactory, DataSetModelCacheKeyFactory>();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);

        // These reference seeds run for every data set, ahead of the data-set-specific seed below.
        ActivityStatusSeed.Seed(modelBuilder);
        CountrySeed.Seed(modelBuilder);
        DocumentStatusSeed.Seed(modelBuilder);
        DocumentTypeSeed.Seed(modelBuilder);
        EggGradeSeed.Seed(modelBuilder);
        EggGraderTypeSeed.Seed(modelBuilder);
        EggProductionSystemSeed.Seed(modelBuilder);
        EggSizeSeed.Seed(modelBuilder);
        HandlingUnitTypeSeed.Seed(modelBuilder);
        LocationTypeSeed.Seed(modelBuilder);
        LotTypeSeed.Seed(modelBuilder);
        ProductTypeSeed.Seed(modelBuilder);
        ProductionStateSeed.Seed(modelBuilder);
        TerminalScreenSeed.Seed(modelBuilder);
        UOMCategorySeed.Seed(modelBuilder);
        UOMSeed.Seed(modelBuilder);

        // Only one data-set seed is applied per model. An AppDataSet value that matches none of
        // these cases gets just the reference seeds.
        switch (DataSet)
        {
            case AppDataSet.Company:
                CompanySeed.Seed(modelBuilder);
                break;
            case AppDataSet.Test:
                TestDataSeed.Seed(modelBuilder);
                break;
            case AppDataSet.Draralix:
                DraralixDataSeed.Seed(modelBuilder);
                break;
        }
    }

    /// <summary>
    /// The cache key is the context type, its data set and the design-time flag. Contexts that
    /// differ in any of these get separate cached models, and a context that is not an AppDbContext
    /// gets a null data set in its key.
    /// </summary>
    private sealed class DataSetModelCacheKeyFactory : IModelCacheKeyFactory
    {
        public object Create(DbContext context, bool designTime)
            => (context.GetType(), (context as AppDbContext)?.DataSet, designTime);
    }
}
