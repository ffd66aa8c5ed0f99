/*
 * Extension methods that turn a SignalR server-to-client stream into an IObservable. Every public
 * Observe overload packs its zero to ten arguments, in order, into an object array and passes it
 * with the hub method name to ObserveCore. ObserveCore wraps HubConnection.StreamAsyncCore through
 * FillsObservable.FromAsyncEnumerable. The Hint parameter is never read. Its type only carries
 * TResult, so the compiler can infer every type argument from the call and callers need not spell
 * out the argument types.
 */
using Fills;
using Microsoft.AspNetCore.SignalR.Client;
using System.Diagnostics.CodeAnalysis;

namespace GarteNex.Platform.Mvu;

public static class HubConnectionObserveExtensions
{
    /// <summary>
    /// The connection, method name and argument array travel as one tuple of state into a static
    /// lambda, so the lambda captures nothing. StreamAsyncCore runs only when FromAsyncEnumerable
    /// invokes that lambda, with the cancellation token the helper passes in; Observe itself sends
    /// nothing. The two Requires attributes raise trim and AOT analysis warnings at call sites,
    /// because SignalR serializes the arguments and results at run time.
    /// </summary>
    [RequiresUnreferencedCode("SignalR serialization requires unreferenced code.")]
    [RequiresDynamicCode("SignalR serialization requires dynamic code.")]
    private static IObservable<TResult> ObserveCore<TResult>(HubConnection hubConnection, string methodName, object?[] args) =>
        FillsObservable.FromAsyncEnumerable(
            (hubConnection, methodName, args),
            static (tuple, cancellationToken) => tuple.hubConnection.StreamAsyncCore<TResult>(tuple.methodName, tuple.args, cancellationToken));

    /// <summary>
    /// Form for hub methods with no parameters. The empty collection expression becomes a
    /// zero-length object array, so the server gets an empty argument list rather than a null one.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName) =>
        ObserveCore<TResult>(hubConnection, methodName, []);

    /// <summary>
    /// One-argument form. arg1 is boxed into a one-element array, so Observe(hint, "Tick", 5) sends
    /// [5]. A null arg1 is sent as a null element, not dropped.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TArg1, TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg1 arg1) =>
        ObserveCore<TResult>(hubConnection, methodName, [arg1]);

    /// <summary>
    /// SignalR binds arguments by position, so Observe(hint, "Range", 1, 10) calls the server
    /// method "Range" with (1, 10). Swapping arg1 and arg2 swaps the server parameters they land
    /// in.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TArg1, TArg2, TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg1 arg1,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg2 arg2) =>
        ObserveCore<TResult>(hubConnection, methodName, [arg1, arg2]);

    /// <summary>
    /// The TArg type parameters only shape the signature. Each value-type argument is boxed as it
    /// is copied into the three-element array.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TArg1, TArg2, TArg3, TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg1 arg1,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg2 arg2,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg3 arg3) =>
        ObserveCore<TResult>(hubConnection, methodName, [arg1, arg2, arg3]);

    /// <summary>
    /// Four-argument form. The array length is fixed by the overload, so exactly four values are
    /// sent in the order given, nulls included.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TArg1, TArg2, TArg3, TArg4, TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg1 arg1,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg2 arg2,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg3 arg3,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg4 arg4) => ObserveCore<TResult>(hubConnection, methodName, [arg1, arg2, arg3, arg4]);

    /// <summary>
    /// Five-argument form. It builds [arg1, arg2, arg3, arg4, arg5] and otherwise behaves exactly
    /// like the shorter overloads.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TArg1, TArg2, TArg3, TArg4, TArg5, TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg1 arg1,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg2 arg2,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg3 arg3,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg4 arg4,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg5 arg5) =>
        ObserveCore<TResult>(hubConnection, methodName, [arg1, arg2, arg3, arg4, arg5]);

    /// <summary>
    /// Six-argument form. Argument order in the array follows parameter order, which must match the
    /// hub method's parameter order.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TArg1, TArg2, TArg3, TArg4, TArg5, TArg6, TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg1 arg1,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg2 arg2,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg3 arg3,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg4 arg4,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg5 arg5,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg6 arg6) =>
        ObserveCore<TResult>(hubConnection, methodName, [arg1, arg2, arg3, arg4, arg5, arg6]);

    /// <summary>
    /// Seven-argument form. A fresh array is built on every call, so the values captured in the
    /// returned observable are the ones passed here.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TArg1, TArg2, TArg3, TArg4, TArg5, TArg6, TArg7, TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg1 arg1,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg2 arg2,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg3 arg3,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg4 arg4,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg5 arg5,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg6 arg6,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg7 arg7) =>
        ObserveCore<TResult>(hubConnection, methodName, [arg1, arg2, arg3, arg4, arg5, arg6, arg7]);

    /// <summary>
    /// Eight-argument form. Each argument keeps its own generic type for inference, but all of them
    /// reach ObserveCore as object? elements.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TArg1, TArg2, TArg3, TArg4, TArg5, TArg6, TArg7, TArg8, TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg1 arg1,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg2 arg2,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg3 arg3,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg4 arg4,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg5 arg5,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg6 arg6,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg7 arg7,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg8 arg8) =>
        ObserveCore<TResult>(hubConnection, methodName, [arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8]);

    /// <summary>
    /// Nine-argument form. Like the others, it forwards to ObserveCore with a nine-element array
    /// and ignores hint.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TArg1, TArg2, TArg3, TArg4, TArg5, TArg6, TArg7, TArg8, TArg9, TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg1 arg1,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg2 arg2,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg3 arg3,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg4 arg4,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg5 arg5,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg6 arg6,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg7 arg7,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg8 arg8,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg9 arg9) =>
        ObserveCore<TResult>(hubConnection, methodName, [arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9]);

    /// <summary>
    /// Ten arguments is the largest form. Hub methods that need more parameters have no overload
    /// here.
    /// </summary>
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    public static IObservable<TResult> Observe<TArg1, TArg2, TArg3, TArg4, TArg5, TArg6, TArg7, TArg8, TArg9, TArg10, TResult>(
        this HubConnection hubConnection,
        Hint<TResult> hint,
        string methodName,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg1 arg1,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg2 arg2,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg3 arg3,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg4 arg4,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg5 arg5,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg6 arg6,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg7 arg7,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg8 arg8,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg9 arg9,
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] TArg10 arg10) =>
        ObserveCore<TResult>(hubConnection, methodName, [arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10]);
}
