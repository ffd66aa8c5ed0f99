// Brings the newest entry, the list's last item, into view.
export function scrollBottom(element) {
    element.lastElementChild?.scrollIntoView({ block: 'end' });
}
