// A press anywhere on the input's container moves the focus into its text field.
export function setFocus(input) {
    input.focus();
}
