/*
 * Builds the starting values for profile input once, in a static constructor. It sets an empty
 * profile input on InputM, then derives three lists of UsesGesl choices from boolean values and
 * from InputModule option lists.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using UsesGesl = GarteNex.P.MobileUser.UsesGesl;
using BirthDate = GarteNex.P.MobileUser.BirthDate;
using GarteNex.T.Domain;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using GarteNex.Mobile.App.Pages.Profile;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Numerics;
using System.Collections.Immutable;
using ProfileInput = GarteNex.Mobile.App.Pages.Profile.Input;

namespace n.w;
static class Input {
  internal static readonly ProfileInput dsa;
  internal static readonly FSharpList<UsesGesl> dsb;
  internal static readonly FSharpList<FSharpValueOption<UsesGesl>> dsc;
  internal static readonly FSharpList<Identified<FSharpValueOption<UsesGesl>, Unit>> dsd;
  internal static int dse;

  static Input() {
    // Each of the six profile fields starts as its type's monoid empty, so the whole input begins
    // blank.
    InputM.cxl = new ProfileInput(
      Monoid.Empty<FormInput<MVOption<string>>>(),
      Monoid.Empty<FormInput<MVOption<string>>>(),
      Monoid.Empty<FormInput<MVOption<FSharpValueOption<BirthDate>>>>(),
      Monoid.Empty<FormInput<MVOption<string>>>(),
      Monoid.Empty<FormInput<MVOption<FSharpValueOption<UsesGesl>>>>(),
      Monoid.Empty<MonoidMap<AddressKey, AddressInput>>());
    InputM.cxm = 1;
    dsa = Monoid.Empty<ProfileInput>();
    // Maps false then true, in that order, so the list always has exactly two entries.
    dsb = ListModule.Map<bool, UsesGesl>(InputModule.bjq.drq, FSharpList<bool>.Cons(false, FSharpList<bool>.Cons(true, FSharpList<bool>.Empty)));
    // ValueNone goes first, ahead of every wrapped option, giving a leading no-selection entry.
    dsc = FSharpList<FSharpValueOption<UsesGesl>>.Cons(FSharpValueOption<UsesGesl>.ValueNone, ListModule.Map<UsesGesl, FSharpValueOption<UsesGesl>>(InputModule.bjr.drr, InputModule.usesGeslOptions));
    // Each choice is wrapped in Identified with a Unit payload, keeping the order of
    // usesGeslChoiceOptions.
    dsd = ListModule.Map<FSharpValueOption<UsesGesl>, Identified<FSharpValueOption<UsesGesl>, Unit>>(InputModule.bjs.drs, InputModule.usesGeslChoiceOptions);
  }
}
