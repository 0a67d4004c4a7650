// Stand-in for the Galralin framework's audited aggregate root: no auditing fields.
using System;
using System.ComponentModel.DataAnnotations;

namespace Ixtetor.Galralin.Domain.Entities.Auditing;

public abstract class FullAuditedAggregateRoot<TKey>
{
    public virtual TKey Id { get; protected set; }

    [ConcurrencyCheck]
    public virtual string ConcurrencyStamp { get; set; } = Guid.NewGuid().ToString("N");
}
