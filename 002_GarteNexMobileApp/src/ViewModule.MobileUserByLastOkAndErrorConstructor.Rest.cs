/*
 * A serializable partial class that holds one writer: a view step's output paired with either the
 * versioned mobile user state or the view error of that step.
 */
using System;

using Microsoft.FSharp.Core;

using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    using A = Actions;
    using S = Shared;

    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class MobileUserAbsence
        {
            public Writer<ViewOutput<S.EntityTarget, S.Location, S.AppViewOutputValue<A.View, MVOption<Never>>>, FSharpResult<Versioned<Int64Version, global::GarteNex.P.MobileUser.State<global::GarteNex.Shared.GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> a;
        }
    }
}
