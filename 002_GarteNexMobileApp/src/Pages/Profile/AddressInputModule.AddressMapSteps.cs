/*
 * Builds address form views by chaining state-passing steps over form input. Each step is a
 * function object that takes a FormInput.State and returns a value paired with the next state.
 * BuildExistingAddressForm runs three inner steps in order to assemble one AddressFormView for an
 * existing address, and IdentifyAddressFormByKey tags such a view with a key.
 * ExistingAddressInputStep and UpdateAddressInputAtKey lift steps from a single input up to one
 * entry of a keyed MonoidMap of AddressInput. The constant-returning classes yield a fixed value
 * without touching state, and StoredAddressFormStep, ReverseAddressEntries and
 * ReturnAddressEntries work on stored addresses and lists of keyed entries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.P.MobileUser;
using GarteNex.Shared;
using static GarteNex.Shared.MobileUser;

namespace GarteNex.Mobile.App.Pages.Profile
{
#nullable enable
  public static partial class AddressInputModule
  {
    internal sealed partial class BuildExistingAddressForm : FSharpFunc<FormInput.State<AddressExistingInput>, ValueTuple<AddressFormView, FormInput.State<AddressExistingInput>>>
    {
      /// <summary>
      /// Threads state strictly left to right: ma runs on the incoming state, mb on the state ma
      /// returns, and mc on the state mb returns. Each step therefore sees the edits of the one
      /// before, and reordering the calls would change which state each one reads. Only the state
      /// from mc is handed back to the caller.
      /// </summary>
      public override ValueTuple<AddressFormView, FormInput.State<AddressExistingInput>> Invoke(FormInput.State<AddressExistingInput> s00)
      {
        var tupledArg = ma.State.Invoke((s00));
        var s01 = tupledArg.Item2;
        var aType = tupledArg.Item1;
        var tupledArg_1 = mb.State.Invoke((s01));
        var s11 = tupledArg_1.Item2;
        var georgianAddress = tupledArg_1.Item1;
        var tupledArg_2 = mc.State.Invoke((s11));
        var s2 = tupledArg_2.Item2;
        var geolocation = tupledArg_2.Item1;
        // The view gets the three results, the order value (or 0 when order holds ValueNone) and
        // true. For example, an order of ValueSome 2 puts 2 in the view, while ValueNone puts 0.
        return new ValueTuple<AddressFormView, FormInput.State<AddressExistingInput>>(new AddressFormView(aType, georgianAddress, geolocation, ValueOption.DefaultValue<int>(0, order.Item), true), s2);
      }
    }
    [System.Serializable]
    internal sealed partial class SkipAlreadySetUpKey<T0> : FSharpFunc<FormInput.State<MonoidMap<T0, AddressInput>>, ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<T0, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<T0, AddressInput>>>>
    {
      /// <summary>
      /// Result handed back on every call, fixed at construction.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpValueOption<GarteNex.Platform.Domain.Identified<T0, FSharpValueOption<AddressFormView>>> value;
      [DebuggerNonUserCode]
      internal SkipAlreadySetUpKey(FSharpValueOption<GarteNex.Platform.Domain.Identified<T0, FSharpValueOption<AddressFormView>>> value)
      {
        this.value = value;
      }
      /// <summary>
      /// Returns the stored value and the incoming state unchanged, so this step neither reads nor
      /// edits the map.
      /// </summary>
      public override ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<T0, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<T0, AddressInput>>> Invoke(FormInput.State<MonoidMap<T0, AddressInput>> s)
      {
        return new ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<T0, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<T0, AddressInput>>>(value, s);
      }
    }
    [System.Serializable]
    internal sealed partial class IdentifyAddressFormByKey<TKey> : FSharpFunc<FormInput.State<AddressExistingInput>, ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>, FormInput.State<AddressExistingInput>>>
    {
      /// <summary>
      /// Key that tags the view this step produces.
      /// </summary>
      public TKey key;
      /// <summary>
      /// Inner step that builds the view from the existing-address input state.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MState<FormInput.State<AddressExistingInput>, AddressFormView> ma;
      [DebuggerNonUserCode]
      internal IdentifyAddressFormByKey(TKey key, MState<FormInput.State<AddressExistingInput>, AddressFormView> ma)
      {
        this.key = key;
        this.ma = ma;
      }
      /// <summary>
      /// Runs ma once, then wraps its view as ValueSome of an Identified that pairs key with
      /// ValueSome of the view. The result here is therefore never ValueNone, and the state
      /// returned by ma passes through as is.
      /// </summary>
      public override ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>, FormInput.State<AddressExistingInput>> Invoke(FormInput.State<AddressExistingInput> s)
      {
        var tupledArg = ma.State.Invoke((s));
        var s_1 = tupledArg.Item2;
        var form = tupledArg.Item1;
        var some = form;
        return new ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>, FormInput.State<AddressExistingInput>>(FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>.NewValueSome(new GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>(key, FSharpValueOption<AddressFormView>.NewValueSome(some))), s_1);
      }
    }
    [System.Serializable]
    internal sealed partial class ExistingAddressInputStep<TKey> : FSharpFunc<FormInput.State<AddressInput>, ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>, FormInput.State<AddressInput>>>
    {
      /// <summary>
      /// Existing-address input that the inner step starts from.
      /// </summary>
      public AddressExistingInput input;
      /// <summary>
      /// Inner step run on that input, yielding the optional keyed view.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MState<FormInput.State<AddressExistingInput>, FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>> state;
      [DebuggerNonUserCode]
      internal ExistingAddressInputStep(AddressExistingInput input, MState<FormInput.State<AddressExistingInput>, FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>> state)
      {
        this.input = input;
        this.state = state;
      }
      /// <summary>
      /// Does not read s0. It seeds a fresh existing-address state from input, runs the inner step
      /// on it, and rewraps the resulting input with AddressInput.NewExisting, so the caller gets
      /// an AddressInput state back. The optional keyed view from the inner step is returned as it
      /// came.
      /// </summary>
      public override ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>, FormInput.State<AddressInput>> Invoke(FormInput.State<AddressInput> s0)
      {
        FormInput.State<AddressExistingInput> spec0;
        spec0 = new FormInput.State<AddressExistingInput>(input);
        var tupledArg = state.State.Invoke((spec0));
        var s_1 = tupledArg.Item2;
        var maybeIdentified_1 = tupledArg.Item1;
        var inputState = s_1;
        return new ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>, FormInput.State<AddressInput>>(maybeIdentified_1, new FormInput.State<AddressInput>(AddressInput.NewExisting(inputState.Input)));
      }
    }
    [System.Serializable]
    internal sealed partial class UpdateAddressInputAtKey<TKey> : FSharpFunc<FormInput.State<MonoidMap<TKey, AddressInput>>, ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<TKey, AddressInput>>>>
    {
      /// <summary>
      /// Key of the map entry this step reads and rewrites.
      /// </summary>
      public TKey key;
      /// <summary>
      /// Step run on that single entry's AddressInput state.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MState<FormInput.State<AddressInput>, FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>> state;
      [DebuggerNonUserCode]
      internal UpdateAddressInputAtKey(TKey key, MState<FormInput.State<AddressInput>, FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>> state)
      {
        this.key = key;
        this.state = state;
      }
      /// <summary>
      /// Focuses the inner step on one map entry and writes the result back. Because empty results
      /// are removed rather than stored, the map never keeps an entry equal to the empty
      /// AddressInput.
      /// </summary>
      public override ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<TKey, AddressInput>>> Invoke(FormInput.State<MonoidMap<TKey, AddressInput>> s0)
      {
        FormInput.State<AddressInput> spec0;
        var tupledArg = s0;
        var patternInput = tupledArg.Input;
        var m = patternInput.Item;
        FSharpValueOption<AddressInput> matchValue;
        var m_1 = m;
        AddressInput value;
        // A missing key falls back to Monoid.Empty, so the inner step always gets a value to work
        // from.
        if (m_1.TryGetValue((key), out value))
          matchValue = FSharpValueOption<AddressInput>.NewValueSome(value);
        else
          matchValue = FSharpValueOption<AddressInput>.ValueNone;
        var value_1 = ValueOption.DefaultValue<AddressInput>(GarteNex.Platform.Domain.Monoid.Empty<AddressInput>(), matchValue);
        spec0 = new FormInput.State<AddressInput>(value_1);
        // Only the entry's state goes to the inner step. The map is rebuilt from the original s0
        // afterwards, so entries under other keys stay as they were.
        var tupledArg_1 = state.State.Invoke((spec0));
        var s_1 = tupledArg_1.Item2;
        var maybeIdentified = tupledArg_1.Item1;
        var tupledArg_2 = s0;
        var patternInput_1 = tupledArg_2.Input;
        var key_1 = key;
        var inputState = s_1;
        var m1 = patternInput_1.Item;
        var m1_1 = m1;
        var value_2 = inputState.Input;
        var x = value_2;
        var o_2 = GarteNex.Platform.Domain.Monoid.Empty<AddressInput>();
        FSharpMap<TKey, AddressInput> retval;
        // A non-empty result is added, replacing any old value under the key, while an empty
        // result removes the key. For example, if key K was absent and the step leaves the input
        // empty, Remove finds nothing and the map is returned as before. If the step fills in a
        // value instead, K is added with it.
        if (!EqualityComparer<AddressInput>.Default.Equals(x, o_2))
          retval = MapModule.Add<TKey, AddressInput>((key_1), inputState.Input, m1_1);
        else
          retval = MapModule.Remove<TKey, AddressInput>((key_1), m1_1);
        var m1_2 = retval;
        // The keyed view from the inner step goes out unchanged beside the rebuilt map.
        return new ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<TKey, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<TKey, AddressInput>>>(maybeIdentified, new FormInput.State<MonoidMap<TKey, AddressInput>>(MonoidMap<TKey, AddressInput>.NewMonoidMap(m1_2)));
      }
    }
    [System.Serializable]
    internal sealed partial class SkipNonExistingAddressInput<T0> : FSharpFunc<FormInput.State<MonoidMap<T0, AddressInput>>, ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<T0, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<T0, AddressInput>>>>
    {
      /// <summary>
      /// Fixed result returned on every call.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpValueOption<GarteNex.Platform.Domain.Identified<T0, FSharpValueOption<AddressFormView>>> value;
      [DebuggerNonUserCode]
      internal SkipNonExistingAddressInput(FSharpValueOption<GarteNex.Platform.Domain.Identified<T0, FSharpValueOption<AddressFormView>>> value)
      {
        this.value = value;
      }
      /// <summary>
      /// Yields value and passes the map state through untouched.
      /// </summary>
      public override ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<T0, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<T0, AddressInput>>> Invoke(FormInput.State<MonoidMap<T0, AddressInput>> s)
      {
        return new ValueTuple<FSharpValueOption<GarteNex.Platform.Domain.Identified<T0, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<T0, AddressInput>>>(value, s);
      }
    }
    [System.Serializable]
    internal sealed partial class StoredAddressFormStep : FSharpFunc<KeyValuePair<AddressKey, AddressValue<GeorgianAddress>>, MState<FormInput.State<MonoidMap<AddressKey, AddressInput>>, GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>>
    {
      [DebuggerNonUserCode]
      internal StoredAddressFormStep() { }
      /// <summary>
      /// Turns each stored key and Georgian address into its own state step, via
      /// jondijondi.
      /// </summary>
      public override MState<FormInput.State<MonoidMap<AddressKey, AddressInput>>, GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> Invoke(KeyValuePair<AddressKey, AddressValue<GeorgianAddress>> pair)
      {
        // Key and value are passed on unchanged, one pair per call.
        return jondijondi<AddressKey>(pair.Key, pair.Value);
      }
      /// <summary>
      /// Shared single instance; the class holds no fields, so one object can serve every caller.
      /// </summary>
      internal static readonly StoredAddressFormStep dtp = new StoredAddressFormStep();
    }
    [System.Serializable]
    internal sealed partial class ReverseAddressEntries : FSharpFunc<FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>, FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>>
    {
      [DebuggerNonUserCode]
      internal ReverseAddressEntries() { }
      /// <summary>
      /// Returns the entries in reverse order, so [a; b; c] becomes [c; b; a]; an empty list stays
      /// empty.
      /// </summary>
      public override FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> Invoke(FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> list)
      {
        return ListModule.Reverse<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>(list);
      }
      /// <summary>
      /// Shared single instance, since the class keeps no state.
      /// </summary>
      internal static readonly ReverseAddressEntries dtq = new ReverseAddressEntries();
    }
    [System.Serializable]
    internal sealed partial class ReturnAddressEntries : FSharpFunc<FormInput.State<MonoidMap<AddressKey, AddressInput>>, ValueTuple<FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<AddressKey, AddressInput>>>>
    {
      /// <summary>
      /// List handed back on each call.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> value;
      [DebuggerNonUserCode]
      internal ReturnAddressEntries(FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> value)
      {
        this.value = value;
      }
      /// <summary>
      /// Returns the stored list and leaves the map state unchanged.
      /// </summary>
      public override ValueTuple<FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<AddressKey, AddressInput>>> Invoke(FormInput.State<MonoidMap<AddressKey, AddressInput>> s)
      {
        return new ValueTuple<FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<AddressKey, AddressInput>>>(value, s);
      }
    }
    [System.Serializable]
    internal sealed partial class PrependNextAddressEntry : FSharpFunc<FormInput.State<MonoidMap<AddressKey, AddressInput>>, ValueTuple<FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>, FormInput.State<MonoidMap<AddressKey, AddressInput>>>>
    {
      /// <summary>
      /// Step whose result is a list of keyed address entries.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MState<FormInput.State<MonoidMap<AddressKey, AddressInput>>, FSharpList<GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>> tmb;
      /// <summary>
      /// Step whose result is a single keyed address entry.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MState<FormInput.State<MonoidMap<AddressKey, AddressInput>>, GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> mb;
    }
  }
}
