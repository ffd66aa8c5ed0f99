// The web view's WebRTC client (GarteNex.Mobile.WebRtc.Client.InCallView): a video call as SIP over
// WebSocket (RFC 7118) to the call server that the connection info names. It sends INVITE with an SDP
// offer, ACK on the answer, answers the server's BYE and sends BYE when the app hangs up.

const token = () => Math.random().toString(36).slice(2, 10);

let current = null;

/**
 * Calls options.number as options.user; client hears Connected when the call is answered and Ended
 * when it ends without the app: the server's BYE or refusal, or a lost connection.
 */
export function call(options, client) {
    const dialog = { ended: false, answered: false };
    current = dialog;
    const domain = options.address;
    const from = `<sip:${options.user}@${domain}>;tag=${token()}`;
    const callId = token() + token();
    let to = `<sip:${options.number}@${domain}>`;
    let target = `sip:${options.number}@${domain}`;
    const contact = `<sip:${options.user}@${token()}.invalid;transport=ws>`;
    const pc = new RTCPeerConnection({ iceServers: options.stun ? [{ urls: options.stun }] : [] });
    const socket = new WebSocket(`${location.protocol === 'https:' ? 'wss' : 'ws'}://${domain}:${options.port}${options.segment}`, 'sip');
    let stream = null;

    const send = (method, cseq, sdp) => socket.send([
        `${method} ${target} SIP/2.0`,
        `Via: SIP/2.0/WSS ${token()}.invalid;branch=z9hG4bK${token()}`,
        'Max-Forwards: 70',
        `From: ${from}`,
        `To: ${to}`,
        `Call-ID: ${callId}`,
        `CSeq: ${cseq} ${method}`,
        `Contact: ${contact}`,
        ...(sdp ? ['Content-Type: application/sdp'] : []),
        `Content-Length: ${sdp ? new TextEncoder().encode(sdp).length : 0}`,
        '',
        sdp ?? ''].join('\r\n'));
    const end = () => {
        dialog.ended = true;
        stream?.getTracks().forEach(track => track.stop());
        pc.close();
        socket.close();
    };
    const ended = () => {
        if (!dialog.ended) {
            end();
            client.invokeMethodAsync('Ended');
        }
    };
    dialog.hangUp = () => {
        if (!dialog.ended) {
            if (dialog.answered) {
                send('BYE', 2);
            }
            end();
        }
    };

    socket.onmessage = async ({ data }) => {
        const [head, ...body] = data.split('\r\n\r\n');
        const [start, ...lines] = head.split('\r\n');
        const headers = name => lines.filter(line => line.toLowerCase().startsWith(name.toLowerCase() + ':'));
        const header = name => headers(name)[0]?.slice(name.length + 1).trim();
        if (start.startsWith('SIP/2.0 ')) {
            const status = Number(start.split(' ')[1]);
            if (dialog.ended || status < 200 || !header('CSeq').endsWith('INVITE')) {
                return;
            }
            if (status >= 300) {
                ended();
                return;
            }
            to = header('To');
            target = header('Contact')?.match(/<([^>]*)>/)?.[1] ?? target;
            dialog.answered = true;
            send('ACK', 1);
            const sdp = body.join('\r\n\r\n');
            if (sdp) {
                await pc.setRemoteDescription({ type: 'answer', sdp });
            }
            client.invokeMethodAsync('Connected');
        } else if (start.startsWith('BYE ')) {
            socket.send(['SIP/2.0 200 OK', ...headers('Via'), ...['From', 'To', 'Call-ID', 'CSeq'].flatMap(headers), 'Content-Length: 0', '', ''].join('\r\n'));
            ended();
        }
    };
    socket.onclose = ended;

    pc.ontrack = ({ streams }) => document.getElementById('remote-video').srcObject = streams[0];
    (async () => {
        // Without the camera and microphone the offer still asks to receive both.
        stream = await navigator.mediaDevices.getUserMedia({ video: true, audio: true }).catch(() => null);
        if (dialog.ended) {
            return end();
        }
        if (stream) {
            stream.getTracks().forEach(track => pc.addTrack(track, stream));
            document.getElementById('local-video').srcObject = stream;
        } else {
            pc.addTransceiver('audio', { direction: 'recvonly' });
            pc.addTransceiver('video', { direction: 'recvonly' });
        }
        await pc.setLocalDescription(await pc.createOffer());
        // SIP carries no later candidates: the offer goes out with all of them.
        await new Promise(resolve => {
            pc.onicegatheringstatechange = () => pc.iceGatheringState === 'complete' && resolve();
            pc.onicegatheringstatechange();
        });
        if (socket.readyState === WebSocket.CONNECTING) {
            await new Promise(resolve => socket.addEventListener('open', resolve, { once: true }));
        }
        if (!dialog.ended) {
            send('INVITE', 1, pc.localDescription.sdp);
        }
    })().catch(ended);
}

/** Ends the call in progress, if any, at the server. */
export function hangUp() {
    current?.hangUp();
    current = null;
}
