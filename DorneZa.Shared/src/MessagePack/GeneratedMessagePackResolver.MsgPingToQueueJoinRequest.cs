/*
 * Formatters that turn the protocol's ping, pong, snapshot and queue messages into MessagePack and
 * back, each bound to one message type through the formatter interface. Ping, Pong,
 * PlayerSnapshot, ProjectileSnapshot, QueueJoinRequest and QueueClosed are written as maps keyed
 * by property name, while MsgPing and MsgPong use arrays in which position decides the field.
 * Every Serialize writes nil for a null message, and every Deserialize turns nil back into null.
 * Otherwise Deserialize raises the reader's depth, fills a freshly constructed object from
 * whatever entries arrive, skips anything it does not recognise, and lowers the depth again.
 * Strings and enums are passed to formatters taken from options.Resolver, so their wire form is
 * set by that resolver.
 */
namespace MessagePack {
    using System;

    using global::DorneZa.Shared.Protocol;

    internal partial class GeneratedMessagePackResolver : global::MessagePack.IFormatterResolver {

        internal partial class DorneZa {

            internal partial class Shared {

                internal partial class Protocol {

                    /// <summary>
                    /// Handles Ping as a map with a single entry holding Ticks. Deserialize reads
                    /// keys in any order and ignores extra entries, so a peer may add fields
                    /// without breaking this reader.
                    /// </summary>
                    internal sealed class PingFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.Ping> {
                        /// <summary>
                        /// The span is written verbatim as the whole map key. It has one more
                        /// element than the 5-byte key matched in Deserialize, so the key bytes
                        /// here and the length case and key constant there must change together.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Ticks() { return new byte[] { 165, 84, 105, 99, 107, 115 }; }

                        /// <summary>
                        /// Writes a one-entry map: the prepared key bytes, then Ticks as a 64-bit
                        /// integer.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.Ping value, global::MessagePack.MessagePackSerializerOptions options) {
                            // A null Ping becomes a single nil, which Deserialize maps back to
                            // null.
                            if (value == null) {
                                writer.WriteNil();
                                return;
                            }

                            // The header count must equal the number of key/value pairs written
                            // below. A mismatch would leave a reader expecting more entries, or
                            // leave entries that it never reads.
                            writer.WriteMapHeader(1);
                            // WriteRaw copies the bytes without adding a string header, so the
                            // span has to contain the key already fully encoded.
                            writer.WriteRaw(GetSpan_Ticks());
                            writer.Write(value.Ticks);
                        }

                        /// <summary>
                        /// Reads a map with any number of entries. Only a 5-byte key that matches
                        /// the Ticks constant sets a field; every other key has its value skipped.
                        /// If Ticks is absent, the Ping is returned with whatever its constructor
                        /// set.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.Ping Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
                            // Checking nil first lets a null message round-trip and keeps the
                            // depth counter untouched for it.
                            if (reader.TryReadNil()) {
                                return null;
                            }

                            // DepthStep raises reader.Depth and checks it against the security
                            // options' limit, which bounds how deeply nested input can recurse.
                            // Each successful path lowers the depth again before it returns.
                            options.Security.DepthStep(ref reader);
                            // The entry count comes from the input, so a map with zero entries
                            // leaves the loop body unrun and returns a default Ping.
                            int length = reader.ReadMapHeader();
                            // Fields not found in the input keep the values this constructor gives
                            // them.
                            global::DorneZa.Shared.Protocol.Ping result = new global::DorneZa.Shared.Protocol.Ping();
                            // Each pass consumes exactly one key and one value, so the reader
                            // stays aligned on entry boundaries even when a value is skipped.
                            for (int i = 0; i < length; i++) {
                                // Only the key's content bytes are returned here, without the
                                // leading byte that GetSpan_Ticks carries, which is why lengths
                                // are compared against the span's element count minus one.
                                global::System.ReadOnlySpan<byte> stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                // Switching on key length first rules out most keys cheaply before
                                // any byte comparison. For example, a 3-byte key has no case, so
                                // it goes straight to default and its value is skipped.
                                switch (stringKey.Length) {
                                    default:
                                        // Both unmatched lengths and same-length keys with the
                                        // wrong content come here. Skip consumes the value that
                                        // belongs to the key already read, so the next pass starts
                                        // on the next key.
                                        FAIL:
                                        reader.Skip();
                                        continue;
                                    case 5:
                                        // GetKey packs the key's bytes into one integer, so a
                                        // 5-byte key is recognised with a single integer compare.
                                        // Any other packed value jumps to FAIL.
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 495722916180:
                                                goto L_Ticks;
                                            default:
                                                goto FAIL;
                                        }
                                }

