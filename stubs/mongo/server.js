// Stand-in for a MongoDB server, which no registry serves here. It speaks the wire protocol that
// MongoDB.Driver 2.30 uses (OP_QUERY for the first handshake, OP_MSG after it) on 127.0.0.1:27017,
// as a standalone server, authenticates the one user that MONGO_STUB_USER and MONGO_STUB_PASSWORD
// name on database "cinebot" with SCRAM-SHA-1, and keeps documents in memory per database and
// collection. BSON is read and written by the npm package bson, queries and aggregation are run by
// mingo. Run it with: node stubs/mongo/server.js
'use strict';
const net = require('net');
const crypto = require('crypto');
const { serialize, deserialize, ObjectId, Binary, Long } = require('bson');
const mingo = require('mingo');

const OP_REPLY = 1, OP_QUERY = 2004, OP_MSG = 2013;
const AUTH_DB = 'cinebot', USER = process.env.MONGO_STUB_USER, PASSWORD = process.env.MONGO_STUB_PASSWORD;
const SALT = crypto.randomBytes(16), ITERATIONS = 10000;
const OPEN_COMMANDS = new Set(['hello', 'isMaster', 'ismaster', 'buildInfo', 'ping',
    'saslStart', 'saslContinue', 'endSessions']);

const databases = new Map();
const cursors = new Map();
let lastRequestId = 0, lastConnectionId = 0, lastCursorId = 0;

function collection(db, name) {
    if (!databases.has(db)) databases.set(db, new Map());
    const collections = databases.get(db);
    if (!collections.has(name)) collections.set(name, []);
    return collections.get(name);
}

function fail(code, codeName, errmsg) {
    return { ok: 0, errmsg, code, codeName };
}

function sameValue(a, b) {
    return serialize({ v: a }).equals(serialize({ v: b }));
}

function openCursor(db, name, docs, batchSize, singleBatch) {
    const size = batchSize ?? 101;
    let id = 0;
    if (docs.length > size && !singleBatch) {
        id = ++lastCursorId;
        cursors.set(id, { ns: `${db}.${name}`, docs: docs.slice(size) });
    }
    return { cursor: { firstBatch: docs.slice(0, size), id: Long.fromNumber(id), ns: `${db}.${name}` }, ok: 1 };
}

// SCRAM-SHA-1 as MongoDB uses it: the password is first digested as md5("user:mongo:password").
const hmac = (key, text) => crypto.createHmac('sha1', key).update(text).digest();
const sha1 = data => crypto.createHash('sha1').update(data).digest();
const scramFields = text => Object.fromEntries(text.split(',').map(f => [f[0], f.slice(2)]));
const payloadText = payload => Buffer.from(payload.buffer).toString('utf8');

function hello(conn, db, cmd, name) {
    const reply = {
        [name === 'hello' ? 'isWritablePrimary' : 'ismaster']: true, helloOk: true,
        maxBsonObjectSize: 16777216, maxMessageSizeBytes: 48000000, maxWriteBatchSize: 100000,
        localTime: new Date(), logicalSessionTimeoutMinutes: 30, connectionId: conn.id,
        minWireVersion: 0, maxWireVersion: 17, readOnly: false, ok: 1
    };
    if (cmd.saslSupportedMechs !== undefined)
        reply.saslSupportedMechs = cmd.saslSupportedMechs === `${AUTH_DB}.${USER}` ? ['SCRAM-SHA-1'] : [];
    return reply;
}

