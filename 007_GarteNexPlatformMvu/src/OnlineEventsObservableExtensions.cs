/*
 * Turns observable sources into timestamped lifecycle event streams. The core EntityOnlineEvents
 * overload emits a start event, then one event per received value, and, when an error handler is
 * given, one error event in place of the failure. The other entity overloads only fix how errors
 * are mapped and which event type is built. The command overloads map each request to its own
 * response stream, run it through that core, and flatten the per-request streams with Exhaust.
 */
using Fills;
using GarteNex.Platform.Domain;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Platform.Mvu;

public static class OnlineEventsObservableExtensions
{
    #region Commands
    /// <summary>
    /// Each request yields Submitted carrying the request itself, then Completed for every response
    /// with its time, and Crashed if the response stream fails, with the error built by
    /// errorSelector from arg, the request and the exception.
    /// </summary>
    public static IObservable<CommandEvent<TRequest, TError, TResponse>> CommandOnlineEvents<TArg, TRequest, TError, TResponse>(
        this IObservable<TRequest> requests,
        TArg arg,
        Func<TArg, TRequest, IObservable<TResponse>> responsesSelector,
        Func<TArg, TRequest, Exception, TError> errorSelector) =>
        requests
            .Select((arg, responsesSelector, errorSelector), (@do, request) => @do.responsesSelector(@do.arg, request).EntityOnlineEvents(
                (@do.arg, @do.errorSelector, request),
                (@as, _) => CommandEvent<TRequest, TError, TResponse>.NewCommandSubmitted(@as.Item3),
                (_, stamp) => CommandEvent<TRequest, TError, TResponse>.NewCommandCompleted(stamp),
                (by, e) => by.errorSelector(by.arg, by.Item3, e),
                (_, stamp) => CommandEvent<TRequest, TError, TResponse>.NewCommandCrashed(stamp))
            ).Exhaust();

    /// <summary>
    /// Observable.FromAsync starts the task when the per-request stream is subscribed and passes a
    /// token that is cancelled if that subscription is disposed, so each request gives at most one
    /// Completed event.
    /// </summary>
    public static IObservable<CommandEvent<TRequest, TError, TResponse>> CommandOnlineEvents<TArg, TRequest, TError, TResponse>(
        this IObservable<TRequest> requests,
        TArg arg,
        Func<TArg, TRequest, CancellationToken, Task<TResponse>> responseTaskSelector,
        Func<TArg, TRequest, Exception, TError> errorSelector) =>
        requests.CommandOnlineEvents(
            (arg, responseTaskSelector, errorSelector),
            static (arg, request) => Observable.FromAsync((cancellationToken) => arg.responseTaskSelector(arg.arg, request, cancellationToken)),
            static (arg, request, exception) => arg.errorSelector(arg.arg, request, exception));

    /// <summary>
    /// Same shape as the general overload, but errors become the exception's Message through the
    /// string-error entity overload.
    /// </summary>
    public static IObservable<CommandEvent<TRequest, string, TResponse>> CommandOnlineEvents<TArg, TRequest, TResponse>(
        this IObservable<TRequest> requests,
        TArg arg,
        Func<TArg, TRequest, IObservable<TResponse>> responsesSelector) =>
        requests
            .Select((arg, responsesSelector), (by, request) => by.responsesSelector(by.arg, request).EntityOnlineEvents(
                (by.arg, request),
                (@as, _) => CommandEvent<TRequest, string, TResponse>.NewCommandSubmitted(@as.Item2),
                (_, stamp) => CommandEvent<TRequest, string, TResponse>.NewCommandCompleted(stamp),
                (_, stamp) => CommandEvent<TRequest, string, TResponse>.NewCommandCrashed(stamp))
            ).Exhaust();

    /// <summary>
    /// Task form of the string-error overload, wrapped with Observable.FromAsync.
    /// </summary>
    public static IObservable<CommandEvent<TRequest, string, TResponse>> CommandOnlineEvents<TArg, TRequest, TResponse>(
        this IObservable<TRequest> requests,
        TArg arg,
        Func<TArg, TRequest, CancellationToken, Task<TResponse>> responseTaskSelector) =>
        requests.CommandOnlineEvents(
            (arg, responseTaskSelector),
            static (arg, request) => Observable.FromAsync(cancellationToken => arg.responseTaskSelector(arg.arg, request, cancellationToken)));
    #endregion