                                // This label is reached only by goto, since every switch section
                                // above ends in continue or goto. If Ticks appears twice, the
                                // later value overwrites the earlier one.
                                L_Ticks:
                                result.Ticks = reader.ReadInt64();
                                continue;
                            }

                            // Lowering the depth here balances the DepthStep above, so sibling
                            // values read later are measured from the same level.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Uses the same single-entry layout and key bytes as PingFormatter, so a
                    /// Ping's encoded bytes would also decode as a Pong. Only the target type
                    /// differs.
                    /// </summary>
                    internal sealed class PongFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.Pong> {
                        /// <summary>
                        /// Must stay byte-for-byte aligned with the 5-byte key constant matched in
                        /// Deserialize below.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Ticks() { return new byte[] { 165, 84, 105, 99, 107, 115 }; }

                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.Pong value, global::MessagePack.MessagePackSerializerOptions options) {
                            if (value == null) {
                                writer.WriteNil();
                                return;
                            }

                            // One entry, matching the single key/value pair written next.
                            writer.WriteMapHeader(1);
                            writer.WriteRaw(GetSpan_Ticks());
                            writer.Write(value.Ticks);
                        }

                        /// <summary>
                        /// Reads a Pong the same way Ping is read: only the 5-byte Ticks key sets a
                        /// field, other entries are skipped, and a missing Ticks leaves the
                        /// constructor's value.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.Pong Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
                            if (reader.TryReadNil()) {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            int length = reader.ReadMapHeader();
                            global::DorneZa.Shared.Protocol.Pong result = new global::DorneZa.Shared.Protocol.Pong();
                            for (int i = 0; i < length; i++) {
                                // The key's content bytes are read without its header, so their
                                // length is one less than the GetSpan_Ticks array.
                                global::System.ReadOnlySpan<byte> stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length) {
                                    default:
                                        FAIL:
                                        reader.Skip();
                                        continue;
                                    case 5:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 495722916180:
                                                goto L_Ticks;
                                            default:
                                                goto FAIL;
                                        }
                                }

                                // Reached only through goto from the key match. Ticks is read as a
                                // 64-bit integer, the same width Serialize writes.
                                L_Ticks:
                                result.Ticks = reader.ReadInt64();
                                continue;
                            }

                            // Restores the depth raised by DepthStep before the object is handed
                            // back.
                            reader.Depth--;
                            return result;
                        }
                    }

                    internal sealed partial class MsgPingFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.MsgPing> {

