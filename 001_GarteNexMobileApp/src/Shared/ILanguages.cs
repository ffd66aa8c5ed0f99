/*
 * An observable selected language, possibly none, plus an asynchronous, cancellable Change that
 * sets or clears it.
 */
using Microsoft.FSharp.Core;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace GarteNex.Mobile.App.Shared
{
    public interface ILanguages : IObservable<FSharpValueOption<Language>>
    {
        Task Change(FSharpValueOption<Language> language, CancellationToken cancellationToken);
    }
}
