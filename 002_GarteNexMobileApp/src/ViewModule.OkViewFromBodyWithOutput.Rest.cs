/*
 * Maps a body view and the output it wrote to the signed-in result. It builds a new Render from
 * the stored identity, czv and environment for each call, then passes the body and output pair to
 * it unchanged.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// From the body and the output it wrote: the same step as Render.
    /// </summary>
    internal sealed partial class RenderOkViewFromBodyAndOutput<a, b, e, f, g, c, d, h>
    {
        /// <summary>
        /// The tuple is forwarded as is, so Render receives the body's output together with the
        /// body.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpResult<Identified<a, OkView>, h>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke((Body.View, ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>) bodyWithOutput) =>
            new Render<a, b, e, f, g, c, d, h>(identity, czv, environment).Invoke(bodyWithOutput);
    }
}
