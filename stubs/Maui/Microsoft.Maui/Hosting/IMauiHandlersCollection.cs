// Stand-in for Microsoft.Maui.Hosting.IMauiHandlersCollection (.NET MAUI): maps a view type to the handler
// type that shows it; the last mapping of a view type wins.
namespace Microsoft.Maui.Hosting;

public interface IMauiHandlersCollection
{
    IMauiHandlersCollection AddHandler<TType, TTypeRender>()
        where TType : class
        where TTypeRender : class;
}
