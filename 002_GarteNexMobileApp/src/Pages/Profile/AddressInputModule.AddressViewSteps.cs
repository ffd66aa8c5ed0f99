/*
 * Builds the address-editing form out of small state steps, each an F# function that takes the
 * form state and returns a value together with the next state. Each step runs the steps it wraps
 * first and passes their resulting state on. In that way the address-type choice, the Georgian
 * address sub-form, the geolocation entry and the order are read one after another into one
 * AddressFormView. Some steps also rewrite part of the stored input. They can clear the additional
 * code, clear a geolocation that equals the starting value, or write back the Georgian sub-form's
 * result.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ME = GarteNex.P.MobileUser;
namespace GarteNex.Mobile.App.Pages.Profile;

public static partial class AddressInputModule {
  [Serializable]
  internal sealed partial class GeolocationValueEntry<TError> : FSharpFunc<FormInput.State<AddressExistingInput>, (
    FormValueEntry<FSharpValueOption<GarteNex.Shared.Geolocation>, TError, FSharpValueOption<GarteNex.Shared.Geolocation>>
    , FormInput.State<AddressExistingInput>)>
  {
    public override (FormValueEntry<FSharpValueOption<GarteNex.Shared.Geolocation>, TError, FSharpValueOption<GarteNex.Shared.Geolocation>>, FormInput.State<AddressExistingInput>) Invoke(
      FormInput.State<AddressExistingInput> s) {
      // Runs the wrapped step first, so the location and the state it leaves are what every later
      // line and the returned tuple use.
      var (location, next) = ma.State.Invoke(s);
      // The location is always wrapped as a successful validation, with no error checks applied to
      // it.
      var validation = new ValidationResult<TError, FSharpValueOption<GarteNex.Shared.Geolocation>>(
        FSharpResult<FSharpValueOption<GarteNex.Shared.Geolocation>, FSharpList<TError>>.NewOk(location));
      var result = validation;
      // An absent transience flag counts as true, so the result is rebuilt unless the flag is
      // present and false.
      if(ValueOption.DefaultValue(true, formInput.Transience.Item)) {
        var current = validation.ValidationResult;
        // Tag 1 is the Error case of FSharpResult. Here its error list is replaced with an empty
        // one, while an Ok value is copied through unchanged.
        var checkedResult = current.Tag == 1
          ? FSharpResult<FSharpValueOption<GarteNex.Shared.Geolocation>, FSharpList<TError>>.NewError(FSharpList<TError>.Empty)
          : FSharpResult<FSharpValueOption<GarteNex.Shared.Geolocation>, FSharpList<TError>>.NewOk(current.ResultValue);
        result = new ValidationResult<TError, FSharpValueOption<GarteNex.Shared.Geolocation>>(checkedResult);
      }

      // The raw location is both the entry's value and the payload inside its validation result.
      // The state returned is the one the wrapped step left.
      return (new FormValueEntry<FSharpValueOption<GarteNex.Shared.Geolocation>, TError, FSharpValueOption<GarteNex.Shared.Geolocation>>(location, result), next);
    }
  }

  [Serializable]
  internal sealed class GeolocationEntry<TError> : FSharpFunc<FormInput.State<AddressExistingInput>, (
    FormValueEntry<FSharpValueOption<GarteNex.Shared.Geolocation>, TError, FSharpValueOption<GarteNex.Shared.Geolocation>>
    , FormInput.State<AddressExistingInput>)>
  {
    /// <summary>
    /// The geolocation the address started with, used as the fallback and as the value that counts
    /// as unchanged.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpValueOption<GarteNex.Shared.Geolocation> initialValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public MState<FormInput.State<AddressExistingInput>, AddressExistingInput> ma;

    [DebuggerNonUserCode]
    internal GeolocationEntry(FSharpValueOption<GarteNex.Shared.Geolocation> initialValue, MState<FormInput.State<AddressExistingInput>, AddressExistingInput> ma) {
      this.initialValue = initialValue;
      this.ma = ma;
    }

    public override (FormValueEntry<FSharpValueOption<GarteNex.Shared.Geolocation>, TError, FSharpValueOption<GarteNex.Shared.Geolocation>>, FormInput.State<AddressExistingInput>) Invoke(
      FormInput.State<AddressExistingInput> s) {
      // Reads the current address input through the wrapped step before deciding what the
      // geolocation step should do.
      var (input, next) = ma.State.Invoke(s);
      var geolocationInput = input.geolocation;
      var selected = geolocationInput.Input.Item;
      MState<FormInput.State<AddressExistingInput>, FSharpValueOption<GarteNex.Shared.Geolocation>> location;
      // In the tag-0 case no selection is read, and the step simply yields the starting
      // geolocation without touching the state.
      if(selected.Tag == 0) {
        location = new MState<FormInput.State<AddressExistingInput>, FSharpValueOption<GarteNex.Shared.Geolocation>>(new ReturnInitialGeolocation(initialValue));
      } else {
        var value = selected.Item;
        MState<FormInput.State<AddressExistingInput>, Unit> reset;
        // Default equality compares the whole value option. For example, picking the same
        // coordinates as initialValue, or none when it was none, counts as a match.
        if(EqualityComparer<FSharpValueOption<GarteNex.Shared.Geolocation>>.Default.Equals(value, initialValue)) {
          // On a match, the geolocation field is replaced with an empty form input and the other
          // three fields are kept. The stored input then no longer holds a value that equals the
          // start.
          var cleared = new AddressExistingInput(input.addressType, input.addressRepresentationGeorgian,
            FormInput.empty<MVOption<FSharpValueOption<GarteNex.Shared.Geolocation>>>(), input.addressAdditionalCode);
          reset = new MState<FormInput.State<AddressExistingInput>, Unit>(new SetInput(cleared));
        } else {
          // A different value leaves the state exactly as it is.
          reset = new MState<FormInput.State<AddressExistingInput>, Unit>(KeepState.Instance);
        }

        // The chosen value is returned after the reset or keep step has run on the state.
        location = new MState<FormInput.State<AddressExistingInput>, FSharpValueOption<GarteNex.Shared.Geolocation>>(new ReturnGeolocationAfter(value, reset));
      }

      var entry = new MState<FormInput.State<AddressExistingInput>, FormValueEntry<FSharpValueOption<GarteNex.Shared.Geolocation>, TError, FSharpValueOption<GarteNex.Shared.Geolocation>>>(
        new GeolocationValueEntry<TError>(geolocationInput, location));
      // Runs on the state left by the first read, not on the original s.
      return entry.State.Invoke(next);
    }
  }

  [Serializable]
  internal sealed class GeorgianAddressStep : FSharpFunc<FormInput.State<AddressExistingInput>, (GeorgianAddressFormView,
  FormInput.State<AddressExistingInput>)>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public MState<FormInput.State<GeorgianAddressInput>, GeorgianAddressFormView> state;

    [DebuggerNonUserCode]
    internal GeorgianAddressStep(MState<FormInput.State<GeorgianAddressInput>, GeorgianAddressFormView> state) { this.state = state; }

    public override (GeorgianAddressFormView, FormInput.State<AddressExistingInput>) Invoke(
      FormInput.State<AddressExistingInput> s0) {
      // Builds a sub-form state from only the Georgian part of the address input so the inner step
      // can run on it alone.
      var georgianState = new FormInput.State<GeorgianAddressInput>(s0.Input.addressRepresentationGeorgian);
      var (view, nextGeorgian) = state.State.Invoke(georgianState);
      var input = s0.Input;
      // Writes the inner step's Georgian input back into the address, keeping the type,
      // geolocation and additional code as they were.
      return (view,
        new FormInput.State<AddressExistingInput>(new AddressExistingInput(input.addressType, nextGeorgian.Input,
          input.geolocation, input.addressAdditionalCode)));
    }
  }

  [Serializable]
  internal sealed class ClearAdditionalCode : FSharpFunc<FormInput.State<AddressExistingInput>, (Unit, FormInput.State<AddressExistingInput>)>
  {
    [DebuggerNonUserCode]
    internal ClearAdditionalCode() { }

    public override (Unit, FormInput.State<AddressExistingInput>) Invoke(
      FormInput.State<AddressExistingInput> state) {
      // Copies every field except the additional code, which is reset to the monoid's empty value.
      // The Unit result is null.
      var input = state.Input;
      var addressType = input.addressType;
      var addressRepresentationGeorgian = input.addressRepresentationGeorgian;
      var geolocation = input.geolocation;
      return (null,
        new FormInput.State<AddressExistingInput>(new AddressExistingInput(addressType, addressRepresentationGeorgian,
          geolocation, Monoid.Empty<MVOption<int>>())));
    }

    /// <summary>
    /// Shared instance, since the step holds no fields.
    /// </summary>
    internal static readonly ClearAdditionalCode Instance = new ClearAdditionalCode();
  }

  [Serializable]
  internal sealed class AddressOrder : FSharpFunc<FormInput.State<AddressExistingInput>, (int, FormInput.State<AddressExistingInput>)>
  {
    /// <summary>
    /// The stored address whose Order the step returns, whatever the state holds.
    /// </summary>
    public ME.AddressValue<GarteNex.Shared.GeorgianAddress> value;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public MState<FormInput.State<AddressExistingInput>, Unit> ma;

    [DebuggerNonUserCode]
    internal AddressOrder(ME.AddressValue<GarteNex.Shared.GeorgianAddress> value, MState<FormInput.State<AddressExistingInput>, Unit> ma1) {
      this.value = value;
      ma = ma1;
    }

    public override (int, FormInput.State<AddressExistingInput>) Invoke(FormInput.State<AddressExistingInput> s) {
      // The wrapped step runs only for its effect on the state; its Unit result is dropped.
      var (_, next) = ma.State.Invoke(s);
      return (value.Order, next);
    }
  }

  [Serializable]
  internal sealed class AddressViewStep : FSharpFunc<FormInput.State<AddressExistingInput>, (AddressFormView, FormInput.State<AddressExistingInput>)>
  {
    /// <summary>
    /// The four steps run in field order: type choice, Georgian sub-form, geolocation, then order.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public MState<FormInput.State<AddressExistingInput>, FormChoiceEntry<FSharpValueOption<ME.AddressType>, Unit, RequiredError, ME.AddressType>> ma;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public MState<FormInput.State<AddressExistingInput>, GeorgianAddressFormView> mb;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public MState<FormInput.State<AddressExistingInput>, FormValueEntry<FSharpValueOption<GarteNex.Shared.Geolocation>, Never, FSharpValueOption<GarteNex.Shared.Geolocation>>> mc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public MState<FormInput.State<AddressExistingInput>, int> md;

    [DebuggerNonUserCode]
    internal AddressViewStep(MState<FormInput.State<AddressExistingInput>, FormChoiceEntry<FSharpValueOption<ME.AddressType>, Unit, RequiredError, ME.AddressType>>
      ma2, MState<FormInput.State<AddressExistingInput>, GeorgianAddressFormView> mb1, MState<FormInput.State<AddressExistingInput>,
      FormValueEntry<FSharpValueOption<GarteNex.Shared.Geolocation>, Never, FSharpValueOption<GarteNex.Shared.Geolocation>>> mc1, MState<FormInput.State<AddressExistingInput>, int> md1) {
      ma = ma2;
      mb = mb1;
      mc = mc1;
      md = md1;
    }

    public override (AddressFormView, FormInput.State<AddressExistingInput>) Invoke(
      FormInput.State<AddressExistingInput> s00) {
      // Each step gets the state the previous one returned. Reordering them would let a later step
      // read input before an earlier one has rewritten it, such as a cleared geolocation or a
      // written-back Georgian part.
      var (addressType, afterType) = ma.State.Invoke(s00);
      var (georgian, afterGeorgian) = mb.State.Invoke(afterType);
      var (geolocation, afterGeolocation) = mc.State.Invoke(afterGeorgian);
      var (order, afterOrder) = md.State.Invoke(afterGeolocation);
      var tuple = new Tuple<FormChoiceEntry<FSharpValueOption<ME.AddressType>, Unit, RequiredError, ME.AddressType>,
        GeorgianAddressFormView, FormValueEntry<FSharpValueOption<GarteNex.Shared.Geolocation>, Never, FSharpValueOption<GarteNex.Shared.Geolocation>>, int>(
        addressType, georgian, geolocation, order);
      // The four results fill the view in the same order, with the last flag always set to false
      // here. The final state is the one the order step returned.
      var item1 = new AddressFormView(tuple.Item1, tuple.Item2, tuple.Item3, tuple.Item4, false);
      return (item1, afterOrder);
    }
  }

  [Serializable]
  internal sealed class CurrentInput : FSharpFunc<FormInput.State<AddressInput>, (AddressInput, FormInput.State<AddressInput>)>
  {
    [DebuggerNonUserCode]
    internal CurrentInput() { }

    /// <summary>
    /// Reads without changing anything: the input comes back alongside the same state object.
    /// </summary>
    public override (AddressInput, FormInput.State<AddressInput>) Invoke(FormInput.State<AddressInput> state) =>
      (state.Input, state);

    /// <summary>
    /// Shared instance, since the step holds no fields.
    /// </summary>
    internal static readonly CurrentInput Instance = new CurrentInput();
  }

  [Serializable]
  internal sealed partial class OptionalAddressView : FSharpFunc<FormInput.State<AddressExistingInput>, (FSharpValueOption<AddressFormView>,
  FormInput.State<AddressExistingInput>)>
  {
    /// <summary>
    /// The step whose view this wrapper makes optional.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public MState<FormInput.State<AddressExistingInput>, AddressFormView> ma;
  }
}