                        /// <summary>
                        /// Reads MsgPing as an array in which position picks the field: index 0 is
                        /// ClientTimeMs and index 1 is Text. Unlike the map formatters, reordering
                        /// fields on the sending side would put values in the wrong members here.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.MsgPing Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
                            if (reader.TryReadNil()) {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            // The resolver is fetched once and reused for the string element.
                            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
                            // The element count comes from the input. A one-element array sets
                            // only ClientTimeMs and leaves Text at its constructed value, and an
                            // empty array sets neither.
                            int length = reader.ReadArrayHeader();
                            global::DorneZa.Shared.Protocol.MsgPing result = new global::DorneZa.Shared.Protocol.MsgPing();
                            for (int i = 0; i < length; i++) {
                                // The loop index is the field index, so element order on the wire
                                // is the contract.
                                switch (i) {
                                    case 0:
                                        result.ClientTimeMs = reader.ReadInt64();
                                        break;
                                    case 1:
                                        // The string is decoded by the resolver's string formatter
                                        // rather than by the reader directly, so its handling of
                                        // nil and encoding follows that formatter.
                                        result.Text = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        break;
                                    // Elements beyond index 1 are skipped. For example, a
                                    // four-element array fills both fields and discards elements 2
                                    // and 3, which lets a newer sender append fields.
                                    default:
                                        reader.Skip();
                                        break;
                                }
                            }
                            // Balances the DepthStep taken at the start of this method.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles MsgPong as a two-element array of 64-bit integers, with ServerTimeMs
                    /// first and EchoClientTimeMs second.
                    /// </summary>
                    internal sealed class MsgPongFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.MsgPong> {

                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.MsgPong value, global::MessagePack.MessagePackSerializerOptions options) {
                            if (value == null) {
                                writer.WriteNil();
                                return;
                            }

                            // The header of 2 must match the two values that follow, and their
                            // order must match the index cases in Deserialize.
                            writer.WriteArrayHeader(2);
                            writer.Write(value.ServerTimeMs);
                            writer.Write(value.EchoClientTimeMs);
                        }

                        /// <summary>
                        /// Reads elements by position: 0 to ServerTimeMs and 1 to EchoClientTimeMs,
                        /// with anything further skipped. A shorter array leaves the unread members
                        /// at their constructed values.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.MsgPong Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
                            if (reader.TryReadNil()) {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            // A length taken from the input drives the loop, so a zero-length
                            // array returns a default MsgPong.
                            int length = reader.ReadArrayHeader();
                            global::DorneZa.Shared.Protocol.MsgPong result = new global::DorneZa.Shared.Protocol.MsgPong();
                            for (int i = 0; i < length; i++) {
                                switch (i) {
                                    case 0:
                                        result.ServerTimeMs = reader.ReadInt64();
                                        break;
                                    case 1:
                                        result.EchoClientTimeMs = reader.ReadInt64();
                                        break;
                                    // Skipping extra elements keeps the reader positioned after
                                    // the whole array even when the sender wrote more fields than
                                    // this reader knows.
                                    default:
                                        reader.Skip();
                                        break;
                                }
                            }
                            // Undoes the DepthStep before returning.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles PlayerSnapshot as a 19-entry map. Deserialize narrows each key by
                    /// its byte length before comparing content, so adding a property means adding
                    /// a span, a write, a length case and a label in step with each other.
                    /// </summary>
                    internal sealed class PlayerSnapshotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.PlayerSnapshot> {
                        /// <summary>
                        /// Each span here is written as a complete map key and has one element more
                        /// than the key length it is matched against. This one has 14 elements, so
                        /// it pairs with the length-13 case below.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_ReloadSeconds() { return new byte[] { 173, 82, 101, 108, 111, 97, 100, 83, 101, 99, 111, 110, 100, 115 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_DashCooldown() { return new byte[] { 172, 68, 97, 115, 104, 67, 111, 111, 108, 100, 111, 119, 110 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_PlayerId() { return new byte[] { 168, 80, 108, 97, 121, 101, 114, 73, 100 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_DisplayName() { return new byte[] { 171, 68, 105, 115, 112, 108, 97, 121, 78, 97, 109, 101 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_TeamId() { return new byte[] { 166, 84, 101, 97, 109, 73, 100 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_X() { return new byte[] { 161, 88 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_Y() { return new byte[] { 161, 89 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_AimX() { return new byte[] { 164, 65, 105, 109, 88 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_AimY() { return new byte[] { 164, 65, 105, 109, 89 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_Hp() { return new byte[] { 162, 72, 112 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_MaxHp() { return new byte[] { 165, 77, 97, 120, 72, 112 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_Weapon() { return new byte[] { 166, 87, 101, 97, 112, 111, 110 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_Ammo() { return new byte[] { 164, 65, 109, 109, 111 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_IsBot() { return new byte[] { 165, 73, 115, 66, 111, 116 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_Alive() { return new byte[] { 165, 65, 108, 105, 118, 101 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_Kills() { return new byte[] { 165, 75, 105, 108, 108, 115 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_Deaths() { return new byte[] { 166, 68, 101, 97, 116, 104, 115 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_DamageDone() { return new byte[] { 170, 68, 97, 109, 97, 103, 101, 68, 111, 110, 101 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_DamageTaken() { return new byte[] { 171, 68, 97, 109, 97, 103, 101, 84, 97, 107, 101, 110 }; }

                        /// <summary>
                        /// Writes the 19 properties in a fixed order. Readers match by key rather
                        /// than position, so this order is not part of the contract.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.PlayerSnapshot value, global::MessagePack.MessagePackSerializerOptions options) {
                            if (value == null) {
                                writer.WriteNil();
                                return;
                            }

                            // Taken once because the strings and the weapon enum each need a
                            // formatter from it.
                            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
                            // Nineteen pairs follow: two cooldown floats, two strings, the team,
                            // four position and aim floats, two health values, the weapon, ammo,
                            // two flags and four stat counters.
                            writer.WriteMapHeader(19);
                            writer.WriteRaw(GetSpan_ReloadSeconds());
                            writer.Write(value.ReloadSeconds);
                            writer.WriteRaw(GetSpan_DashCooldown());
                            writer.Write(value.DashCooldown);
                            writer.WriteRaw(GetSpan_PlayerId());
                            // The string values go through the resolver's string formatter, while
                            // the numeric and boolean values are written directly by the writer.
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.PlayerId, options);
                            writer.WriteRaw(GetSpan_DisplayName());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.DisplayName, options);
                            writer.WriteRaw(GetSpan_TeamId());
                            writer.Write(value.TeamId);
                            writer.WriteRaw(GetSpan_X());
                            writer.Write(value.X);
                            writer.WriteRaw(GetSpan_Y());
                            writer.Write(value.Y);
                            writer.WriteRaw(GetSpan_AimX());
                            writer.Write(value.AimX);
                            writer.WriteRaw(GetSpan_AimY());
                            writer.Write(value.AimY);
                            writer.WriteRaw(GetSpan_Hp());
                            writer.Write(value.Hp);
                            writer.WriteRaw(GetSpan_MaxHp());
                            writer.Write(value.MaxHp);
                            writer.WriteRaw(GetSpan_Weapon());
                            // WeaponKind is encoded by whatever formatter the resolver supplies
                            // for that enum, so the reader must use a resolver that decodes it the
                            // same way.
                            formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.WeaponKind>().Serialize(ref writer, value.Weapon, options);
                            writer.WriteRaw(GetSpan_Ammo());
                            writer.Write(value.Ammo);
                            writer.WriteRaw(GetSpan_IsBot());
                            writer.Write(value.IsBot);
                            writer.WriteRaw(GetSpan_Alive());
                            writer.Write(value.Alive);
                            writer.WriteRaw(GetSpan_Kills());
                            writer.Write(value.Kills);
                            writer.WriteRaw(GetSpan_Deaths());
                            writer.Write(value.Deaths);
                            writer.WriteRaw(GetSpan_DamageDone());
                            writer.Write(value.DamageDone);
                            writer.WriteRaw(GetSpan_DamageTaken());
                            writer.Write(value.DamageTaken);
                        }

