/*
 * Keeps the app language as an optional value, stores it as JSON under the "Language" preference
 * and applies it to the process cultures. Subscribers first get the stored value read by Initial,
 * then each value passed to Change, with consecutive repeats dropped. Each new Some value sets
 * both the default cultures and the current thread's cultures.
 */
using System;
using System.Globalization;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Fills;
using GarteNex.Platform.Serialization;
using Microsoft.Maui.Storage;

namespace GarteNex.Mobile.App.Shared;

using LanguageOption = Microsoft.FSharp.Core.FSharpValueOption<Language>;

internal sealed class Languages : ILanguages, IObservable<LanguageOption>, IDisposable
{
  private readonly IPreferences preferences;
  private readonly ReplaySubject<LanguageOption> changes;
  private readonly IObservable<LanguageOption> observable;

  public Languages()
  {
    preferences = Preferences.Default;
    // Holds one value, so a Change made before Initial finishes is still seen once Concat moves on
    // to this subject.
    changes = new ReplaySubject<LanguageOption>(1);
    observable = Observable.Concat(Initial(), changes)
      .DistinctUntilChanged()
      .Do(languageOption =>
      {
        // ValueNone leaves the current cultures as they are.
        if (!FillsVOptionExtensions.TryGetValue(languageOption, out var language))
        {
          return;
        }
        var key = language switch
        {
          { IsGeorgian: true } => "ka-GE",
          { IsEnglish: true } => "en-US",
          { IsArmenian: true } => "hy-AM",
          { IsAzerbaijani: true } => "az-Latn-AZ",
          { IsRussian: true } => "ru-RU",
          _ => throw new InvalidOperationException($"Unknown union case {language}.")
        };
        // For example, a Georgian value maps to "ka-GE". The defaults only cover threads started
        // later, so the running thread is set as well.
        var newCulture = CultureInfo.GetCultureInfo(key);
        CultureInfo.DefaultThreadCurrentCulture = newCulture;
        CultureInfo.DefaultThreadCurrentUICulture = newCulture;
        Thread.CurrentThread.CurrentCulture = newCulture;
        Thread.CurrentThread.CurrentUICulture = newCulture;
      })
      .ShareReplay(1);
  }

  public IDisposable Subscribe(IObserver<LanguageOption> observer) => observable.Subscribe(observer);

  public void Dispose() => changes.Dispose();

  public async Task Change(LanguageOption language, CancellationToken cancellationToken)
  {
    // ChangeCore writes the preference at once, so the stored value is updated before subscribers
    // see the new one.
    var voidTask = ChangeCore(language, cancellationToken);
    changes.OnNext(language);
    await voidTask.ConfigureAwait(false);
  }

  private Task ChangeCore(LanguageOption language, CancellationToken cancellationToken)
  {
    var json = JsonSerializer.Serialize(language, JsonHelper.Options);
    preferences.Set<string>("Language", json, null);
    return Task.CompletedTask;
  }

  private IObservable<LanguageOption> Initial() =>
    Observable.FromAsync<LanguageOption>(async cancellationToken =>
    {
      string maybeJson;
      try
      {
        maybeJson = preferences.Get<string>("Language", string.Empty, null);
      }
      catch
      {
        maybeJson = null;
      }
      LanguageOption language;
      // A failed read or JSON that cannot be parsed falls back to ValueNone, which is then written
      // back to the preference.
      try
      {
        if (maybeJson is null)
        {
          throw new Exception();
        }
        language = JsonSerializer.Deserialize<LanguageOption>(maybeJson, JsonHelper.Options);
      }
      catch
      {
        language = LanguageOption.ValueNone;
        await ChangeCore(language, cancellationToken).ConfigureAwait(false);
      }
      return language;
    });
}
