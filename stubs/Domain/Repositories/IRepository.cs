// Stand-in for the Galralin framework's IRepository.
using System.Threading.Tasks;

namespace Ixtetor.Galralin.Domain.Repositories;

public interface IRepository<TEntity, TKey>
{
    Task<TEntity> InsertAsync(TEntity entity);

    Task<TEntity> UpdateAsync(TEntity entity);

    Task<TEntity> GetAsync(TKey id);
}
