// Stand-in for the Galralin framework's data helpers, which cannot be had here.
using Ixtetor.Galralin.Domain.Entities.Auditing;

namespace Ixtetor.Galralin.Data;

public static class GalralinCommonDbProperties
{
    public static string DbTablePrefix { get; set; } = "Galralin";

    public static string DbSchema { get; set; } = null;
}

public static class ConcurrencyStampExtensions
{
    public static void SetConcurrencyStampIfNotNull<TKey>(this FullAuditedAggregateRoot<TKey> entity, string concurrencyStamp)
    {
        if (concurrencyStamp != null)
        {
            entity.ConcurrencyStamp = concurrencyStamp;
        }
    }
}
