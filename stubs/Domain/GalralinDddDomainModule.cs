// Stand-in for the Galralin framework's DDD domain module.
using Ixtetor.Galralin.Modularity;

namespace Ixtetor.Galralin.Domain;

public class GalralinDddDomainModule : GalralinModule
{
}
