/*
 * Walks through the back-office domain modules by building sample values, running commands and
 * folding events, printing each step under a heading. Commands for Access and PortSipSession go
 * through Step with the module's reducer, and each returned state feeds the next command. Operator
 * and OperatorDirection are folded from their initial state. The remaining modules only print
 * single events or origins through Line. Title, Step, Fold, Now, A, Line and ExecutionState come
 * from the statically imported Program.
 */
using System;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static DomainExample.Program;
using Access = GarteNex.T.Access;
using Employee = GarteNex.T.Employee;
using EmployeeAccess = GarteNex.T.EmployeeAccess;
using Operator = GarteNex.T.Operator;
using OperatorDirection = GarteNex.T.OperatorDirection;
using CallSession = GarteNex.T.CallSession;
using PortSipSession = GarteNex.T.PortSipSession;
using Smpp = GarteNex.T.Smpp;

namespace DomainExample;

/// <summary>GarteNex.T (part 013): the back-office parts (access rights, employees, operators, call sessions, SMS origins).</summary>
public static class TExample
{
    public static void Run()
    {
        Title("T / Access");
        var access = Access.StateModule.initial;
        // Local helper that binds Step to the Access reducer and passes null for both Unit-typed
        // arguments, so each call needs only a label, the current state and a command execution.
        Access.State Acc(string label, Access.State state, CommandExecution<CommandExecutionEnvironment<Unit>, Unit, Access.CommandModule.ExecutionError, FSharpList<Access.Event>> execution) =>
            Step(label, state, (Unit)null, (Unit)null, execution, Access.StateModule.reducer);
        // Spans from seven days before Now up to Now.
        var lastWeek = new Access.Range(Now.AddDays(-7), Now);
        // ValueNone leaves the listen-to-recording option unset. Each Acc result replaces access,
        // so later commands act on the state left by earlier ones.
        access = Acc("updateAnyListCallsAccess last week", access, Access.CommandModule.updateAnyListCallsAccess<Unit, Unit>(new Access.UpdateAnyListCallsAccessCommand(lastWeek, FSharpValueOption<Access.ListenToRecordingListCallsAccess>.ValueNone)));
        access = Acc("enableCallsLiveListen", access, Access.CommandModule.enableCallsLiveListen<Unit, Unit>());
        access = Acc("enableEmployeeDetailsAccess Any", access, Access.CommandModule.enableEmployeeDetailsAccess<Unit, Unit>(new Access.EnableEmployeeDetailsAccessCommand(Access.Level.Any)));
        // The range runs from Now to one day earlier, so its end comes before its start, which is
        // the case the label names.
        access = Acc("updateAnyConversationStatusesAccess ending before it begins", access, Access.CommandModule.updateAnyConversationStatusesAccess<Unit, Unit>(new Access.UpdateAnyConversationStatusesAccessCommand(new Access.Range(Now, Now.AddDays(-1)))));

        Title("T / Operator (events folded)");
        // Fold starts from the initial state and applies the events in the order given: the SIP
        // account info is set, the ERC info is added, and then the SIP account info is removed.
        Fold(Operator.TStateEvent.InitialState, Operator.TStateEvent.Reducer, null,
            Operator.Event.NewSipAccountInfoUpdated(new Operator.SipAccountInfo("operator-1", "sip-password")),
            Operator.Event.NewErcInfoUpdated(new Operator.ErcInfo("Tbilisi")),
            Operator.Event.NewSipAccountInfoRemoved());

        Title("T / OperatorDirection (events folded)");
        // The Asterisk info is set and then removed, in that order.
        Fold(OperatorDirection.StateModule.initial, OperatorDirection.StateModule.reducer, null,
            OperatorDirection.Event.NewAsteriskInfoUpdated(new OperatorDirection.AsteriskInfoUpdatedEvent(new OperatorDirection.AsteriskInfo("police-queue"))),
            OperatorDirection.Event.NewAsteriskInfoRemoved());

        Title("T / CallSession (calls as they stand at a time)");
        // The outer Expirable gets the empty Expiration, and each inner call has its own. call-1
        // expired a minute before Now, call-2 expires at Now plus the module's expirationDuration,
        // and call-3 has no expiry at all.
        var calls = new Expirable<FSharpMap<string, Expirable<string>>>(Monoid.Empty<Expiration>(), MapModule.OfArray(new[]
        {
            Tuple.Create("call-1", new Expirable<string>(Expiration.NewExpiration(FSharpValueOption<DateTimeOffset>.NewValueSome(Now.AddMinutes(-1))), "cleared a minute ago")),
            Tuple.Create("call-2", new Expirable<string>(Expiration.NewExpiration(FSharpValueOption<DateTimeOffset>.NewValueSome(Now + CallSession.State.expirationDuration)), "cleared just now")),
            Tuple.Create("call-3", new Expirable<string>(Expiration.NewExpiration(FSharpValueOption<DateTimeOffset>.ValueNone), "going on")),
        }));
        Console.WriteLine($"> callsForTime {Now}");
        // callsForTime is asked about Now, so the three calls cover an expiry in the past, one in
        // the future and none.
        Console.WriteLine($"  calls: {A(CallSession.State.callsForTime(Now, calls))}");

        Title("T / PortSipSession");
        // A successful registration comes first and an incoming invite follows. The folded state
        // is the starting point for the commands below.
        var sip = Fold(PortSipSession.TStateEvent.InitialState, PortSipSession.TStateEvent.Reducer, null,
            PortSipSession.Event.NewRegisterSuccess(new PortSipSession.RegisterSuccessEvent("OK", 200, "SIP/2.0 200 OK\r\nTo: <sip:995322000000@sip.example>\r\n\r\n", Now)),
            PortSipSession.Event.NewInviteIncoming(new PortSipSession.InviteIncomingEvent(7, "<sip:995599000000@sip.example>", false, "INVITE sip:995322000000@sip.example SIP/2.0\r\n\r\n", Now)));
        // Unlike Acc, this passes ExecutionState and builds the execution with Execute from the
        // state given, so each command sees the state left by the previous step.
        CallSession.State<PortSipSession.Error, PortSipSession.Call, PortSipSession.Context> Sip(string label, CallSession.State<PortSipSession.Error, PortSipSession.Call, PortSipSession.Context> state, PortSipSession.Command command) =>
            Step(label, state, (Unit)null, ExecutionState, PortSipSession.TCommandExecutionStateEvent.Execute(state, command), PortSipSession.TStateEvent.Reducer);
        // A deadline a minute ahead and then a deadline of exactly Now are run in turn on the same
        // session.
        sip = Sip("EnsureCompletion by a minute from now", sip, PortSipSession.Command.NewEnsureCompletion(new PortSipSession.EnsureCompletionCommand(Now.AddMinutes(1))));
        sip = Sip("EnsureCompletion by now", sip, PortSipSession.Command.NewEnsureCompletion(new PortSipSession.EnsureCompletionCommand(Now)));

        Title("T / Employee (its events)");
        // The stored password hash is wrapped with the empty Expiration.
        Console.WriteLine($"> {Line(Employee.Event<string>.NewPasswordUpdated(new Employee.PasswordUpdatedEvent<string>(new Expirable<string>(Monoid.Empty<Expiration>(), "hash-of-password"), Now)))}");
        Console.WriteLine($"> {Line(Employee.Event<string>.NewPasswordRemoved(new Employee.PasswordRemovedEvent(Now)))}");

        Title("T / EmployeeAccess (its events)");
        // Only the event is printed, and no EmployeeAccess state is built.
        Console.WriteLine($"> {Line(EmployeeAccess.Event<string>.NewAccessAdded(new EmployeeAccess.AccessAddedEvent<string>("nino", Now)))}");

        Title("T / Smpp (who an SMS is sent for)");
        // A dispatch origin can name an operator by id, while an inform origin can be the system
        // itself.
        Console.WriteLine($"> {Line(Smpp.DispatchOrigin<string>.NewOperator("operator-1"))}");
        Console.WriteLine($"> {Line(Smpp.InformOrigin<string>.System)}");
    }
}
