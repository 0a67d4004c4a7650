// Stand-in for the Galralin framework's DomainService.
using System;

namespace Ixtetor.Galralin.Domain.Services;

public abstract class DomainService
{
    protected GuidGenerator GuidGenerator { get; } = new GuidGenerator();
}

public class GuidGenerator
{
    public virtual Guid Create() => Guid.NewGuid();
}
