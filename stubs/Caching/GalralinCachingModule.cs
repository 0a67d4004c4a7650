// Stand-in for the Galralin framework's caching module, which cannot be had here.
using Ixtetor.Galralin.Modularity;

namespace Ixtetor.Galralin.Caching;

public class GalralinCachingModule : GalralinModule
{
}
