using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Header.Back
{
    /// <summary>
    /// The back link reads nothing: where it leads is the key the header pairs it with.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ViewModule
    {
        /// <summary>
        /// Always Ok with the back link's view, writing nothing.
        /// </summary>
        public static ViewInfo<TEnvironment, TLog, TError, View> info<TEnvironment, TLog, TError>() where TLog : IMonoid<TLog>
        {
            var writer = new Writer<TLog, FSharpResult<View, TError>>(FSharpResult<View, TError>.NewOk(new View()), Monoid.Empty<TLog>());
            return new ViewInfo<TEnvironment, TLog, TError, View>(
                new Reader<TEnvironment, Writer<TLog, FSharpResult<View, TError>>>(
                    FSharpFunc<TEnvironment, Writer<TLog, FSharpResult<View, TError>>>.FromConverter(_ => writer)));
        }
    }


}
