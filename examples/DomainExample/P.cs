/*
 * Runs three demos: a series of commands against a contact office state, and two event lists
 * folded over an employee state and an access state. Each command step passes the current state
 * and its command's execute result to Step. The demo then continues from the state Step returns.
 */
using GarteNex.Shared;
using Microsoft.FSharp.Core;
using static DomainExample.Program;
using ContactOffice = GarteNex.P.ContactOffice;
using Employee = GarteNex.P.Employee;
using Access = GarteNex.P.Access;

namespace DomainExample;

/// <summary>GarteNex.P (part 004): a contact office's commands; an employee's and an access level's events.</summary>
public static class PExample
{
    public static void Run()
    {
        Title("P / ContactOffice");
        var office = ContactOffice.StateModule.initial;
        // Local helper that runs execute on the current state with Unit for both type arguments.
        // It passes null as the two Unit values, along with the execute result and the reducer, to
        // Step.
        ContactOffice.State Office(string label, ContactOffice.State state, ContactOffice.Command command) =>
            Step(label, state, (Unit)null, (Unit)null, ContactOffice.CommandModule.execute<Unit, Unit>(state, command), ContactOffice.StateModule.reducer);
        // Each line feeds in the state returned by the previous one, so reordering these calls
        // changes what each later step starts from.
        office = Office("UpdateName \"Tbilisi office\"", office, ContactOffice.Command.NewUpdateName(new ContactOffice.UpdateNameCommand("Tbilisi office")));
        office = Office("AddTag \"night\"", office, ContactOffice.Command.NewAddTag(new ContactOffice.AddTagCommand("night")));
        office = Office("AddPrivatePhoneNumber 995322000000", office, ContactOffice.Command.NewAddPrivatePhoneNumber(new ContactOffice.AddPrivatePhoneNumberCommand(PhoneNumber.NewPhoneNumber("995322000000"))));
        office = Office("AddPublicPhoneNumber 995322111111", office, ContactOffice.Command.NewAddPublicPhoneNumber(new ContactOffice.AddPublicPhoneNumberCommand(PhoneNumber.NewPhoneNumber("995322111111"))));
        // Sends the same AddTag a second time, against the state that already went through the
        // first one.
        office = Office("AddTag \"night\" again", office, ContactOffice.Command.NewAddTag(new ContactOffice.AddTagCommand("night")));
        office = Office("RemoveName", office, ContactOffice.Command.NewRemoveName());
        office = Office("RemoveName again", office, ContactOffice.Command.NewRemoveName());

        Title("P / Employee (events folded)");
        // Starts from an employee state whose name, pin and picture are all empty; the picture
        // type is string, matching the "nino.png" event below.
        Fold(new Employee.State<string>(FSharpValueOption<Employee.Name>.ValueNone, FSharpValueOption<Employee.Pin>.ValueNone, FSharpValueOption<string>.ValueNone),
            Employee.State.reducer, null,
            Employee.Event<string>.NewNameUpdated(new Employee.NameUpdatedEvent(Employee.Name.NewName("Nino"))),
            Employee.Event<string>.NewPinUpdated(new Employee.PinUpdatedEvent(Employee.Pin.NewPin("1234"))),
            Employee.Event<string>.NewPictureUpdated(new Employee.PictureUpdatedEvent<string>("nino.png")),
            Employee.Event<string>.NewPinRemoved());

        Title("P / Access (events folded)");
        // Folds from the access module's own initial state rather than a hand-built one.
        Fold(Access.StateModule.initial, Access.StateModule.reducer, null,
            Access.Event.NewNameUpdated(new Access.NameUpdatedEvent(Access.Name.NewName("dispatcher"))),
            Access.Event.NewVisibleUpdated(new Access.VisibleUpdatedEvent(true)),
            Access.Event.NewNameRemoved());
    }
}