                        /// <summary>
                        /// Reads entries in any order. Each key is first routed by its byte length,
                        /// then confirmed with GetKey or SequenceEqual, and the matching label
                        /// reads the value with the type Serialize used. Unknown keys have their
                        /// values skipped, and absent keys leave the constructor's values.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.PlayerSnapshot Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
                            if (reader.TryReadNil()) {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
                            int length = reader.ReadMapHeader();
                            global::DorneZa.Shared.Protocol.PlayerSnapshot result = new global::DorneZa.Shared.Protocol.PlayerSnapshot();
                            for (int i = 0; i < length; i++) {
                                global::System.ReadOnlySpan<byte> stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                // The lengths that have cases are 1, 2, 4, 5, 6, 8, 10, 11, 12 and
                                // 13; a key of any other length goes straight to default.
                                switch (stringKey.Length) {
                                    default:
                                        FAIL:
                                        reader.Skip();
                                        continue;
                                    // The two one-byte keys are told apart by their packed value
                                    // alone; any other one-byte key jumps to FAIL.
                                    case 1:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 88:
                                                goto L_X;
                                            case 89:
                                                goto L_Y;
                                            default:
                                                goto FAIL;
                                        }
                                    // Only Hp has a two-byte key in this type, so one constant
                                    // decides it.
                                    case 2:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 28744:
                                                goto L_Hp;
                                            default:
                                                goto FAIL;
                                        }
                                    // Three properties share the four-byte length, so the packed
                                    // value picks among AimX, AimY and Ammo.
                                    case 4:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 1483565377:
                                                goto L_AimX;
                                            case 1500342593:
                                                goto L_AimY;
                                            case 1869442369:
                                                goto L_Ammo;
                                            default:
                                                goto FAIL;
                                        }
                                    // Four properties share five-byte keys, and one packed compare
                                    // separates IsBot, Alive, MaxHp and Kills.
                                    case 5:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 500082832201:
                                                goto L_IsBot;
                                            case 435778317377:
                                                goto L_Alive;
                                            case 482252185933:
                                                goto L_MaxHp;
                                            case 495740283211:
                                                goto L_Kills;
                                            default:
                                                goto FAIL;
                                        }
                                    // TeamId, Weapon and Deaths all have six-byte keys, and each
                                    // has its own packed constant.
                                    case 6:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 110266530489684:
                                                goto L_TeamId;
                                            case 121424905856343:
                                                goto L_Weapon;
                                            case 126892466332996:
                                                goto L_Deaths;
                                            default:
                                                goto FAIL;
                                        }
                                    // An eight-byte key still fits a single GetKey result, so
                                    // PlayerId is matched with one compare.
                                    case 8:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 7226432857246362704:
                                                goto L_PlayerId;
                                            default:
                                                goto FAIL;
                                        }
                                    // Only one key has length 10, so a direct byte comparison
                                    // replaces GetKey. Slice(1) drops the span's leading byte: the
                                    // 11-element DamageDone span leaves 10 bytes, matching this
                                    // case.
                                    case 10:
                                        if (!global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_DamageDone().Slice(1))) goto FAIL;
                                        goto L_DamageDone;
                                    // DisplayName and DamageTaken both have 11-byte keys. The
                                    // first GetKey call consumes a leading chunk and advances the
                                    // span, so each of its two constants selects a candidate that
                                    // is then confirmed by a second call on the remaining bytes.
                                    case 11:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 5654657925511342404:
                                                // This reads the rest of the key after the first
                                                // chunk. A key whose start matches DisplayName but
                                                // whose tail differs still ends in FAIL, and its
                                                // value is skipped.
                                                switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                                    case 6647137:
                                                        goto L_DisplayName;
                                                    default:
                                                        goto FAIL;
                                                }
                                            case 7013342014413300036:
                                                switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                                    case 7234923:
                                                        goto L_DamageTaken;
                                                    default:
                                                        goto FAIL;
                                                }
                                            default:
                                                goto FAIL;
                                        }
                                    // DashCooldown is the only 12-byte key. Its span has 13
                                    // elements, and Slice(1) leaves the 12 that are compared.
                                    case 12:
                                        if (!global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_DashCooldown().Slice(1))) goto FAIL;
                                        goto L_DashCooldown;
                                    // ReloadSeconds is the only 13-byte key, from its 14-element
                                    // span. A 13-byte key with different content jumps to FAIL and
                                    // its value is skipped.
                                    case 13:
                                        if (!global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_ReloadSeconds().Slice(1))) goto FAIL;
                                        goto L_ReloadSeconds;
                                }

                                // These labels are reached only by goto from the matches above,
                                // and each reads exactly one value before continuing, so the
                                // reader moves on to the next key. A repeated key overwrites the
                                // earlier value.
                                L_ReloadSeconds:
                                result.ReloadSeconds = reader.ReadSingle();
                                continue;
                                L_DashCooldown:
                                result.DashCooldown = reader.ReadSingle();
                                continue;
                                L_PlayerId:
                                result.PlayerId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                continue;
                                L_DisplayName:
                                result.DisplayName = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                continue;
                                L_TeamId:
                                result.TeamId = reader.ReadInt32();
                                continue;
                                L_X:
                                result.X = reader.ReadSingle();
                                continue;
                                L_Y:
                                result.Y = reader.ReadSingle();
                                continue;
                                L_AimX:
                                result.AimX = reader.ReadSingle();
                                continue;
                                L_AimY:
                                result.AimY = reader.ReadSingle();
                                continue;
                                L_Hp:
                                result.Hp = reader.ReadInt32();
                                continue;
                                L_MaxHp:
                                result.MaxHp = reader.ReadInt32();
                                continue;
                                L_Weapon:
                                result.Weapon = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.WeaponKind>().Deserialize(ref reader, options);
                                continue;
                                L_Ammo:
                                result.Ammo = reader.ReadInt32();
                                continue;
                                L_IsBot:
                                result.IsBot = reader.ReadBoolean();
                                continue;
                                L_Alive:
                                result.Alive = reader.ReadBoolean();
                                continue;
                                L_Kills:
                                result.Kills = reader.ReadInt32();
                                continue;
                                L_Deaths:
                                result.Deaths = reader.ReadInt32();
                                continue;
                                L_DamageDone:
                                result.DamageDone = reader.ReadInt32();
                                continue;
                                L_DamageTaken:
                                result.DamageTaken = reader.ReadInt32();
                                continue;
                            }

                            // Restores the depth raised at entry before returning the filled
                            // snapshot.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles ProjectileSnapshot as a six-entry map of id, owner, position and
                    /// velocity, read back by key length and content in the same way as
                    /// PlayerSnapshot.
                    /// </summary>
                    internal sealed class ProjectileSnapshotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ProjectileSnapshot> {
                        /// <summary>
                        /// The 13-element ProjectileId span pairs with the length-12 case, and the
                        /// 14-element OwnerPlayerId span below pairs with the length-13 case.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_ProjectileId() { return new byte[] { 172, 80, 114, 111, 106, 101, 99, 116, 105, 108, 101, 73, 100 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_OwnerPlayerId() { return new byte[] { 173, 79, 119, 110, 101, 114, 80, 108, 97, 121, 101, 114, 73, 100 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_X() { return new byte[] { 161, 88 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_Y() { return new byte[] { 161, 89 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_VX() { return new byte[] { 162, 86, 88 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_VY() { return new byte[] { 162, 86, 89 }; }

                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.ProjectileSnapshot value, global::MessagePack.MessagePackSerializerOptions options) {
                            if (value == null) {
                                writer.WriteNil();
                                return;
                            }

                            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
                            // Six pairs follow. OwnerPlayerId goes through the resolver's string
                            // formatter, and the rest are written directly.
                            writer.WriteMapHeader(6);
                            writer.WriteRaw(GetSpan_ProjectileId());
                            writer.Write(value.ProjectileId);
                            writer.WriteRaw(GetSpan_OwnerPlayerId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.OwnerPlayerId, options);
                            writer.WriteRaw(GetSpan_X());
                            writer.Write(value.X);
                            writer.WriteRaw(GetSpan_Y());
                            writer.Write(value.Y);
                            writer.WriteRaw(GetSpan_VX());
                            writer.Write(value.VX);
                            writer.WriteRaw(GetSpan_VY());
                            writer.Write(value.VY);
                        }

                        /// <summary>
                        /// Reads up to any number of entries and sets only the six known fields.
                        /// The keys for ProjectileId and OwnerPlayerId have unique lengths and are
                        /// compared byte for byte, while the short keys are matched by packed
                        /// value.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.ProjectileSnapshot Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
                            if (reader.TryReadNil()) {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
                            int length = reader.ReadMapHeader();
                            global::DorneZa.Shared.Protocol.ProjectileSnapshot result = new global::DorneZa.Shared.Protocol.ProjectileSnapshot();
                            for (int i = 0; i < length; i++) {
                                global::System.ReadOnlySpan<byte> stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length) {
                                    default:
                                        FAIL:
                                        reader.Skip();
                                        continue;
                                    // The one-byte position keys use the same packed values as in
                                    // PlayerSnapshot, because the spans for X and Y are identical
                                    // in both formatters.
                                    case 1:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 88:
                                                goto L_X;
                                            case 89:
                                                goto L_Y;
                                            default:
                                                goto FAIL;
                                        }
                                    // VX and VY share a length and differ only in their last byte,
                                    // so their packed values differ and select the right label.
                                    case 2:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 22614:
                                                goto L_VX;
                                            case 22870:
                                                goto L_VY;
                                            default:
                                                goto FAIL;
                                        }
                                    // Slice(1) drops the span's leading byte, leaving the 12 bytes
                                    // that a ProjectileId key must equal. A mismatch sends the
                                    // value to Skip.
                                    case 12:
                                        if (!global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_ProjectileId().Slice(1))) goto FAIL;
                                        goto L_ProjectileId;
                                    // OwnerPlayerId is the only 13-byte key this type accepts.
                                    case 13:
                                        if (!global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_OwnerPlayerId().Slice(1))) goto FAIL;
                                        goto L_OwnerPlayerId;
                                }

                                // ProjectileId is read as a 32-bit integer and the positions and
                                // velocities as floats, as written in Serialize.
                                L_ProjectileId:
                                result.ProjectileId = reader.ReadInt32();
                                continue;
                                L_OwnerPlayerId:
                                result.OwnerPlayerId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                continue;
                                L_X:
                                result.X = reader.ReadSingle();
                                continue;
                                L_Y:
                                result.Y = reader.ReadSingle();
                                continue;
                                L_VX:
                                result.VX = reader.ReadSingle();
                                continue;
                                L_VY:
                                result.VY = reader.ReadSingle();
                                continue;
                            }

                            // Balances the DepthStep at the top of this method.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles QueueJoinRequest as a four-entry map: three enum settings and a
                    /// string, each encoded through the resolver.
                    /// </summary>
                    internal sealed class QueueJoinRequestFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.QueueJoinRequest> {
                        /// <summary>
                        /// The 5-element Mode span pairs with the length-4 case. TeamSize and
                        /// FillMode both come from 9-element spans and so share the length-8 case,
                        /// and ClientQueueId from its 14-element span uses the length-13 case.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Mode() { return new byte[] { 164, 77, 111, 100, 101 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_TeamSize() { return new byte[] { 168, 84, 101, 97, 109, 83, 105, 122, 101 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_FillMode() { return new byte[] { 168, 70, 105, 108, 108, 77, 111, 100, 101 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_ClientQueueId() { return new byte[] { 173, 67, 108, 105, 101, 110, 116, 81, 117, 101, 117, 101, 73, 100 }; }

                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.QueueJoinRequest value, global::MessagePack.MessagePackSerializerOptions options) {
                            if (value == null) {
                                writer.WriteNil();
                                return;
                            }

                            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
                            // Four pairs follow, one per property. Every value goes through a
                            // formatter obtained from the resolver instead of a direct writer
                            // call.
                            writer.WriteMapHeader(4);
                            writer.WriteRaw(GetSpan_Mode());
                            // GameMode, TeamSizeMode and QueueFillMode are encoded by the
                            // resolver's enum formatters, so the receiving side must resolve the
                            // same formatters to read them back.
                            formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.GameMode>().Serialize(ref writer, value.Mode, options);
                            writer.WriteRaw(GetSpan_TeamSize());
                            formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.TeamSizeMode>().Serialize(ref writer, value.TeamSize, options);
                            writer.WriteRaw(GetSpan_FillMode());
                            formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.QueueFillMode>().Serialize(ref writer, value.FillMode, options);
                            writer.WriteRaw(GetSpan_ClientQueueId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ClientQueueId, options);
                        }

                        /// <summary>
                        /// Keys may arrive in any order. Unknown keys are skipped, and any setting
                        /// that is absent keeps the value from the QueueJoinRequest constructor.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.QueueJoinRequest Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
                            if (reader.TryReadNil()) {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
                            int length = reader.ReadMapHeader();
                            global::DorneZa.Shared.Protocol.QueueJoinRequest result = new global::DorneZa.Shared.Protocol.QueueJoinRequest();
                            for (int i = 0; i < length; i++) {
                                global::System.ReadOnlySpan<byte> stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length) {
                                    default:
                                        FAIL:
                                        reader.Skip();
                                        continue;
                                    // Mode is the only four-byte key, so one packed compare
                                    // decides it.
                                    case 4:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 1701080909:
                                                goto L_Mode;
                                            default:
                                                goto FAIL;
                                        }
                                    // FillMode and TeamSize have the same eight-byte length, so
                                    // the packed value alone tells them apart.
                                    case 8:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 7306086873823996230:
                                                goto L_FillMode;
                                            case 7312272752027723092:
                                                goto L_TeamSize;
                                            default:
                                                goto FAIL;
                                        }
                                    // ClientQueueId is the only 13-byte key. The comparison uses
                                    // its span minus the leading byte.
                                    case 13:
                                        if (!global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_ClientQueueId().Slice(1))) goto FAIL;
                                        goto L_ClientQueueId;
                                }

                                L_Mode:
                                result.Mode = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.GameMode>().Deserialize(ref reader, options);
                                continue;
                                L_TeamSize:
                                result.TeamSize = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.TeamSizeMode>().Deserialize(ref reader, options);
                                continue;
                                L_FillMode:
                                result.FillMode = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.QueueFillMode>().Deserialize(ref reader, options);
                                continue;
                                L_ClientQueueId:
                                result.ClientQueueId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                continue;
                            }

                            // Restores the depth raised on entry.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles QueueClosed as a two-entry map of string fields, both encoded
                    /// through the resolver's string formatter.
                    /// </summary>
                    internal sealed class QueueClosedFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.QueueClosed> {
                        private static global::System.ReadOnlySpan<byte> GetSpan_QueueId() { return new byte[] { 167, 81, 117, 101, 117, 101, 73, 100 }; }
                        private static global::System.ReadOnlySpan<byte> GetSpan_Reason() { return new byte[] { 166, 82, 101, 97, 115, 111, 110 }; }

                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.QueueClosed value, global::MessagePack.MessagePackSerializerOptions options) {
                            if (value == null) {
                                writer.WriteNil();
                                return;
                            }

                            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
                            // Two pairs follow: QueueId and then Reason.
                            writer.WriteMapHeader(2);
                            writer.WriteRaw(GetSpan_QueueId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.QueueId, options);
                            writer.WriteRaw(GetSpan_Reason());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Reason, options);
                        }

                        /// <summary>
                        /// Only the six-byte and seven-byte keys can set a field. Other lengths, or
                        /// matching lengths with different content, have their values skipped, and
                        /// a missing field keeps its constructed value.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.QueueClosed Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
                            if (reader.TryReadNil()) {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
                            int length = reader.ReadMapHeader();
                            global::DorneZa.Shared.Protocol.QueueClosed result = new global::DorneZa.Shared.Protocol.QueueClosed();
                            for (int i = 0; i < length; i++) {
                                global::System.ReadOnlySpan<byte> stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length) {
                                    default:
                                        FAIL:
                                        reader.Skip();
                                        continue;
                                    // Reason's span has 7 elements, so its key is matched in the
                                    // six-byte case.
                                    case 6:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 121424956187986:
                                                goto L_Reason;
                                            default:
                                                goto FAIL;
                                        }
                                    // QueueId's span has 8 elements, so its key is matched in the
                                    // seven-byte case.
                                    case 7:
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                                            case 28228197781173585:
                                                goto L_QueueId;
                                            default:
                                                goto FAIL;
                                        }
                                }

                                // Both strings are read with the resolver's string formatter,
                                // mirroring the write side.
                                L_QueueId:
                                result.QueueId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                continue;
                                L_Reason:
                                result.Reason = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                continue;
                            }

                            // Undoes the DepthStep taken at the start before returning the
                            // message.
                            reader.Depth--;
                            return result;
                        }
                    }
                }
            }
        }
    }
}
