/*
 * Gives each test its own SQLite file in the temp folder, created and seeded with the chosen data
 * set on construction. Contexts are opened on demand, and the file is deleted on dispose.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Enums;

namespace Tests;

/// <summary>
/// A new SQLite database file created through AppDbContext with the chosen data set.
/// </summary>
public sealed class TestDb : IDisposable
{
    /// <summary>
    /// A random file name per instance, so tests running in parallel never share a database.
    /// </summary>
    public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"test-{Guid.NewGuid():N}.db");
    public AppDataSet DataSet { get; }

    public TestDb(AppDataSet dataSet = AppDataSet.Test)
    {
        DataSet = dataSet;
        using var context = NewContext();
        context.Database.EnsureCreated();
    }

    /// <summary>
    /// Foreign Keys=True makes SQLite enforce relations; every context receives DataSet, which
    /// decides the seed rows written by EnsureCreated.
    /// </summary>
    public AppDbContext NewContext() => new(new DbContextOptionsBuilder<AppDbContext>()
        .UseSqlite($"Data Source={Path};Foreign Keys=True").Options, DataSet);

    public void Dispose()
    {
        // Pooled connections can keep the file open; clearing them first lets File.Delete remove
        // it.
        SqliteConnection.ClearAllPools();
        File.Delete(Path);
    }
}
