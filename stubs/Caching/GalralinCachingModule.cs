// Stand-in for the Galralin framework's caching module.
using Ixtetor.Galralin.Modularity;

namespace Ixtetor.Galralin.Caching;

public class GalralinCachingModule : GalralinModule
{
}
