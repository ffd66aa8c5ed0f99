namespace GarteNex.Mobile.App;

/// <summary>
/// Implemented by the component that hosts an actions panel of TView and TCommand; the panel takes
/// that host as its Arg.
/// </summary>
public interface Panel<TArg, TView, TCommand>
    where TArg : Panel<TArg, TView, TCommand>
{
}
