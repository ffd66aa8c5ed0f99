/*
 * Holds one prebuilt writer whose success value is Unit and whose output type carries Actions.View
 * values, so the object only supplies that fixed writer as a step's result.
 */
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App
{
    using UnitWriter = GarteNex.Platform.Domain.Writer<AppOutput, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, AppViewError>>;

    public static partial class ViewModule
    {
        internal sealed partial class ConstantRecordedActionUnitWriter
        {
            /// <summary>
            /// The writer is kept as one stored value, and nothing here rebuilds it for each
            /// environment.
            /// </summary>
            public UnitWriter a;
        }
    }
}
