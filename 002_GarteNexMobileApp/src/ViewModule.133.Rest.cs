using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;
using EntityWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
using UnitWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
using EntityReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>>;
using UnitReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>>;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// The item, the same writer in every environment.
    /// </summary>
    [Serializable]
    internal sealed class ain : FSharpFunc<AppEnvironment, EntityWriter>
    {
        public EntityWriter written;

        internal ain(EntityWriter written) => this.written = written;

        public override EntityWriter Invoke(AppEnvironment environment) => written;
    }

    /// <summary>
    /// The doubt flag, the same writer in every environment.
    /// </summary>
    [Serializable]
    internal sealed class aio : FSharpFunc<AppEnvironment, UnitWriter>
    {
        public UnitWriter written;

        internal aio(UnitWriter written) => this.written = written;

        public override UnitWriter Invoke(AppEnvironment environment) => written;
    }

    /// <summary>
    /// Writes the doubt flag, then the item.
    /// </summary>
    [Serializable]
    internal sealed class aip : FSharpFunc<AppEnvironment, EntityWriter>
    {
        public UnitReader reader;

        public EntityReader next;

        internal aip(UnitReader reader, EntityReader next)
        {
            this.reader = reader;
            this.next = next;
        }

        public override EntityWriter Invoke(AppEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), _ => next.Reader.Invoke(environment));
    }

    /// <summary>
    /// The item without an error, the same writer in every environment.
    /// </summary>
    [Serializable]
    internal sealed class aiq : FSharpFunc<AppEnvironment, EntityWriter>
    {
        public EntityWriter written;

        internal aiq(EntityWriter written) => this.written = written;

        public override EntityWriter Invoke(AppEnvironment environment) => written;
    }

    /// <summary>
    /// The entity's failure, the same writer in every environment.
    /// </summary>
    [Serializable]
    internal sealed class air : FSharpFunc<AppEnvironment, EntityWriter>
    {
        public EntityWriter written;

        internal air(EntityWriter written) => this.written = written;

        public override EntityWriter Invoke(AppEnvironment environment) => written;
    }
}
