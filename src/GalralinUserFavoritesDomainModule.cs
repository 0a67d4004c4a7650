/*
 * Module class for the user-favorites domain that adds no setup and depends on the DDD domain,
 * caching and shared modules.
 */
using Ixtetor.Galralin.Domain;
using Ixtetor.Galralin.Caching;
using Ixtetor.Galralin.Modularity;

namespace Ixtetor.Galralin.UserFavorites;

[DependsOn(
    typeof(GalralinDddDomainModule),
    typeof(GalralinCachingModule),
    typeof(GalralinUserFavoritesDomainSharedModule)
)]
public class GalralinUserFavoritesDomainModule : GalralinModule
{
}