    #region Entities
    /// <summary>
    /// errorSelector is only called when onError is non-null; with onError null, a failure of
    /// results passes through as OnError after the start and any success events.
    /// </summary>
    public static IObservable<TEvent> EntityOnlineEvents<TArg, TResult, TError, TEvent>(
        this IObservable<TResult> results,
        TArg arg,
        Func<TArg, Stamp<Unit>, TEvent> onStart,
        Func<TArg, Stamp<TResult>, TEvent> onSuccess,
        Func<TArg, Exception, TError> errorSelector,
        Func<TArg, Stamp<TError>, TEvent>? onError)
    {
        // Each value is stamped on arrival, e.g. 42 received at time t becomes onSuccess(arg,
        // Stamp of t and 42).
        var successes = results.Timestamp().Select((arg, onSuccess), static (@do, timestamped) => @do.onSuccess(@do.arg, timestamped.AsStamp()));
        // Catch also wraps the Select, so an exception thrown by onSuccess becomes the error event
        // too; after that one event the stream completes.
        var matches = onError is null ? successes : successes.Catch((Exception e) => Observable.Return((arg, errorSelector, onError, e)).Timestamp().Select(timestamped => timestamped.Value.onError!(timestamped.Value.arg, Stamp.OfValues(timestamped.Timestamp, timestamped.Value.errorSelector(timestamped.Value.arg, timestamped.Value.e)))));
        // Concat subscribes to results only after the start event is emitted, so the start event
        // comes first and carries the subscription time.
        return Observable.Return((arg, onStart)).Timestamp().Select(timestamped => timestamped.Value.onStart(timestamped.Value.arg, Stamp.OfValues(timestamped.Timestamp, default(Unit)!))).Concat(matches);
    }

    /// <summary>
    /// No error handler is passed, so failures propagate and the identity errorSelector is never
    /// called.
    /// </summary>
    public static IObservable<TEvent> EntityOnlineEvents<TArg, TResult, TEvent>(
        this IObservable<TResult> results,
        TArg arg,
        Func<TArg, Stamp<Unit>, TEvent> onStart,
        Func<TArg, Stamp<TResult>, TEvent> onSuccess) => results.EntityOnlineEvents(
            arg,
            onStart,
            onSuccess,
            static (_, exception) => exception,
            (Func<TArg, Stamp<Exception>, TEvent>?)null);

    public static IObservable<TEvent> EntityOnlineEvents<TArg, TResult, TEvent>(
        this IObservable<TResult> results,
        TArg arg,
        Func<TArg, Stamp<Unit>, TEvent> onStart,
        Func<TArg, Stamp<TResult>, TEvent> onSuccess,
        Func<TArg, Stamp<string>, TEvent> onError) => results.EntityOnlineEvents(
            arg,
            onStart,
            onSuccess,
            static (_, exception) => exception.Message,
            onError);

    /// <summary>
    /// WentOnline at start, Received per value, Crashed with the selected error.
    /// </summary>
    public static IObservable<EntityEvent<TError, TResult>> EntityOnlineEvents<TArg, TResult, TError>(
        this IObservable<TResult> results,
        TArg arg,
        Func<TArg, Exception, TError> errorSelector) => results.EntityOnlineEvents<TArg, TResult, TError, EntityEvent<TError, TResult>>(
            arg,
            static (_, _) => EntityEvent<TError, TResult>.WentOnline,
            static (_, stamp) => EntityEvent<TError, TResult>.NewReceived(stamp),
            errorSelector,
            static (_, stamp) => EntityEvent<TError, TResult>.NewCrashed(stamp));

    /// <summary>
    /// The arg is an unused default Unit and errors become the exception message.
    /// </summary>
    public static IObservable<EntityEvent<string, TResult>> EntityOnlineEvents<TResult>(
        this IObservable<TResult> results) => results.EntityOnlineEvents<Unit, TResult, EntityEvent<string, TResult>>(
            default!,
            static (_, _) => EntityEvent<string, TResult>.WentOnline,
            static (_, stamp) => EntityEvent<string, TResult>.NewReceived(stamp),
            static (_, stamp) => EntityEvent<string, TResult>.NewCrashed(stamp));

    /// <summary>
    /// Append emits WentOffline only after the source completes normally; an erroring source gets
    /// no WentOffline.
    /// </summary>
    public static IObservable<EntityEvent<TError, TValue>> AppendWentOfflineEvent<TError, TValue>(this IObservable<EntityEvent<TError, TValue>> observable) => observable.Append(EntityEvent<TError, TValue>.WentOffline);
    #endregion
}
