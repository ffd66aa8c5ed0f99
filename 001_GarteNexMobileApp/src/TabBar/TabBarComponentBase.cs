/*
 * Gives the tab bar a disposal signal. Dispose pushes one Unit value into a ReplaySubject that
 * holds one item, then completes it, so subscribers that attach after disposal still receive that
 * value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;
using System.Reactive.Subjects;

namespace GarteNex.Mobile.App.TabBar
{
    public partial class TabBar<TArg> : PureComponentBase<TArg, View, Command>, IDisposable
    {
        private readonly ReplaySubject<Unit> disposes = new (1);
        private Subject<Unit> ToggleNavMenuSubject { get; } = new ();

        public void Dispose()
        {
            disposes.OnNext(null!);
            disposes.OnCompleted();
        }
    }
}
