// Stand-in for the Galralin framework's DDD domain module, which cannot be had here.
using Ixtetor.Galralin.Modularity;

namespace Ixtetor.Galralin.Domain;

public class GalralinDddDomainModule : GalralinModule
{
}
