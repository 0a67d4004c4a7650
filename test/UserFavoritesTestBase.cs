/*
 * Gives each test instance its own service provider and a SQLite database held in one open
 * connection, wired the same way as the example host. xUnit creates a new instance per test, so
 * each test starts from an empty schema. Dispose releases the provider before closing the
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.UserFavorites.EntityFrameworkCore;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Ixtetor.Galralin.UserFavorites.Tests;

// The host's part: the module loaded on an in-memory SQLite database.
public abstract class UserFavoritesTestBase : IDisposable
{
    /// <summary>
    /// Static, so both user ids stay the same across every test in a run.
    /// </summary>
    protected static readonly Guid UserA = Guid.NewGuid(), UserB = Guid.NewGuid();
    private readonly SqliteConnection _connection = new("DataSource=:memory:");
    private readonly ServiceProvider _services;

    protected UserFavoritesTestBase()
    {
        // An in-memory SQLite database lives only while a connection stays open, so it is opened
        // before any context uses it and shared until Dispose.
        _connection.Open();
        _services = new ServiceCollection()
            .AddDbContext<UserFavoritesDbContext>(options => options.UseSqlite(_connection))
            .AddGalralinModule(typeof(GalralinUserFavoritesDomainModule))
            .BuildServiceProvider();
        Get<UserFavoritesDbContext>().Database.EnsureCreated();
    }

    protected T Get<T>() => _services.GetRequiredService<T>();

    // A new scope's DbContext reads what is stored, not what the first one tracks.
    protected T Fresh<T>() => _services.CreateScope().ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// Turns the marker "long" into 129 copies of 'a' to exceed a length limit. Any other value,
    /// null included, passes unchanged.
    /// </summary>
    protected static string Long(string value) => value == "long" ? new string('a', 129) : value;

    /// <summary>
    /// Reads Name through dynamic, so the same helper serves Favorite and FavoriteList items.
    /// </summary>
    protected static string Names(IEnumerable<dynamic> items) => string.Join(",", items.Select(i => (string)i.Name));

    public void Dispose()
    {
        _services.Dispose();
        _connection.Dispose();
    }
}
