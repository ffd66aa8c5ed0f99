/*
 * Holds at most one online message as an optional value and advances it by folding events through
 * a reducer. Received and Sent events replace whatever is held with a fresh message. Delivered and
 * Read events only move an existing sent message's status one step, from Sent to Delivered to
 * Read, and each new status wraps the one before it. Because of that nesting, the original send
 * time can be recovered from any status, which originTimeOfOnlineMessage does.
 */
using System;
using System.Runtime.CompilerServices;
using GarteNex.T.OnlineMessage;
using Microsoft.FSharp.Core;
namespace GarteNex.T.OnlineMessage {
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class State
  {
    public static FSharpValueOption<OnlineMessage<a, b, c>> onlineMessageOptionOf<a, b, c>(State<a, b, c> _arg1) {
      return _arg1.item;
    }
    /// <summary>
    /// The curried mapping receives the raw optional message, so it must handle the empty case
    /// itself.
    /// </summary>
    [CompilationArgumentCounts(new int[] {1, 1})]
    public static d onlineMessageOptionAs<a, b, c, d>([InlineIfLambda] FSharpFunc<FSharpValueOption<OnlineMessage<a, b, c>>, d> mapping, State<a, b, c> state) {
      return mapping.Invoke(state.item);
    }
    public static System.DateTimeOffset originTimeOfOnlineMessage<a, b, c>(OnlineMessage<a, b, c> onlineMessage) {
      if ((object)onlineMessage is OnlineMessage<a, b, c>.Sent) {
        OnlineMessage<a, b, c>.Sent sent = (OnlineMessage<a, b, c>.Sent)(object)onlineMessage;
        SentOnlineMessage<a, c> sentMessage = sent.item;
        OnlineMessageStatus status = sentMessage.bbb;
        if ((object)status is OnlineMessageStatus.Delivered) {
          OnlineMessageStatus.Delivered delivered = (OnlineMessageStatus.Delivered)(object)status;
          DeliveredOnlineMessageStatus deliveredStatus = delivered.item;
          // A delivered status wraps the sent status, so its Previous holds the send time.
          return deliveredStatus.Previous.TimeSent;
        }
        else if ((object)status is OnlineMessageStatus.Read) {
          OnlineMessageStatus.Read read = (OnlineMessageStatus.Read)(object)status;
          ReadOnlineMessageStatus readStatus = read.item;
          // A read status wraps the delivered status, which wraps the sent one: a message sent at
          // T1, delivered at T2 and read at T3 still yields T1.
          return readStatus.Previous.Previous.TimeSent;
        }
        else {
          OnlineMessageStatus.Sent sentState = (OnlineMessageStatus.Sent)(object)status;
          SentOnlineMessageStatus sentStatus = sentState.item;
          return sentStatus.TimeSent;
        }
      }
      else {
        // Any message that is not Sent is taken as Received, whose origin time is its bax value.
        OnlineMessage<a, b, c>.Received received = (OnlineMessage<a, b, c>.Received)(object)onlineMessage;
        ReceivedOnlineMessage<a, b> receivedMessage = received.item;
        return receivedMessage.bax;
      }
    }
    [CompilationArgumentCounts(new int[] {1, 1})]
    public static State<a, b, c> reducer<a, b, c>(State<a, b, c> state, Event<a, b, c> @event) {
      switch (@event.Tag) {
        // Received and Sent ignore the current state and overwrite any message already held.
        case Event<a, b, c>.Tags.Received: {
          ReceivedEvent<a, b> received = ((Event<a, b, c>.Received)(object)@event).item;
          OnlineMessage<a, b, c> message = OnlineMessage<a, b, c>.NewReceived(new ReceivedOnlineMessage<a, b>(received.bbh, received.bbi, received.bbj));
          return State<a, b, c>.NewState(FSharpValueOption<OnlineMessage<a, b, c>>.NewValueSome(message));
        }
        case Event<a, b, c>.Tags.Sent: {
          SentEvent<a, c> sent = ((Event<a, b, c>.Sent)(object)@event).item;
          // A new sent message always starts in the Sent status, stamped with bbn.
          OnlineMessage<a, b, c> message = OnlineMessage<a, b, c>.NewSent(new SentOnlineMessage<a, c>(sent.bbk, sent.bbl, sent.bbm, OnlineMessageStatus.NewSent(new SentOnlineMessageStatus(sent.bbn))));
          return State<a, b, c>.NewState(FSharpValueOption<OnlineMessage<a, b, c>>.NewValueSome(message));
        }
        case Event<a, b, c>.Tags.Delivered: {
          DeliveredEvent delivered = ((Event<a, b, c>.Delivered)(object)@event).item;
          FSharpValueOption<OnlineMessage<a, b, c>> current = state.item;
          // Delivery applies only to a held sent message still in Sent status. A duplicate
          // Delivered event, a delivery after Read, or a delivery with no sent message held
          // returns the state unchanged.
          if (current.IsSome && (object)current.Item is OnlineMessage<a, b, c>.Sent sent) {
            SentOnlineMessage<a, c> sentMessage = sent.item;
            if ((object)sentMessage.bbb is OnlineMessageStatus.Sent sentStatus) {
              OnlineMessageStatus status = OnlineMessageStatus.NewDelivered(new DeliveredOnlineMessageStatus(sentStatus.item, delivered.bbo));
              // The message is rebuilt with bay, baz and bba unchanged; only the status is
              // swapped.
              OnlineMessage<a, b, c> message = OnlineMessage<a, b, c>.NewSent(new SentOnlineMessage<a, c>(sentMessage.bay, sentMessage.baz, sentMessage.bba, status));
              return State<a, b, c>.NewState(FSharpValueOption<OnlineMessage<a, b, c>>.NewValueSome(message));
            }
          }
          return state;
        }
        default: {
          ReadEvent read = ((Event<a, b, c>.Read)(object)@event).item;
          FSharpValueOption<OnlineMessage<a, b, c>> current = state.item;
          if (current.IsSome && (object)current.Item is OnlineMessage<a, b, c>.Sent sent) {
            SentOnlineMessage<a, c> sentMessage = sent.item;
            // Read upgrades only a Delivered status, so a Read arriving before its Delivered event
            // is dropped rather than skipping a step.
            if ((object)sentMessage.bbb is OnlineMessageStatus.Delivered deliveredStatus) {
              OnlineMessageStatus status = OnlineMessageStatus.NewRead(new ReadOnlineMessageStatus(deliveredStatus.item, read.bbp));
              OnlineMessage<a, b, c> message = OnlineMessage<a, b, c>.NewSent(new SentOnlineMessage<a, c>(sentMessage.bay, sentMessage.baz, sentMessage.bba, status));
              return State<a, b, c>.NewState(FSharpValueOption<OnlineMessage<a, b, c>>.NewValueSome(message));
            }
          }
          return state;
        }
      }
    }
  }
}