const commands = {
    hello, isMaster: hello, ismaster: hello,
    buildInfo: () => ({ version: '6.0.0', versionArray: [6, 0, 0, 0], maxBsonObjectSize: 16777216, ok: 1 }),
    ping: () => ({ ok: 1 }),
    endSessions: () => ({ ok: 1 }),

    saslStart(conn, db, cmd) {
        if (cmd.mechanism !== 'SCRAM-SHA-1')
            return fail(334, 'MechanismUnavailable', `Received authentication for mechanism ${cmd.mechanism} which is not enabled`);
        const clientFirst = payloadText(cmd.payload);
        const bare = clientFirst.slice(clientFirst.indexOf(',', clientFirst.indexOf(',') + 1) + 1);
        const fields = scramFields(bare);
        const nonce = fields.r + crypto.randomBytes(18).toString('base64');
        const serverFirst = `r=${nonce},s=${SALT.toString('base64')},i=${ITERATIONS}`;
        const user = fields.n.replace(/=2C/g, ',').replace(/=3D/g, '=');
        conn.scram = { db, user, bare, serverFirst, nonce };
        return { conversationId: 1, done: false, payload: new Binary(Buffer.from(serverFirst)), ok: 1 };
    },

    saslContinue(conn, db, cmd) {
        const scram = conn.scram;
        conn.scram = null;
        const failed = fail(18, 'AuthenticationFailed', 'Authentication failed.');
        if (!scram) return failed;
        const clientFinal = payloadText(cmd.payload);
        const fields = scramFields(clientFinal);
        const authMessage = `${scram.bare},${scram.serverFirst},${clientFinal.slice(0, clientFinal.lastIndexOf(',p='))}`;
        const digest = crypto.createHash('md5').update(`${USER}:mongo:${PASSWORD}`).digest('hex');
        const salted = crypto.pbkdf2Sync(digest, SALT, ITERATIONS, 20, 'sha1');
        const storedKey = sha1(hmac(salted, 'Client Key'));
        const signature = hmac(storedKey, authMessage);
        const proof = Buffer.from(fields.p || '', 'base64');
        if (scram.db !== AUTH_DB || scram.user !== USER || fields.r !== scram.nonce || proof.length !== signature.length)
            return failed;
        const clientKey = proof.map((byte, i) => byte ^ signature[i]);
        if (!sha1(clientKey).equals(storedKey)) return failed;
        conn.authenticated = true;
        const serverSignature = hmac(hmac(salted, 'Server Key'), authMessage).toString('base64');
        return { conversationId: 1, done: true, payload: new Binary(Buffer.from(`v=${serverSignature}`)), ok: 1 };
    },

    insert(conn, db, cmd) {
        const docs = collection(db, cmd.insert);
        const writeErrors = [];
        let n = 0;
        for (const [index, doc] of cmd.documents.entries()) {
            const stored = doc._id === undefined ? { _id: new ObjectId(), ...doc } : doc;
            if (docs.some(d => sameValue(d._id, stored._id))) {
                writeErrors.push({ index, code: 11000, errmsg: `E11000 duplicate key error collection: ${db}.${cmd.insert} index: _id_` });
                if (cmd.ordered !== false) break;
            } else {
                docs.push(stored);
                n++;
            }
        }
        return writeErrors.length ? { n, writeErrors, ok: 1 } : { n, ok: 1 };
    },

    update(conn, db, cmd) {
        const docs = collection(db, cmd.update);
        const upserted = [];
        let n = 0, nModified = 0;
        for (const [index, update] of cmd.updates.entries()) {
            if (Array.isArray(update.u) || Object.keys(update.u).some(key => key.startsWith('$')))
                return fail(9, 'FailedToParse', 'only whole-document replacements are supported');
            const query = new mingo.Query(update.q);
            const target = docs.findIndex(d => query.test(d));
            if (target >= 0) {
                const replacement = { _id: docs[target]._id, ...update.u };
                replacement._id = docs[target]._id;
                docs[target] = replacement;
                n++;
                nModified++;
            } else if (update.upsert) {
                const inserted = { _id: update.u._id ?? new ObjectId(), ...update.u };
                docs.push(inserted);
                upserted.push({ index, _id: inserted._id });
                n++;
            }
        }
        return upserted.length ? { n, nModified, upserted, ok: 1 } : { n, nModified, ok: 1 };
    },

    delete(conn, db, cmd) {
        const docs = collection(db, cmd.delete);
        let n = 0;
        for (const deletion of cmd.deletes) {
            const query = new mingo.Query(deletion.q);
            for (let i = 0; i < docs.length;) {
                if (!query.test(docs[i])) { i++; continue; }
                docs.splice(i, 1);
                n++;
                if (deletion.limit === 1) break;
            }
        }
        return { n, ok: 1 };
    },

    find(conn, db, cmd) {
        let cursor = mingo.find(collection(db, cmd.find), cmd.filter || {}, cmd.projection);
        if (cmd.sort) cursor = cursor.sort(cmd.sort);
        if (cmd.skip) cursor = cursor.skip(cmd.skip);
        if (cmd.limit) cursor = cursor.limit(Math.abs(cmd.limit));
        return openCursor(db, cmd.find, cursor.all(), cmd.batchSize, cmd.singleBatch || cmd.limit < 0);
    },

    aggregate(conn, db, cmd) {
        const input = typeof cmd.aggregate === 'string' ? collection(db, cmd.aggregate) : [];
        const docs = mingo.aggregate(input, cmd.pipeline, { processingMode: mingo.ProcessingMode.CLONE_INPUT });
        return openCursor(db, cmd.aggregate, docs, cmd.cursor && cmd.cursor.batchSize);
    },

    count(conn, db, cmd) {
        let n = mingo.find(collection(db, cmd.count), cmd.query || {}).count();
        n = Math.max(0, n - (cmd.skip || 0));
        return { n: cmd.limit ? Math.min(n, Math.abs(cmd.limit)) : n, ok: 1 };
    },

    getMore(conn, db, cmd) {
        const id = Number(cmd.getMore);
        const cursor = cursors.get(id);
        if (!cursor) return fail(43, 'CursorNotFound', `cursor id ${id} not found`);
        const nextBatch = cursor.docs.splice(0, cmd.batchSize || cursor.docs.length);
        if (!cursor.docs.length) cursors.delete(id);
        return { cursor: { nextBatch, id: Long.fromNumber(cursor.docs.length ? id : 0), ns: cursor.ns }, ok: 1 };
    },

    killCursors(conn, db, cmd) {
        const ids = cmd.cursors.map(Number);
        return {
            cursorsKilled: ids.filter(id => cursors.delete(id)).map(id => Long.fromNumber(id)),
            cursorsNotFound: ids.filter(id => !cursors.has(id)).map(id => Long.fromNumber(id)),
            cursorsAlive: [], cursorsUnknown: [], ok: 1
        };
    }
};

