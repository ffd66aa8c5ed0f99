/*
 * Turns a form-input state into a FormView: it runs a stored state computation to read the field
 * values, builds an optional update command from them, and returns the view paired with the state
 * from that run, not the incoming one.
 */
using System;

using Microsoft.FSharp.Core;

using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared.Pages;

namespace GarteNex.Mobile.App.Pages.Profile;

public static partial class InputModule
{
    internal sealed partial class BuildFormView
        : FSharpFunc<FormInput.State<Input>, ValueTuple<FormView, FormInput.State<Input>>>
    {
        public override ValueTuple<FormView, FormInput.State<Input>> Invoke(FormInput.State<Input> s)
        {
            // The result nests each field in the second slot of a pair; its first slot is
            // discarded.
            var ((_, (firstName, (lastName, (birthDate, (emergencyContact, (usesGesl, addresses)))))), state) =
                ma.State.Invoke(s);

            var command =
                commandRequestOption(
                    view
                    , firstName
                    , lastName
                    , birthDate
                    , emergencyContact
                    , usesGesl
                    , addresses
                );

            // The last argument is true only while view.cvv is the Submit case.
            var formView =
                new FormView(
                    firstName
                    , lastName
                    , birthDate
                    , emergencyContact
                    , usesGesl
                    , addresses
                    , command
                    , view.cvv is CommandStatus<UpdateMobileUserCommandRequest, string>.Submit
                );

            return (formView, state);
        }
    }
}
