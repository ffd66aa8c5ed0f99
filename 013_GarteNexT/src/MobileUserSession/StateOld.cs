/*
 * Converts a current session state value into the matching StateOld value, case by case, so that
 * data held in the newer shape can be expressed in the older one. The function switches on the
 * state's tag and rebuilds each case's payload. Active and Closed payloads are copied field by
 * field into their Old record types, and a Closed state's previous case goes through the same
 * per-case mapping.
 */
using System.Runtime.CompilerServices;
using GarteNex.T.MobileUserSession;
using Microsoft.FSharp.Core;
namespace GarteNex.T.MobileUserSession {
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class StateOld
  {
    public static StateOld<a> fromState<a, b>(State<a, b> state) {
      switch (state.Tag) {
        case State<a, b>.Tags.PhoneNumberEntry: {
          State<a, b>.PhoneNumberEntry phoneNumberEntry = (State<a, b>.PhoneNumberEntry)(object)state;
          return StateOld<a>.NewPhoneNumberEntry(phoneNumberEntry.item);
        }
        case State<a, b>.Tags.Verification: {
          State<a, b>.Verification verification = (State<a, b>.Verification)(object)state;
          return StateOld<a>.NewVerification(verification.item);
        }
        case State<a, b>.Tags.Active: {
          State<a, b>.Active active = (State<a, b>.Active)(object)state;
          // Only bab and bad are carried into ActiveStateOld; nothing else from the Active payload
          // is read.
          var activeOld = new ActiveStateOld<a>(active.item.bab, active.item.bad);
          return StateOld<a>.NewActive(activeOld);
        }
        case State<a, b>.Tags.Closed: {
          State<a, b>.Closed closed = (State<a, b>.Closed)(object)state;
          ClosedStatePreviousOld<a> previousOld;
          ClosedStatePrevious<a, b> previous = closed.item.bae;
          if ((object)previous is ClosedStatePrevious<a, b>.Verification) {
            ClosedStatePrevious<a, b>.Verification verification = (ClosedStatePrevious<a, b>.Verification)(object)previous;
            previousOld = ClosedStatePreviousOld<a>.NewVerification(verification.item);
          }
          else if ((object)previous is ClosedStatePrevious<a, b>.Active) {
            ClosedStatePrevious<a, b>.Active active = (ClosedStatePrevious<a, b>.Active)(object)previous;
            var activeOld = new ActiveStateOld<a>(active.item.bab, active.item.bad);
            previousOld = ClosedStatePreviousOld<a>.NewActive(activeOld);
          }
          else {
            // Any previous case other than Verification or Active is cast as PhoneNumberEntry, so
            // these three branches are expected to cover every ClosedStatePrevious case.
            ClosedStatePrevious<a, b>.PhoneNumberEntry phoneNumberEntry = (ClosedStatePrevious<a, b>.PhoneNumberEntry)(object)previous;
            previousOld = ClosedStatePreviousOld<a>.NewPhoneNumberEntry(phoneNumberEntry.item);
          }
          var closedOld = new ClosedStateOld<a>(previousOld, closed.item.baf);
          return StateOld<a>.NewClosed(closedOld);
        }
        // Any remaining tag yields the payload-less TermsAndConditionsAgreement case, and no data
        // from the input is kept.
        default: {
          return StateOld<a>.TermsAndConditionsAgreement;
        }
      }
    }
  }
}
