/*
 * Holds the stored state of a favorite list: a name, an owning user id, and optional client and
 * tenant ids. The public constructor validates the name and client id before assigning. The
 * parameterless constructor leaves every property unset.
 */
using System;
using Ixtetor.Galralin.Domain.Entities.Auditing;
using Ixtetor.Galralin.MultiTenancy;

namespace Ixtetor.Galralin.UserFavorites.FavoriteLists;

public abstract class FavoriteListBase : FullAuditedAggregateRoot<Guid>, IMultiTenant
{
    public virtual Guid? TenantId { get; set; }
    public virtual string ClientId { get; set; }
    public virtual string Name { get; set; }
    public virtual Guid UserId { get; set; }

    protected FavoriteListBase()
    {
        /* This constructor is for deserialization / ORM purpose */
    }

    public FavoriteListBase(Guid id, string name, Guid userId, string clientId = null)
    {
        Id = id;
        Check.NotNull(name, nameof(name));
        // The name must be 1 to 128 characters, so a 129-character name fails here, and the client
        // id is capped at 128.
        Check.Length(name, nameof(name), 128, 1);
        Check.Length(clientId, nameof(clientId), 128);
        Name = name;
        UserId = userId;
        ClientId = clientId;
    }
}
