/*
 * Holds a user's favorite: a name, an object type string, an optional description, an optional
 * link to a favorite list, and client and tenant ids. The public constructor validates before
 * assigning.
 */
using System;
using Ixtetor.Galralin.Domain.Entities.Auditing;
using Ixtetor.Galralin.MultiTenancy;

namespace Ixtetor.Galralin.UserFavorites.Favorites;

public abstract class FavoriteBase : FullAuditedAggregateRoot<Guid>, IMultiTenant
{
    public virtual Guid? TenantId { get; set; }
    public virtual string ClientId { get; set; }
    public virtual string Name { get; set; }
    public virtual string ObjectType { get; set; }
    public virtual Guid UserId { get; set; }
    public virtual string Description { get; set; }

    /// <summary>
    /// Nullable, so a favorite may belong to no list; unlike the other properties it is not
    /// virtual.
    /// </summary>
    public Guid? FavoriteListId { get; set; }

    protected FavoriteBase()
    {
        /* This constructor is for deserialization / ORM purpose */
    }

    public FavoriteBase(Guid id, Guid? favoriteListId, string name, string objectType, Guid userId, string clientId = null, string description = null)
    {
        Id = id;
        Check.NotNull(name, nameof(name));
        Check.Length(name, nameof(name), 128, 1);
        Check.NotNull(objectType, nameof(objectType));
        // The object type must be 3 to 512 characters, so "ab" is rejected.
        Check.Length(objectType, nameof(objectType), 512, 3);
        Check.Length(clientId, nameof(clientId), 128);
        Name = name;
        ObjectType = objectType;
        UserId = userId;
        ClientId = clientId;
        Description = description;
        FavoriteListId = favoriteListId;
    }
}
