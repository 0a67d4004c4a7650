// Stand-in for the Galralin framework's data helpers.
using Ixtetor.Galralin.Domain.Entities.Auditing;

namespace Ixtetor.Galralin.Data;

public static class GalralinCommonDbProperties
{
    public static string DbTablePrefix { get; set; } = "Galralin";

    public static string DbSchema { get; set; } = null;
}

public static class ConcurrencyStampExtensions
{
    public static void SetConcurrencyStampIfNotNull<TKey>(this FullAuditedAggregateRoot<TKey> entity, string concurrencyStamp) =>
        entity.ConcurrencyStamp = concurrencyStamp ?? entity.ConcurrencyStamp;
}
