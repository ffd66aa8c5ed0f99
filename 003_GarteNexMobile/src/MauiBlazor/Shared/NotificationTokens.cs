/*
 * Publishes the device's Firebase push token as a stream of optional tokens. The first value comes
 * from asking Firebase for the current token, with a listener turning the Java task into a .NET
 * task. A failure gives ValueNone. Tokens pushed later through OnNext follow, wrapped as
 * ValueSome, and DistinctUntilChanged drops consecutive repeats.
 */
using System;
using Android.Gms.Tasks;
using Firebase.Messaging;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Shared;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Fills;

namespace GarteNex.Mobile.MauiBlazor.Shared;

public sealed class NotificationTokens : INotificationTokens
{
    private readonly ISubject<MobileUserSession.Token> subject = new Subject<MobileUserSession.Token>();
    private readonly IObservable<FSharpValueOption<MobileUserSession.Token>> observable;

    public NotificationTokens()
    {
        // The fetched result is prepended to the pushed tokens, so a subscriber receives the
        // current token, or ValueNone, before any refresh.
        observable = subject.StartWithAsync(0, async (_, cancellationToken) =>
            {
                try
                {
                    var taskCompletionSource = new TaskCompletionSource<Java.Lang.Object>();
                    var listener = new Listener(taskCompletionSource);
                    var googleTask = FirebaseMessaging.Instance.GetToken();
                    googleTask.AddOnSuccessListener(listener);
                    googleTask.AddOnFailureListener(listener);
                    // Waits until the listener completes the source, either with the token object
                    // or with Firebase's exception.
                    var token = await taskCompletionSource.Task.ConfigureAwait(false);
                    return FSharpValueOption<MobileUserSession.Token>.NewValueSome(MobileUserSession.Token.NewAndroid(token.ToString()));
                }
                catch
                {
                    // Any failure becomes ValueNone rather than an error, so the stream continues
                    // and still delivers later tokens.
                    return FSharpValueOption<MobileUserSession.Token>.ValueNone;
                }
            }, (_, firstToken, tokens) =>
                tokens.Select(FSharpValueOption<MobileUserSession.Token>.NewValueSome).Prepend(firstToken)).DistinctUntilChanged();
    }

    /// <summary>
    /// Called when Firebase reports a refreshed token.
    /// </summary>
    public void OnNext(MobileUserSession.Token token) => subject.OnNext(token);

    public IDisposable Subscribe(IObserver<FSharpValueOption<MobileUserSession.Token>> observer) => observable.Subscribe(observer);

    /// <summary>
    /// Bridges Firebase's Java success and failure callbacks onto one TaskCompletionSource.
    /// </summary>
    private sealed class Listener(TaskCompletionSource<Java.Lang.Object> taskCompletionSource) : Java.Lang.Object, IOnSuccessListener,
        IOnFailureListener
    {
        public void OnSuccess(Java.Lang.Object result) => taskCompletionSource.SetResult(result);

        public void OnFailure(Java.Lang.Exception e) => taskCompletionSource.SetException(e);
    }
}
