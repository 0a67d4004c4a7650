// Stand-in for the Galralin framework's EF Core repository base.
using System;
using System.Threading.Tasks;
using Ixtetor.Galralin.Domain.Entities;
using Ixtetor.Galralin.Domain.Entities.Auditing;
using Ixtetor.Galralin.Domain.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Ixtetor.Galralin.EntityFrameworkCore;

public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>
    where TDbContext : DbContext
    where TEntity : FullAuditedAggregateRoot<TKey>
{
    protected TDbContext DbContext { get; }

    protected DbSet<TEntity> DbSet => DbContext.Set<TEntity>();

    protected EfCoreRepository(TDbContext dbContext)
    {
        DbContext = dbContext;
    }

    public virtual async Task<TEntity> InsertAsync(TEntity entity)
    {
        DbSet.Add(entity);
        await DbContext.SaveChangesAsync();
        return entity;
    }

    // The stamp as it stands must equal the stored one, else nothing is written; the row gets a new stamp.
    public virtual async Task<TEntity> UpdateAsync(TEntity entity)
    {
        var entry = DbSet.Update(entity);
        entry.Property(e => e.ConcurrencyStamp).OriginalValue = entity.ConcurrencyStamp;
        entity.ConcurrencyStamp = Guid.NewGuid().ToString("N");
        await DbContext.SaveChangesAsync();
        return entity;
    }

    public virtual async Task<TEntity> GetAsync(TKey id)
    {
        return await DbSet.FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);
    }
}
