// Stand-in for the Galralin framework's setting definitions.
namespace Ixtetor.Galralin.Settings;

public interface ISettingDefinitionContext
{
}

public abstract class SettingDefinitionProvider
{
    public abstract void Define(ISettingDefinitionContext context);
}
