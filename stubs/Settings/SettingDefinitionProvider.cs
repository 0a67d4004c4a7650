// Stand-in for the Galralin framework's setting definitions, which cannot be had here.
namespace Ixtetor.Galralin.Settings;

public interface ISettingDefinitionContext
{
}

public abstract class SettingDefinitionProvider
{
    public abstract void Define(ISettingDefinitionContext context);
}
