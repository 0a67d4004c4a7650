// Stand-in for the Galralin framework's EntityNotFoundException.
using System;

namespace Ixtetor.Galralin.Domain.Entities;

public class EntityNotFoundException : Exception
{
    public EntityNotFoundException(Type entityType, object id)
        : base($"There is no {entityType.Name} with id or name {id}.")
    {
    }
}
