// Brings the opened list into view once the component has rendered its options.
export function open(select, dropdown) {
    requestAnimationFrame(() => dropdown.scrollIntoView({ block: 'nearest' }));
}