function run(conn, db, cmd) {
    const name = Object.keys(cmd)[0];
    if (!Object.prototype.hasOwnProperty.call(commands, name))
        return fail(59, 'CommandNotFound', `no such command: '${name}'`);
    if (!conn.authenticated && !OPEN_COMMANDS.has(name))
        return fail(13, 'Unauthorized', `command ${name} requires authentication`);
    try {
        return commands[name](conn, db, cmd, name);
    } catch (error) {
        return fail(1, 'InternalError', error.message);
    }
}

function message(responseTo, opCode, prefix, doc) {
    const body = serialize(doc);
    const out = Buffer.alloc(16 + prefix.length + body.length);
    out.writeInt32LE(out.length, 0);
    out.writeInt32LE(++lastRequestId, 4);
    out.writeInt32LE(responseTo, 8);
    out.writeInt32LE(opCode, 12);
    prefix.copy(out, 16);
    body.copy(out, 16 + prefix.length);
    return out;
}

function readDocument(buffer, offset) {
    return deserialize(buffer.subarray(offset, offset + buffer.readInt32LE(offset)));
}

// Answers one request, or returns null when the client asked for no answer (moreToCome).
function handle(conn, request) {
    const requestId = request.readInt32LE(4), opCode = request.readInt32LE(12);
    if (opCode === OP_QUERY) {
        const nsEnd = request.indexOf(0, 20);
        const query = readDocument(request, nsEnd + 9);
        const reply = run(conn, request.toString('utf8', 20, nsEnd).split('.')[0], query.$query || query);
        // responseFlags, cursorID, startingFrom, numberReturned
        const prefix = Buffer.alloc(20);
        prefix.writeInt32LE(1, 16);
        return message(requestId, OP_REPLY, prefix, reply);
    }
    if (opCode !== OP_MSG) throw new Error(`opcode ${opCode} is not supported`);
    const flags = request.readUInt32LE(16);
    const end = flags & 1 ? request.length - 4 : request.length;
    let cmd, offset = 20;
    const sequences = {};
    while (offset < end) {
        const kind = request[offset++], size = request.readInt32LE(offset);
        if (kind === 0) {
            cmd = readDocument(request, offset);
        } else {
            const idEnd = request.indexOf(0, offset + 4);
            const docs = sequences[request.toString('utf8', offset + 4, idEnd)] = [];
            for (let p = idEnd + 1; p < offset + size; p += request.readInt32LE(p)) docs.push(readDocument(request, p));
        }
        offset += size;
    }
    const reply = run(conn, cmd.$db, Object.assign(cmd, sequences));
    return flags & 2 ? null : message(requestId, OP_MSG, Buffer.alloc(5), reply);
}

const server = net.createServer(socket => {
    const conn = { id: ++lastConnectionId, authenticated: false, scram: null };
    let pending = Buffer.alloc(0);
    socket.on('data', chunk => {
        pending = Buffer.concat([pending, chunk]);
        while (pending.length >= 4 && pending.length >= pending.readInt32LE(0)) {
            const request = pending.subarray(0, pending.readInt32LE(0));
            pending = pending.subarray(request.length);
            try {
                const reply = handle(conn, request);
                if (reply) socket.write(reply);
            } catch (error) {
                console.error(`mongo stand-in: ${error.message}`);
                socket.destroy();
                return;
            }
        }
    });
    socket.on('error', () => {});
});

server.listen(27017, '127.0.0.1', () => console.log('mongo stand-in listening on 127.0.0.1:27017'));
