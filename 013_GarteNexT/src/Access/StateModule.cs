/*
 * Folds permission-change events into an immutable access state, one event at a time. The reducer
 * reads the current State, finds which event case it has, and returns a new State in which exactly
 * one permission slot is replaced and every other slot is carried over from the old Access record.
 * Nested groups are rebuilt from the inside out through private helpers that copy the surrounding
 * record. These groups are calls, holding list, live-listen and external-number access, and the
 * mine/any pairs for list calls and conversation statuses. Enabled or updated events store a
 * value-some built from the event payload, disabled or removed events store value-none, and an
 * event case with no branch throws.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access
{
    /// <summary>
    /// Holds no fields of its own, so all state lives in the State values passed into and returned
    /// from reducer.
    /// </summary>
    public static class StateModule
    {
        /// <summary>
        /// Starting point for folding events, taken from InitialState.Values.initial on each read
        /// of the property.
        /// </summary>
        public static State initial => InitialState.Values.initial;

        /// <summary>
        /// Builds a new Access with callsAccess replaced and the other nine fields passed through
        /// from the old record. The arguments follow the Access constructor's positional order, and
        /// callsAccess is the first of them.
        /// </summary>
        private static State withCalls(Access access, CallsAccess calls) =>
            State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                access.phoneBookAccess, access.operatorSessionAccess, access.operatorDirectionsAccess,
                access.statusesAccess, access.exportAccess, access.conversationStatusesAccess, access.searchAccess));

        /// <summary>
        /// Two-level rebuild: wraps the new list-calls value in a fresh CallsAccess that keeps the
        /// old live-listen and external-number slots, then hands it to withCalls so the outer
        /// Access is rebuilt too.
        /// </summary>
        private static State withListCalls(Access access, ListCallsAccess listCalls) =>
            withCalls(access, new CallsAccess(listCalls, access.callsAccess.liveListenAccess,
                access.callsAccess.callToExternalNumberAccess));

        /// <summary>
        /// Same pattern as withCalls but for the ninth constructor argument,
        /// conversationStatusesAccess; all other fields come from the old record.
        /// </summary>
        private static State withConversationStatuses(Access access, ConversationStatusesAccess conversationStatuses) =>
            State.NewState(new Access(access.callsAccess, access.messagingSessionsAccess, access.employeeDetailsAccess,
                access.phoneBookAccess, access.operatorSessionAccess, access.operatorDirectionsAccess,
                access.statusesAccess, access.exportAccess, conversationStatuses, access.searchAccess));

        /// <summary>
        /// Builds new records instead of assigning to the old ones, so the state passed in is still
        /// available unchanged after the call. Callers fold a sequence of events by feeding each
        /// result into the next call, starting from initial.
        /// </summary>
        public static State reducer(
            State state,
             Event @event)
        {
            // State wraps a single Access record, reached through Item.
            var access = state.Item;
            // Cached so the branches can copy the old calls group into the new Access, or rebuild
            // it around one changed member.
            var calls = access.callsAccess;
            // The old mine/any pair for list calls; each list-calls branch keeps one half of it
            // and replaces the other.
            var listCalls = calls.listCallsAccess;
            // The old mine/any pair for conversation statuses, used the same way as listCalls.
            var conversationStatuses = access.conversationStatusesAccess;

            return @event.IsMineListCallsAccessUpdated
                ? withListCalls(access,
                   new ListCallsAccess(FSharpValueOption<ListCallsAccessLevel>.NewValueSome(new ListCallsAccessLevel(
                            ((Event.MineListCallsAccessUpdated)@event).Item.Range,
                            ((Event.MineListCallsAccessUpdated)@event).Item.ListenToRecording))
                        , listCalls.anyAccess))
                : @event.IsMineListCallsAccessRemoved
                ? withListCalls(access,
                   new ListCallsAccess(FSharpValueOption<ListCallsAccessLevel>.ValueNone
                        , listCalls.anyAccess))
                : @event.IsAnyListCallsAccessUpdated
                ? withListCalls(access,
                   new ListCallsAccess(listCalls.mineAccess
                        , FSharpValueOption<ListCallsAccessLevel>.NewValueSome(new ListCallsAccessLevel(
                            ((Event.AnyListCallsAccessUpdated)@event).Item.Range,
                            ((Event.AnyListCallsAccessUpdated)@event).Item.ListenToRecording))))
                : @event.IsAnyListCallsAccessRemoved
                ? withListCalls(access,
                   new ListCallsAccess(listCalls.mineAccess
                        , FSharpValueOption<ListCallsAccessLevel>.ValueNone))
                : @event.IsCallsLiveListenEnabled
                ? withCalls(access,
                    new CallsAccess(listCalls,
                        FSharpValueOption<LiveListenCallsAccess>.NewValueSome(LiveListenCallsAccess.Instance),
                        calls.callToExternalNumberAccess))
                : @event.IsCallsLiveListenDisabled
                ? withCalls(access,
                    new CallsAccess(listCalls,
                        FSharpValueOption<LiveListenCallsAccess>.ValueNone,
                        calls.callToExternalNumberAccess))
                : @event.IsCallToExternalNumberEnabled
                ? withCalls(access,
                    new CallsAccess(listCalls, calls.liveListenAccess,
                        FSharpValueOption<CallToExternalNumberAccess>.NewValueSome(CallToExternalNumberAccess.Instance)))
                : @event.IsCallToExternalNumberDisabled
                ? withCalls(access,
                    new CallsAccess(listCalls, calls.liveListenAccess,
                        FSharpValueOption<CallToExternalNumberAccess>.ValueNone))
                : @event.IsEmployeeDetailsAccessUpdated
                ? State.NewState(new Access(calls, access.messagingSessionsAccess,
                    FSharpValueOption<EmployeeDetailsAccess>.NewValueSome(new EmployeeDetailsAccess(((Event.EmployeeDetailsAccessUpdated)@event).Item.Employees)),
                    access.phoneBookAccess, access.operatorSessionAccess, access.operatorDirectionsAccess,
                    access.statusesAccess, access.exportAccess, conversationStatuses, access.searchAccess))
                : @event.IsEmployeeDetailsAccessDisabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess,
                    FSharpValueOption<EmployeeDetailsAccess>.ValueNone,
                    access.phoneBookAccess, access.operatorSessionAccess, access.operatorDirectionsAccess,
                    access.statusesAccess, access.exportAccess, conversationStatuses, access.searchAccess))
                : @event.IsMessagingSessionsAccessEnabled
                ? State.NewState(new Access(calls,
                    FSharpValueOption<MessagingSessionsAccess>.NewValueSome(new MessagingSessionsAccess(((Event.MessagingSessionsAccessEnabled)@event).Item.SendSms)),
                    access.employeeDetailsAccess, access.phoneBookAccess, access.operatorSessionAccess,
                    access.operatorDirectionsAccess, access.statusesAccess, access.exportAccess,
                    conversationStatuses, access.searchAccess))
                : @event.IsMessagingSessionsAccessDisabled
                ? State.NewState(new Access(calls,
                    FSharpValueOption<MessagingSessionsAccess>.ValueNone,
                    access.employeeDetailsAccess, access.phoneBookAccess, access.operatorSessionAccess,
                    access.operatorDirectionsAccess, access.statusesAccess, access.exportAccess,
                    conversationStatuses, access.searchAccess))
                : @event.IsPhoneBookAccessEnabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    FSharpValueOption<PhoneBookAccess>.NewValueSome(new PhoneBookAccess(((Event.PhoneBookAccessEnabled)@event).Item.Book)),
                    access.operatorSessionAccess, access.operatorDirectionsAccess, access.statusesAccess,
                    access.exportAccess, conversationStatuses, access.searchAccess))
                : @event.IsPhoneBookAccessDisabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    FSharpValueOption<PhoneBookAccess>.ValueNone,
                    access.operatorSessionAccess, access.operatorDirectionsAccess, access.statusesAccess,
                    access.exportAccess, conversationStatuses, access.searchAccess))
                : @event.IsOperatorSessionAccessEnabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    access.phoneBookAccess,
                    FSharpValueOption<OperatorSessionAccess>.NewValueSome(new OperatorSessionAccess(((Event.OperatorSessionAccessEnabled)@event).Item.Level)),
                    access.operatorDirectionsAccess, access.statusesAccess, access.exportAccess,
                    conversationStatuses, access.searchAccess))
                : @event.IsOperatorSessionAccessDisabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    access.phoneBookAccess,
                    FSharpValueOption<OperatorSessionAccess>.ValueNone,
                    access.operatorDirectionsAccess, access.statusesAccess, access.exportAccess,
                    conversationStatuses, access.searchAccess))
                : @event.IsOperatorDirectionsAccessEnabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    access.phoneBookAccess, access.operatorSessionAccess,
                    FSharpValueOption<OperatorDirectionsAccess>.NewValueSome(new OperatorDirectionsAccess(((Event.OperatorDirectionsAccessEnabled)@event).Item.Level)),
                    access.statusesAccess, access.exportAccess, conversationStatuses, access.searchAccess))
                : @event.IsOperatorDirectionsAccessDisabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    access.phoneBookAccess, access.operatorSessionAccess,
                    FSharpValueOption<OperatorDirectionsAccess>.ValueNone,
                    access.statusesAccess, access.exportAccess, conversationStatuses, access.searchAccess))
                : @event.IsStatusesAccessEnabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    access.phoneBookAccess, access.operatorSessionAccess, access.operatorDirectionsAccess,
                    FSharpValueOption<StatusesAccess>.NewValueSome(new StatusesAccess(((Event.StatusesAccessEnabled)@event).Item.Level)),
                    access.exportAccess, conversationStatuses, access.searchAccess))
                : @event.IsStatusesAccessDisabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    access.phoneBookAccess, access.operatorSessionAccess, access.operatorDirectionsAccess,
                    FSharpValueOption<StatusesAccess>.ValueNone,
                    access.exportAccess, conversationStatuses, access.searchAccess))
                : @event.IsExportAccessEnabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    access.phoneBookAccess, access.operatorSessionAccess, access.operatorDirectionsAccess,
                    access.statusesAccess,
                    FSharpValueOption<ExportAccess>.NewValueSome(ExportAccess.Instance),
                    conversationStatuses, access.searchAccess))
                : @event.IsExportAccessDisabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    access.phoneBookAccess, access.operatorSessionAccess, access.operatorDirectionsAccess,
                    access.statusesAccess,
                    FSharpValueOption<ExportAccess>.ValueNone,
                    conversationStatuses, access.searchAccess))
                : @event.IsMineConversationStatusesAccessUpdated
                ? withConversationStatuses(access, new ConversationStatusesAccess(
                    FSharpValueOption<Range>.NewValueSome(((Event.MineConversationStatusesAccessUpdated)@event).Item.Range),
                    conversationStatuses.anyAccess))
                : @event.IsMineConversationStatusesAccessRemoved
                ? withConversationStatuses(access, new ConversationStatusesAccess(
                    FSharpValueOption<Range>.ValueNone,
                    conversationStatuses.anyAccess))
                : @event.IsAnyConversationStatusesAccessUpdated
                ? withConversationStatuses(access, new ConversationStatusesAccess(
                    conversationStatuses.mineAccess,
                    FSharpValueOption<Range>.NewValueSome(((Event.AnyConversationStatusesAccessUpdated)@event).Item.Range)))
                : @event.IsAnyConversationStatusesAccessRemoved
                ? withConversationStatuses(access, new ConversationStatusesAccess(
                    conversationStatuses.mineAccess,
                    FSharpValueOption<Range>.ValueNone))
                : @event.IsSearchAccessEnabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    access.phoneBookAccess, access.operatorSessionAccess, access.operatorDirectionsAccess,
                    access.statusesAccess, access.exportAccess, conversationStatuses,
                    FSharpValueOption<SearchAccess>.NewValueSome(SearchAccess.Instance)))
                : @event.IsSearchAccessDisabled
                ? State.NewState(new Access(calls, access.messagingSessionsAccess, access.employeeDetailsAccess,
                    access.phoneBookAccess, access.operatorSessionAccess, access.operatorDirectionsAccess,
                    access.statusesAccess, access.exportAccess, conversationStatuses,
                    FSharpValueOption<SearchAccess>.ValueNone))
                : throw new Exception($"{nameof(StateModule)}.{nameof(reducer)}: case {@event.Tag} not expected.");
        }
    }
}
