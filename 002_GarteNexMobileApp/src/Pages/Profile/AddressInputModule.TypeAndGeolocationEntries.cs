/*
 * Builds the address-type choice entry and supplies the geolocation steps for an address form, all
 * as state-passing functions over the form state that wraps an AddressExistingInput. Each class is
 * an FSharpFunc that takes the current state and returns a value paired with the next state,
 * wrapped in MState so the steps chain in order. AddressTypeEntryState reads the current input,
 * works out the selected key and may reset the address-type input, then hands that key to
 * BuildAddressTypeEntry. BuildAddressTypeEntry places the key within the option list and validates
 * it. Later steps must run on the state each earlier step returns.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Collections.Generic;
using GarteNex.Platform.Domain;
using GarteNex.P.MobileUser;

namespace GarteNex.Mobile.App.Pages.Profile
{
  using FSharpStateT = GarteNex.Platform.Mvu.FormInput.State<AddressExistingInput>;
  using AddressTypeEntry = GarteNex.Platform.Mvu.FormChoiceEntry<FSharpValueOption<AddressType>, Unit, RequiredError, AddressType>;
  using AddressTypeOption = Identified<FSharpValueOption<AddressType>, Unit>;

  public static partial class AddressInputModule
  {
    internal sealed partial class BuildAddressTypeEntry : FSharpFunc<FSharpStateT, ValueTuple<AddressTypeEntry, FSharpStateT>>
    {
      public override ValueTuple<AddressTypeEntry, FSharpStateT> Invoke(FSharpStateT s)
      {
        // Running the key step first matters because it may have replaced the stored input; s2 is
        // the state every later step and the result must carry.
        var tuple = this.ma.State.Invoke(s);
        var s2 = tuple.Item2;
        var on = tuple.Item1;
        // Splits the options around the one whose key matches the selected key; with options [A;
        // B; C] and key B the parts are [A], B and [C].
        var tuple_1 = GarteNex.Platform.Mvu.FormChoiceEntry.ListSplitting.listTrySplit3<FSharpValueOption<AddressType>, AddressTypeOption>(on, KeyMatches.Instance, options);
        // No option matched, so the entry falls back to the first option as current with the rest
        // after it, and the result is an error with no messages.
        if (tuple_1.IsNone)
        {
          var value = ListModule.Empty<AddressTypeOption>();
          var head = options.Head;
          var tail = options.Tail;
          var item = FSharpList<RequiredError>.Empty;
          var formChoiceEntry = new AddressTypeEntry(value, head, tail, new ValidationResult<RequiredError, AddressType>(FSharpResult<AddressType, FSharpList<RequiredError>>.NewError(item)));
          return ValueTuple.Create(formChoiceEntry, s2);
        }
        else
        {
          var _selected = tuple_1.Item;
          var previous = _selected.Item1;
          var key = _selected.Item2;
          var tail = _selected.Item3;
          ValidationResult<RequiredError, AddressType> validationResult;
          // An absent key yields a single Required error; a present key is accepted as Ok.
          if (on.IsNone) validationResult = new ValidationResult<RequiredError, AddressType>(FSharpResult<AddressType, FSharpList<RequiredError>>.NewError(FSharpList<RequiredError>.Cons(RequiredError.Required, FSharpList<RequiredError>.Empty)));
          else
          {
            var a = on.Item;
            validationResult = new ValidationResult<RequiredError, AddressType>(FSharpResult<AddressType, FSharpList<RequiredError>>.NewOk(a));
          }
          var option2 = formInput.Transience;
          ValidationResult<RequiredError, AddressType> validationResult_3;
          // An absent Transience flag counts as true, so only an input explicitly marked
          // non-transient shows its errors.
          if (ValueOption.DefaultValue<bool>(true, option2.Item))
          {
            FSharpResult<AddressType, FSharpList<RequiredError>> result = validationResult.ValidationResult;
            FSharpResult<AddressType, FSharpList<RequiredError>> validationResult_replacement_valueResult;
            // Errors are cleared but the result stays an error, so a missing choice still fails
            // validation without a message; an Ok value passes through unchanged.
            if (result.IsError) validationResult_replacement_valueResult = FSharpResult<AddressType, FSharpList<RequiredError>>.NewError(FSharpList<RequiredError>.Empty);
            else
            {
              var resultValue = result.ResultValue;
              validationResult_replacement_valueResult = FSharpResult<AddressType, FSharpList<RequiredError>>.NewOk(resultValue);
            }
            validationResult_3 = new ValidationResult<RequiredError, AddressType>(validationResult_replacement_valueResult);
          }
          else validationResult_3 = validationResult;
          // The entry keeps the split order: options before the match, the match, then the options
          // after it.
          var formChoiceEntry_1 = new AddressTypeEntry(previous, key, tail, validationResult_3);
          return ValueTuple.Create(formChoiceEntry_1, s2);
        }
      }
    }

    /// <summary>
    /// Entry step for the address type: reads the current input, decides the selected key and then
    /// builds the choice entry from it.
    /// </summary>
    [Serializable]
    internal sealed class AddressTypeEntryState : FSharpFunc<FSharpStateT, ValueTuple<AddressTypeEntry, FSharpStateT>>
    {
      public FSharpList<AddressTypeOption> options;
      public FSharpValueOption<AddressType> initiallySelectedOptionKey;
      public MState<FSharpStateT, AddressExistingInput> ma;
      internal AddressTypeEntryState(FSharpList<AddressTypeOption> options, FSharpValueOption<AddressType> initiallySelectedOptionKey, MState<FSharpStateT, AddressExistingInput> ma)
      {
        this.options = options;
        this.initiallySelectedOptionKey = initiallySelectedOptionKey;
        this.ma = ma;
      }
      public override ValueTuple<AddressTypeEntry, FSharpStateT> Invoke(FSharpStateT s)
      {
        var tuple = ma.State.Invoke(s);
        var s2 = tuple.Item2;
        var input = tuple.Item1;
        var formInput = input.addressType;
        // The address-type input's selection may be absent, which means the user has made no
        // choice yet.
        var selected = formInput.Input.Item;
        MState<FSharpStateT, FSharpValueOption<AddressType>> selectedKey;
        // With no choice made, the key step is built from the initially selected key and no state
        // change is queued.
        if (selected.IsNone) selectedKey = new MState<FSharpStateT, FSharpValueOption<AddressType>>(new ReturnInitialKey(initiallySelectedOptionKey));
        else
        {
          var key = selected.Item;
          MState<FSharpStateT, Unit> setStateMonad;
          // Picking the initial key again queues a replacement input whose address-type field is
          // emptied, while the Georgian representation, geolocation and additional code are copied
          // over.
          if (EqualityComparer<FSharpValueOption<AddressType>>.Default.Equals(key, initiallySelectedOptionKey))
            setStateMonad = new MState<FSharpStateT, Unit>(new SetInput(new AddressExistingInput(GarteNex.Platform.Mvu.FormInput.empty<MVOption<FSharpValueOption<AddressType>>>(), input.addressRepresentationGeorgian, input.geolocation, input.addressAdditionalCode)));
          else setStateMonad = new MState<FSharpStateT, Unit>(KeepState.Instance);
          // The chosen key is paired with the queued state step, either a reset or a no-op.
          selectedKey = new MState<FSharpStateT, FSharpValueOption<AddressType>>(new ReturnSelectedKey(key, setStateMonad));
        }
        var ms = new MState<FSharpStateT, AddressTypeEntry>(new BuildAddressTypeEntry(options, formInput, selectedKey));
        // Runs on s2, the state from reading the input, not the original s.
        return ms.State.Invoke(s2);
      }
    }

    /// <summary>
    /// Reads the form input without changing the state.
    /// </summary>
    [Serializable]
    internal sealed class GetInput : FSharpFunc<FSharpStateT, ValueTuple<AddressExistingInput, FSharpStateT>>
    {
      internal GetInput()
      {
      }
      public override ValueTuple<AddressExistingInput, FSharpStateT> Invoke(FSharpStateT state)
      {
        return ValueTuple.Create(state.Input, state);
      }
      internal static readonly AddressInputModule.GetInput Instance = new AddressInputModule.GetInput();
    }

    /// <summary>
    /// Replaces the whole state with a fresh one built from the stored input, ignoring the incoming
    /// state; null is how F# unit appears in C#.
    /// </summary>
    [Serializable]
    internal sealed class SetInput : FSharpFunc<FSharpStateT, ValueTuple<Unit, FSharpStateT>>
    {
      public AddressExistingInput input;
      internal SetInput(AddressExistingInput input)
      {
        this.input = input;
      }
      public override ValueTuple<Unit, FSharpStateT> Invoke(FSharpStateT s)
      {
        return ValueTuple.Create<Unit, FSharpStateT>(null, new FSharpStateT(input));
      }
    }

    /// <summary>
    /// No-op step: returns unit and passes the state through unchanged, used when no reset is
    /// needed.
    /// </summary>
    [Serializable]
    internal sealed class KeepState : FSharpFunc<FSharpStateT, ValueTuple<Unit, FSharpStateT>>
    {
      internal KeepState()
      {
      }
      public override ValueTuple<Unit, FSharpStateT> Invoke(FSharpStateT s)
      {
        return ValueTuple.Create<Unit, FSharpStateT>(null, s);
      }
      internal static readonly AddressInputModule.KeepState Instance = new AddressInputModule.KeepState();
    }

    /// <summary>
    /// Runs the wrapped step only for its effect on the state, discards its unit result, and
    /// returns the stored geolocation instead.
    /// </summary>
    [Serializable]
    internal sealed class ReturnGeolocationAfter : FSharpFunc<FSharpStateT, ValueTuple<FSharpValueOption<GarteNex.Shared.Geolocation>, FSharpStateT>>
    {
      public FSharpValueOption<GarteNex.Shared.Geolocation> value;
      public MState<FSharpStateT, Unit> ma;
      internal ReturnGeolocationAfter(FSharpValueOption<GarteNex.Shared.Geolocation> value, MState<FSharpStateT, Unit> ma)
      {
        this.value = value;
        this.ma = ma;
      }
      public override ValueTuple<FSharpValueOption<GarteNex.Shared.Geolocation>, FSharpStateT> Invoke(FSharpStateT s)
      {
        var tuple = ma.State.Invoke(s);
        return ValueTuple.Create(value, tuple.Item2);
      }
    }

    /// <summary>
    /// Returns the stored initial geolocation and leaves the state untouched.
    /// </summary>
    [Serializable]
    internal sealed class ReturnInitialGeolocation : FSharpFunc<FSharpStateT, ValueTuple<FSharpValueOption<GarteNex.Shared.Geolocation>, FSharpStateT>>
    {
      public FSharpValueOption<GarteNex.Shared.Geolocation> initialValue;
      internal ReturnInitialGeolocation(FSharpValueOption<GarteNex.Shared.Geolocation> initialValue)
      {
        this.initialValue = initialValue;
      }
      public override ValueTuple<FSharpValueOption<GarteNex.Shared.Geolocation>, FSharpStateT> Invoke(FSharpStateT s)
      {
        return ValueTuple.Create(initialValue, s);
      }
    }

    internal sealed partial class GeolocationValueEntry<TError> : FSharpFunc<FSharpStateT, ValueTuple<GarteNex.Platform.Mvu.FormValueEntry<FSharpValueOption<GarteNex.Shared.Geolocation>, TError, FSharpValueOption<GarteNex.Shared.Geolocation>>, FSharpStateT>>
    {
      /// <summary>
      /// Holds the geolocation form input and the step that yields the geolocation value used to
      /// build the geolocation entry.
      /// </summary>
      public GarteNex.Platform.Mvu.FormInput<MVOption<FSharpValueOption<GarteNex.Shared.Geolocation>>> formInput;
      public MState<FSharpStateT, FSharpValueOption<GarteNex.Shared.Geolocation>> ma;
      internal GeolocationValueEntry(GarteNex.Platform.Mvu.FormInput<MVOption<FSharpValueOption<GarteNex.Shared.Geolocation>>> formInput, MState<FSharpStateT, FSharpValueOption<GarteNex.Shared.Geolocation>> ma)
      {
        this.formInput = formInput;
        this.ma = ma;
      }
    }
  }
}
