/*
 * Empty module type with no DependsOn attribute, so loading it pulls in no further modules.
 */
using Ixtetor.Galralin.Modularity;

namespace Ixtetor.Galralin.UserFavorites;

public class GalralinUserFavoritesDomainSharedModule : GalralinModule
{
}
