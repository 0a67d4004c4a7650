// Stand-in for the Galralin framework's IMultiTenant: no tenant filter reads it.
using System;

namespace Ixtetor.Galralin.MultiTenancy;

public interface IMultiTenant
{
    Guid? TenantId { get; }
}
