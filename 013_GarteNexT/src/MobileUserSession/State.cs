namespace GarteNex.T.MobileUserSession;

using Microsoft.FSharp.Core;
using GarteNex.Shared;

// Client application launches
// ↓
// Verification
// — User enters phone number
// — App sends verification token
// — User enters verification token
// - App verifies token
// ↓
// Active
// — User logs out
// ↓
// Closed


public static class State
{
    /// <summary>
    /// A new session, before the terms and conditions are agreed to.
    /// </summary>
    public static State<a, b> initial<a, b>() => State<a, b>.TermsAndConditionsAgreement;

    /// <summary>
    /// Folds one event into the session state. Any (state, event) pair not listed maps to
    /// ValueNone, and DefaultValue then returns the incoming state unchanged, so an out-of-order
    /// event is ignored rather than rejected. Arms are tried top to bottom:
    /// TermsAndConditionsAgreed and PhoneNumberCleared match in every state, including Closed, so
    /// either one reopens phone number entry from a closed session. Verification keeps the whole
    /// PhoneNumberEntryState it came from, Active keeps the whole VerificationState, and a
    /// refreshed token keeps the original phone number while replacing meta and the request time.
    /// Verified starts Active with no token and stamps confirmedDateTime; TokenUpdated stores the
    /// event's state as the token, and TokenRemoved clears it, both stamping the event's time.
    /// Closed is accepted only from PhoneNumberEntry, Verification or Active, and
    /// ClosedStatePrevious records which of the three it was, so a second Closed on an already
    /// closed session does nothing.
    /// </summary>
    public static State<a, b> reducer<a, b>(
            State<a, b> state,
            Event<a, b> @event) =>
        ValueOption.DefaultValue(
            state,
            (state, @event) switch
            {
                // Initial state
                (
                    _,
                    Event<a, b>.TermsAndConditionsAgreed { Item: var created }
                    ) =>
                        FSharpValueOption<State<a, b>>.NewValueSome(
                            State<a, b>.NewPhoneNumberEntry(
                                new PhoneNumberEntryState(created.timestamp)
                                )
                            ),
                (
                    State<a, b>.PhoneNumberEntry { Item: var state_ },
                    Event<a, b>.PhoneNumberEntered { Item: var state_n }
                    ) =>
                        FSharpValueOption<State<a, b>>.NewValueSome(
                            State<a, b>.NewVerification(
                                new VerificationState<a>(
                                    state_,
                                    state_n.phoneNumber,
                                    state_n.meta,
                                    state_n.time
                                    )
                                )
                            ),

                // Switch between phone numbers
                (_, Event<a, b>.PhoneNumberCleared { Item: var s1a }) =>
                        FSharpValueOption<State<a, b>>.NewValueSome(
                            State<a, b>.NewPhoneNumberEntry(new PhoneNumberEntryState(s1a.timestamp))
                            ),

                // Refresh token
                (State<a, b>.Verification { Item: var s2a }, Event<a, b>.VerificationTokenRefreshed { Item: var s2b }) =>
                    FSharpValueOption<State<a, b>>.NewValueSome(
                        State<a, b>.NewVerification(
                            new VerificationState<a>(s2a.PhoneNumberEntry, s2a.PhoneNumber, s2b.meta, s2b.time)
                            )
                        ),

                // Verification
                (State<a, b>.Verification { Item: var s3a }, Event<a, b>.Verified { Item: var s3b }) =>
                    FSharpValueOption<State<a, b>>.NewValueSome(
                        State<a, b>.NewActive(
                            new ActiveState<a, b>(s3a, FSharpValueOption<b>.ValueNone, s3b.confirmedDateTime)
                            )
                        ),

                // Alter token
                (State<a, b>.Active { Item: var s4a }, Event<a, b>.TokenUpdated { Item: var s4b }) =>
                        FSharpValueOption<State<a, b>>.NewValueSome(
                            State<a, b>.NewActive(
                                new ActiveState<a, b>(s4a.Previous, FSharpValueOption<b>.NewValueSome(s4b.state), s4b.attemptDateTime)
                                )
                            ),

                // Remove token
                (State<a, b>.Active { Item: var s5a }, Event<a, b>.TokenRemoved { Item: var s5b }) =>
                        FSharpValueOption<State<a, b>>.NewValueSome(
                            State<a, b>.NewActive(
                                new ActiveState<a, b>(s5a.Previous, FSharpValueOption<b>.ValueNone, s5b.timestamp)
                                )
                            ),

                // Close session - from any other state
                (State<a, b>.PhoneNumberEntry { Item: var s6a_ }, Event<a, b>.Closed { Item: var s6a }) =>
                        FSharpValueOption<State<a, b>>.NewValueSome(
                            State<a, b>.NewClosed(
                                new ClosedState<a, b>(ClosedStatePrevious<a, b>.NewPhoneNumberEntry(s6a_), s6a.attemptDateTime)
                                )
                            ),
                (State<a, b>.Verification { Item: var s6a_ }, Event<a, b>.Closed { Item: var s6a }) =>
                        FSharpValueOption<State<a, b>>.NewValueSome(
                            State<a, b>.NewClosed(
                                new ClosedState<a, b>(ClosedStatePrevious<a, b>.NewVerification(s6a_), s6a.attemptDateTime)
                                )
                            ),
                (State<a, b>.Active { Item: var s6a_ }, Event<a, b>.Closed { Item: var s6a }) =>
                        FSharpValueOption<State<a, b>>.NewValueSome(
                            State<a, b>.NewClosed(
                                new ClosedState<a, b>(ClosedStatePrevious<a, b>.NewActive(s6a_), s6a.attemptDateTime)
                                )
                            ),

                _ => FSharpValueOption<State<a, b>>.ValueNone
            });

    /// <summary>
    /// Yields the phone number and meta only while the session is in Verification, and ValueNone in
    /// every other state. After VerificationTokenRefreshed this is the new meta paired with the
    /// unchanged phone number.
    /// </summary>
    public static FSharpValueOption<(PhoneNumber, a)> notify<a, b>(
        State<a, b> state
        ) =>
        state is State<a, b>.Verification { Item: var verification }
        ? FSharpValueOption<(PhoneNumber, a)>.NewValueSome((verification.PhoneNumber, verification.Meta))
        : FSharpValueOption<(PhoneNumber, a)>.ValueNone;
}
