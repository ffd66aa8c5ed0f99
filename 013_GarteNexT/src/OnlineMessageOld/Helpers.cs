/*
 * Converts events and states from the newer OnlineMessage types, which carry an extra TIgnoredBody
 * type parameter, into the older two-parameter shapes. Each method rebuilds the matching old union
 * case and copies its fields unchanged. The one exception is received bodies, which are remapped
 * case by case. Audio and video call locations both collapse into the old CallLocation case. The
 * two methods share no state and can be called in any order, and any case they do not recognise
 * throws ArgumentOutOfRangeException.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessageOld;

// ReSharper disable once InconsistentNaming

/// <summary>
/// Helper functions for converting between the old and new implementations.
/// This class is intended for migration purposes.
/// </summary>
public static class Helpers
{
    /// <summary>
    /// Builds the old Event case by case: Received keeps bbh and bbj and remaps the body in bbi,
    /// Sent is rebuilt from bbk, bbm and bbn, and Delivered and Read pass their item through as is.
    /// TIgnoredBody appears nowhere in the result type.
    /// </summary>
    public static Event<TInformation, TBody> toOldEvent<TInformation, TBody, TIgnoredBody>(
        global::GarteNex.T.OnlineMessage.Event<TInformation, TBody, TIgnoredBody> @event)
    {
        // The body remap loses the call kind. For example, a received AudioCallLocation holding x
        // and a VideoCallLocation holding x both become CallLocation x. The default arms mean that
        // any new event case or body case without an arm here fails at runtime rather than being
        // dropped.
        return @event switch
        {
            global::GarteNex.T.OnlineMessage.Event<TInformation, TBody, TIgnoredBody>.Received r =>
                Event<TInformation, TBody>.NewReceived(new ReceivedEvent<TInformation, TBody>(
                    r.item.bbh, r.item.bbi switch
                    {
                        global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.Text d => ReceivedBody<TBody>.NewText(d.item),
                        global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.Address d => ReceivedBody<TBody>.NewAddress(d.item),
                        global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.Location d => ReceivedBody<TBody>.NewLocation(d.item),
                        global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.CallLocation d => ReceivedBody<TBody>.NewCallLocation(d.item),
                        global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.AudioCallLocation d => ReceivedBody<TBody>.NewCallLocation(d.item),
                        global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.VideoCallLocation d => ReceivedBody<TBody>.NewCallLocation(d.item),
                        global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.SosSignal d => ReceivedBody<TBody>.NewSosSignal(d.item),
                        _ => throw new ArgumentOutOfRangeException($"@switch({r.item.bbi})")
                    }, r.item.bbj)),
            global::GarteNex.T.OnlineMessage.Event<TInformation, TBody, TIgnoredBody>.Sent s =>
                Event<TInformation, TBody>.NewSent(new SentEvent<TInformation>(
                    s.item.bbk, s.item.bbm, s.item.bbn)),
            global::GarteNex.T.OnlineMessage.Event<TInformation, TBody, TIgnoredBody>.Delivered d =>
                Event<TInformation, TBody>.NewDelivered(d.item),
            global::GarteNex.T.OnlineMessage.Event<TInformation, TBody, TIgnoredBody>.Read d =>
                Event<TInformation, TBody>.NewRead(d.item),
            _ => throw new ArgumentOutOfRangeException($"@switch({@event})")
        };
    }

    /// <summary>
    /// Converts a state whose item is an optional message. The message is remapped the same way as
    /// events, here using the fields bav, baw and bax for Received and bay, bba and bbb for Sent.
    /// </summary>
    public static State<TInformation, TBody> toOldState<TInformation, TBody, TIgnoredBody>(
        global::GarteNex.T.OnlineMessage.State<TInformation, TBody, TIgnoredBody> state)
    {
        // If the state holds no message, the result is ValueNone and no remapping happens. Only
        // ValueSome reaches the switch, where any case other than Received or Sent throws.
        var message = state.item is { IsSome: true, Item: var t }
            ? FSharpValueOption<OnlineMessage<TInformation, TBody>>.NewValueSome(t switch
            {
                global::GarteNex.T.OnlineMessage.OnlineMessage<TInformation, TBody, TIgnoredBody>.Received r =>
                    OnlineMessage<TInformation, TBody>.NewReceived(new ReceivedOnlineMessage<TInformation, TBody>(
                        r.item.bav, r.item.baw switch
                        {
                            global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.Text d => ReceivedBody<TBody>.NewText(d.item),
                            global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.Address d => ReceivedBody<TBody>.NewAddress(d.item),
                            global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.Location d => ReceivedBody<TBody>.NewLocation(d.item),
                            global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.CallLocation d => ReceivedBody<TBody>.NewCallLocation(d.item),
                            global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.AudioCallLocation d => ReceivedBody<TBody>.NewCallLocation(d.item),
                            global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.VideoCallLocation d => ReceivedBody<TBody>.NewCallLocation(d.item),
                            global::GarteNex.T.OnlineMessage.ReceivedBody<TBody>.SosSignal d => ReceivedBody<TBody>.NewSosSignal(d.item),
                            _ => throw new ArgumentOutOfRangeException($"@switch({r.item.baw})")
                        }, r.item.bax)),
                global::GarteNex.T.OnlineMessage.OnlineMessage<TInformation, TBody, TIgnoredBody>.Sent s =>
                    OnlineMessage<TInformation, TBody>.NewSent(new SentOnlineMessage<TInformation>(
                        s.item.bay, s.item.bba, s.item.bbb)),
                _ => throw new ArgumentOutOfRangeException($"@switch({t})")
            })
            : FSharpValueOption<OnlineMessage<TInformation, TBody>>.ValueNone;

        // Wraps the converted optional message in the old State case, so an empty new state
        // becomes an old State holding ValueNone.
        return State<TInformation, TBody>.NewState(message);
    }
}
