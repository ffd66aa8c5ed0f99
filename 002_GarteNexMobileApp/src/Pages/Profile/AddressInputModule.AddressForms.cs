/*
 * Builds MVU state steps that produce address form views, either seeded from a stored Georgian
 * address or left blank, and turns a filled form view back into an address. Steps for the type,
 * content and location fields are built separately and then combined into one step over the
 * existing-address input state. The content step runs over its own input state and is lifted in.
 * The keyed variants lift these steps into a map of inputs so that each form is reached and tagged
 * by its key, while forCommandRequestOption goes the other way.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.P.MobileUser;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Pages.Profile;

public static partial class AddressInputModule
{
    /// <summary>
    /// Seeds every field step from the stored address value. Of order, only whether its item is
    /// none is checked here, so its contents never affect the result.
    /// </summary>
    public static MState<FormInput.State<AddressExistingInput>, AddressFormView> mgelimgeli<TOrder>(MVOption<TOrder> order, AddressValue<GeorgianAddress> value)
    {
        MState<FormInput.State<AddressExistingInput>, FormChoiceEntry<FSharpValueOption<AddressType>, Unit, RequiredError, AddressType>> type =
            updateType(FSharpValueOption<AddressType>.NewValueSome(value.Address.Type));
        MState<FormInput.State<GeorgianAddressInput>, GeorgianAddressFormView> contentForm =
            updateContent(FSharpValueOption<GeorgianAddress>.NewValueSome(value.Address.Content));
        // The content form runs on GeorgianAddressInput state, so GeorgianAddressStep lifts it
        // onto the existing-address state it must share with the type and location steps.
        var content = new MState<FormInput.State<AddressExistingInput>, GeorgianAddressFormView>(new GeorgianAddressStep(contentForm));
        MState<FormInput.State<AddressExistingInput>, FormValueEntry<FSharpValueOption<Geolocation>, Never, FSharpValueOption<Geolocation>>> location =
            updateLocation<Never>(value.Address.Location);
        // With no order item the state is kept as is; otherwise the additional code is cleared.
        // This update, together with the stored value, gives AddressOrder the int position used in
        // the view.
        MState<FormInput.State<AddressExistingInput>, Unit> orderUpdate = order.Item.IsNone
            ? new MState<FormInput.State<AddressExistingInput>, Unit>(KeepState.Instance)
            : new MState<FormInput.State<AddressExistingInput>, Unit>(ClearAdditionalCode.Instance);
        var position = new MState<FormInput.State<AddressExistingInput>, int>(new AddressOrder(value, orderUpdate));
        // Joins the four field steps into one step that yields the whole address form view.
        return new MState<FormInput.State<AddressExistingInput>, AddressFormView>(new AddressViewStep(type, content, location, position));
    }

    /// <summary>
    /// Reads the current AddressInput from state and passes it, with the stored value, to
    /// StoredAddressView, whose result is optional.
    /// </summary>
    public static MState<FormInput.State<AddressInput>, FSharpValueOption<AddressFormView>> didididi(AddressValue<GeorgianAddress> value)
    {
        MState.Builder builder = MStateBuilder.mstate;
        var current = new MState<FormInput.State<AddressInput>, AddressInput>(CurrentInput.Instance);
        return new MState<FormInput.State<AddressInput>, FSharpValueOption<AddressFormView>>(new StoredAddressView(value, current));
    }

    /// <summary>
    /// Tags the result of didididi with key, then AtAddressKey runs that step on the map entry
    /// stored under the same key.
    /// </summary>
    public static MState<FormInput.State<MonoidMap<TKey, AddressInput>>, Identified<TKey, FSharpValueOption<AddressFormView>>> jondijondi<TKey>(TKey key, AddressValue<GeorgianAddress> value)
    {
        MState<FormInput.State<AddressInput>, FSharpValueOption<AddressFormView>> x = didididi(value);
        MState<FormInput.State<AddressInput>, Identified<TKey, FSharpValueOption<AddressFormView>>> y =
            new MState<FormInput.State<AddressInput>, Identified<TKey, FSharpValueOption<AddressFormView>>>(new IdentifyAddressView<TKey>(key, x));
        return new MState<FormInput.State<MonoidMap<TKey, AddressInput>>, Identified<TKey, FSharpValueOption<AddressFormView>>>(new AtAddressKey<TKey, Identified<TKey, FSharpValueOption<AddressFormView>>>(key, y));
    }

    /// <summary>
    /// Blank counterpart of mgelimgeli: every field starts at ValueNone, and order is handed to
    /// BuildExistingAddressForm instead of being resolved here.
    /// </summary>
    public static MState<FormInput.State<AddressExistingInput>, AddressFormView> mdzvelimdzveli(MVOption<int> order)
    {
        MState<FormInput.State<AddressExistingInput>, FormChoiceEntry<FSharpValueOption<AddressType>, Unit, RequiredError, AddressType>> type =
            updateType(FSharpValueOption<AddressType>.ValueNone);
        MState<FormInput.State<GeorgianAddressInput>, GeorgianAddressFormView> contentForm =
            updateContent(FSharpValueOption<GeorgianAddress>.ValueNone);
        var content = new MState<FormInput.State<AddressExistingInput>, GeorgianAddressFormView>(new GeorgianAddressStep(contentForm));
        MState<FormInput.State<AddressExistingInput>, FormValueEntry<FSharpValueOption<Geolocation>, Never, FSharpValueOption<Geolocation>>> location =
            updateLocation<Never>(FSharpValueOption<Geolocation>.ValueNone);
        return new MState<FormInput.State<AddressExistingInput>, AddressFormView>(new BuildExistingAddressForm(order, type, content, location));
    }

    public static MState<FormInput.State<MonoidMap<TKey, AddressInput>>, FSharpValueOption<Identified<TKey, FSharpValueOption<AddressFormView>>>> zig<TKey>(FSharpSet<TKey> existingKeys, TKey key, AddressInput value)
    {
        // A key already in existingKeys yields ValueNone, so a form is produced at most once per
        // key across calls that share the set.
        if (SetModule.Contains(key, existingKeys))
        {
            return new MState<FormInput.State<MonoidMap<TKey, AddressInput>>, FSharpValueOption<Identified<TKey, FSharpValueOption<AddressFormView>>>>(
                new SkipAlreadySetUpKey<TKey>(FSharpValueOption<Identified<TKey, FSharpValueOption<AddressFormView>>>.ValueNone));
        }

        // Only Existing inputs get a form, with their cwq passed as the order. The step is lifted
        // from existing-input state to AddressInput state and then to the map entry at key.
        if (value is AddressInput.Existing existing)
        {
            AddressExistingInput input = existing.item;
            MState<FormInput.State<AddressExistingInput>, AddressFormView> x = mdzvelimdzveli(input.cwq);
            var y = new MState<FormInput.State<AddressExistingInput>, FSharpValueOption<Identified<TKey, FSharpValueOption<AddressFormView>>>>(new IdentifyAddressFormByKey<TKey>(key, x));
            var z = new MState<FormInput.State<AddressInput>, FSharpValueOption<Identified<TKey, FSharpValueOption<AddressFormView>>>>(new ExistingAddressInputStep<TKey>(input, y));
            return new MState<FormInput.State<MonoidMap<TKey, AddressInput>>, FSharpValueOption<Identified<TKey, FSharpValueOption<AddressFormView>>>>(new UpdateAddressInputAtKey<TKey>(key, z));
        }

        // Any other AddressInput case yields ValueNone.
        return new MState<FormInput.State<MonoidMap<TKey, AddressInput>>, FSharpValueOption<Identified<TKey, FSharpValueOption<AddressFormView>>>>(
            new SkipNonExistingAddressInput<TKey>(FSharpValueOption<Identified<TKey, FSharpValueOption<AddressFormView>>>.ValueNone));
    }

    /// <summary>
    /// Returns an address only if type, district, line and location all validated; any failed field
    /// gives ValueNone.
    /// </summary>
    public static FSharpValueOption<Address<GeorgianAddress>> forCommandRequestOption(AddressFormView entry)
    {
        // Drops the error list and keeps just whether the result is Ok.
        static FSharpValueOption<T> ok<T, TError>(FSharpResult<T, FSharpList<TError>> result) =>
            result.IsOk ? FSharpValueOption<T>.NewValueSome(result.ResultValue) : FSharpValueOption<T>.ValueNone;

        FSharpValueOption<AddressType> type = ok(entry.cvw.ValidationResult.ValidationResult);
        FSharpValueOption<GeorgianAddressModule.District> district = ok(entry.cvx.cwc.ValidationResult.ValidationResult);
        FSharpValueOption<GeorgianAddressModule.Line> line = ok(entry.cvx.cwd.ValidationResult.ValidationResult);
        // Content needs both district and line, so a failure in either one leaves content empty.
        FSharpValueOption<GeorgianAddress> content = district.IsSome && line.IsSome
            ? FSharpValueOption<GeorgianAddress>.NewValueSome(new GeorgianAddress(district.Item, line.Item))
            : FSharpValueOption<GeorgianAddress>.ValueNone;
        // The outer option records whether validation passed, and the inner one whether a
        // geolocation was given. For example, Ok(ValueNone) still yields an address that has no
        // location.
        FSharpValueOption<FSharpValueOption<Geolocation>> location = ok(entry.cvy.ValidationResult.ValidationResult);

        if (type.IsSome && content.IsSome && location.IsSome)
        {
            return FSharpValueOption<Address<GeorgianAddress>>.NewValueSome(
                new Address<GeorgianAddress>(type.Item, content.Item, location.Item));
        }

        return FSharpValueOption<Address<GeorgianAddress>>.ValueNone;
    }
}
