/*
 * Converts the shared protocol messages to and from MessagePack maps whose keys are property-name
 * strings. Each nested formatter's Serialize writes a null message as nil. Otherwise it writes a
 * map header with a fixed pair count, then each key as pre-encoded bytes copied from a byte span,
 * followed by the value. Deserialize walks the map's pairs, picks the property by key length and
 * then by the key's bytes, and skips any value whose key matches nothing. Extra fields are
 * therefore tolerated, and absent ones keep whatever the parameterless constructor sets. Strings,
 * string arrays and the weapon enum go through formatters fetched from options.Resolver, while
 * numbers and booleans are read and written directly. Map reads raise the reader's depth through
 * options.Security on entry and lower it again before returning.
 */
#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 168


namespace MessagePack
{
    using System;
    using MessagePack;

    internal partial class GeneratedMessagePackResolver : global::MessagePack.IFormatterResolver
    {
        internal partial class DorneZa
        {
            internal partial class Shared
            {
                internal partial class Protocol
                {
                    internal sealed partial class AuthResultFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.AuthResult>
                    {

                        /// <summary>
                        /// Reads an AuthResult from a string-keyed map, filling Ok, Token, Roles,
                        /// Reason and DisplayName as their keys appear. Keys may arrive in any
                        /// order, and a key that matches nothing has its value skipped rather than
                        /// causing an error.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.AuthResult Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // A nil token stands for a null message, matching what the Serialize
                            // methods here write for a null value. It is consumed here, and no
                            // depth step is taken on this path.
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            // DepthStep raises the reader's nesting depth and checks it against
                            // the limit in options.Security. The reader.Depth-- just before the
                            // return undoes it, so the two must stay paired whenever this method
                            // is edited.
                            options.Security.DepthStep(ref reader);
                            // Fetched once because every string and array property below gets its
                            // formatter from this resolver.
                            var formatterResolver = options.Resolver;
                            // length counts key/value pairs, not bytes, and the loop consumes
                            // exactly one key and one value per pair. With an empty map (length 0)
                            // the loop never runs, and an AuthResult with all constructor defaults
                            // is returned.
                            var length = reader.ReadMapHeader();
                            // Created before any key is read, so properties whose keys never
                            // appear keep what the constructor sets. A repeated key simply
                            // overwrites the value assigned earlier.
                            var ____result = new global::DorneZa.Shared.Protocol.AuthResult();

                            for (int i = 0; i < length; i++)
                            {
                                // Yields the key's raw string bytes without the MessagePack string
                                // header, so the lengths matched in the switch below are key
                                // lengths in bytes.
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);

                                // Dispatching on length first means each key needs at most a
                                // comparison among the few keys of that length. The lengths
                                // handled here are 2, 5, 6 and 11; every other length skips the
                                // value.
                                switch (stringKey.Length)
                                {
                                    // Every rejected key lands in this branch: a length that
                                    // matches no case, or a known length whose bytes fail the
                                    // comparison (through goto FAIL). Skip consumes the whole
                                    // value, including any nested map or array, so the next
                                    // iteration starts at a key.
                                    default:
                                    FAIL:
                                        reader.Skip();
                                        // The value is already consumed, so the loop can move
                                        // straight to the next pair.
                                        continue;
                                    case 2:
                                        // GetKey packs the key's bytes into an integer, which is
                                        // compared with the constant expected for the Ok key. Any
                                        // other two-byte key is treated as unknown.
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 27471)
                                        {
                                            goto FAIL;
                                        }

                                        // ReadBoolean needs a MessagePack boolean here. A value of
                                        // another type makes the reader throw, instead of the
                                        // value being skipped.
                                        ____result.Ok = reader.ReadBoolean();
                                        continue;
                                    case 5:
                                        // Two recognized keys share the five-byte length, so the
                                        // packed key is switched on directly and each constant
                                        // selects its property.
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 474147942228:
                                                // Token is read by the resolver's string formatter,
                                                // so a nil value on the wire leaves Token null.
                                                ____result.Token = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                                continue;
                                            case 495622844242:
                                                // Roles is read whole by the resolver's string-array
                                                // formatter, which handles the array header and each
                                                // element itself.
                                                ____result.Roles = formatterResolver.GetFormatterWithVerify<string[]>().Deserialize(ref reader, options);
                                                continue;
                                            default:
                                                // A five-byte key matching neither constant joins
                                                // the shared skip path.
                                                goto FAIL;
                                        }
                                    case 6:
                                        // Only one six-byte key is recognized, so a single
                                        // comparison decides between Reason and the skip path.
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 121424956187986)
                                        {
                                            goto FAIL;
                                        }

                                        ____result.Reason = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                    case 11:
                                        // Keys longer than eight bytes are compared byte by byte
                                        // instead of being packed. Slice(1) drops the first byte
                                        // of the stored span, which holds the string header, so
                                        // the comparison sees the same bytes that ReadStringSpan
                                        // returned.
                                        if (!stringKey.SequenceEqual(global::MessagePack.GeneratedMessagePackResolver.DorneZa.Shared.Protocol.AuthResultFormatter.GetSpan_DisplayName().Slice(1)))
                                        {
                                            goto FAIL;
                                        }

                                        ____result.DisplayName = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                }
                            }

                            // Restores the depth raised by DepthStep once every pair has been
                            // read, leaving the reader at the caller's depth.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Writes and reads ClientHello as a map with a single pair holding
                    /// ClientVersion.
                    /// </summary>
                    internal sealed class ClientHelloFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ClientHello>
                    {
                        /// <summary>
                        /// The span holds the key exactly as it goes on the wire, header byte
                        /// included. Serialize copies it as is, and Deserialize compares against
                        /// everything after its first byte. With 14 bytes, that leaves 13 key
                        /// bytes.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_ClientVersion() => new byte[14] { 173, 67, 108, 105, 101, 110, 116, 86, 101, 114, 115, 105, 111, 110 };

                        /// <summary>
                        /// Writes nil for a null message. Otherwise it writes a map header
                        /// promising one pair, then that pair. The promised count must equal the
                        /// number of pairs written, or a reader would misread whatever follows the
                        /// map.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.ClientHello value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            var formatterResolver = options.Resolver;
                            writer.WriteMapHeader(1);

                            // WriteRaw copies the bytes without adding any header of its own,
                            // which is why the span carries the string header itself.
                            writer.WriteRaw(GetSpan_ClientVersion());
                            // A null ClientVersion is written as nil by the string formatter
                            // rather than being left out, so the key is present in every non-null
                            // message.
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ClientVersion, options);
                        }

                        /// <summary>
                        /// Reads ClientHello back. ClientVersion is the only key recognized, and
                        /// every other key's value is skipped.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.ClientHello Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            // Paired with the reader.Depth-- before the return, as in the other
                            // map readers here.
                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.ClientHello();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);

                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                        reader.Skip();
                                        continue;
                                    // 13 is the 14-byte span minus the header byte that Slice(1)
                                    // drops, so only keys of exactly that length reach the byte
                                    // comparison.
                                    case 13:
                                        if (!stringKey.SequenceEqual(global::MessagePack.GeneratedMessagePackResolver.DorneZa.Shared.Protocol.ClientHelloFormatter.GetSpan_ClientVersion().Slice(1)))
                                        {
                                            goto FAIL;
                                        }

                                        // A nil value leaves ClientVersion null; a later duplicate
                                        // key would overwrite it.
                                        ____result.ClientVersion = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                }
                            }

                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Converts ClientInputCommand, a ten-field message mixing a string id, an
                    /// integer sequence, four floats, three booleans and a WeaponKind.
                    /// </summary>
                    internal sealed class ClientInputCommandFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ClientInputCommand>
                    {
                        /// <summary>
                        /// Every key span here follows the same layout: one header byte, then the
                        /// key. Each array is one byte longer than the key the reader compares. For
                        /// example, the 9-byte PlayerId span matches the 8-byte keys handled in
                        /// case 8 of Deserialize.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_PlayerId() => new byte[9] { 168, 80, 108, 97, 121, 101, 114, 73, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Sequence() => new byte[9] { 168, 83, 101, 113, 117, 101, 110, 99, 101 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_MoveX() => new byte[6] { 165, 77, 111, 118, 101, 88 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_MoveY() => new byte[6] { 165, 77, 111, 118, 101, 89 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_AimX() => new byte[5] { 164, 65, 105, 109, 88 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_AimY() => new byte[5] { 164, 65, 105, 109, 89 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_FireHeld() => new byte[9] { 168, 70, 105, 114, 101, 72, 101, 108, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Reload() => new byte[7] { 166, 82, 101, 108, 111, 97, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Dash() => new byte[5] { 164, 68, 97, 115, 104 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Weapon() => new byte[7] { 166, 87, 101, 97, 112, 111, 110 };

                        /// <summary>
                        /// Writes all ten fields in a fixed order. Deserialize accepts them in any
                        /// order, so this order matters only for the bytes produced, not for
                        /// reading.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.ClientInputCommand value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            var formatterResolver = options.Resolver;
                            // Ten pairs follow. Adding or removing a field means changing this
                            // count together with the writes below.
                            writer.WriteMapHeader(10);

                            writer.WriteRaw(GetSpan_PlayerId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.PlayerId, options);
                            writer.WriteRaw(GetSpan_Sequence());
                            // Numbers and booleans are written straight through the writer, which
                            // chooses the encoding from the value. Only PlayerId and Weapon go
                            // through resolver formatters.
                            writer.Write(value.Sequence);
                            writer.WriteRaw(GetSpan_MoveX());
                            writer.Write(value.MoveX);
                            writer.WriteRaw(GetSpan_MoveY());
                            writer.Write(value.MoveY);
                            writer.WriteRaw(GetSpan_AimX());
                            writer.Write(value.AimX);
                            writer.WriteRaw(GetSpan_AimY());
                            writer.Write(value.AimY);
                            writer.WriteRaw(GetSpan_FireHeld());
                            writer.Write(value.FireHeld);
                            writer.WriteRaw(GetSpan_Reload());
                            writer.Write(value.Reload);
                            writer.WriteRaw(GetSpan_Dash());
                            writer.Write(value.Dash);
                            writer.WriteRaw(GetSpan_Weapon());
                            // Weapon uses whatever formatter the resolver supplies for WeaponKind.
                            // Writing and reading must therefore use resolvers that agree on it.
                            formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.WeaponKind>().Serialize(ref writer, value.Weapon, options);
                        }

                        /// <summary>
                        /// Reads the ten fields from a map. Keys of four, five and six bytes jump
                        /// to labelled blocks placed after the switch, while the three eight-byte
                        /// keys are checked inside it.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.ClientInputCommand Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            // Raises the depth that the reader.Depth-- before the return lowers
                            // again.
                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.ClientInputCommand();

                            for (int i = 0; i < length; i++)
                            {
                                // The key bytes come back without their header, so their length
                                // decides which block handles them.
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);

                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                        reader.Skip();
                                        continue;
                                    // These gotos leave the switch for the blocks after it. Every
                                    // case ends in continue or goto, so those labels are reached
                                    // only through these jumps and never by running off the end of
                                    // the switch.
                                    case 4:
                                        goto L_FourByteKeys;
                                    case 5:
                                        goto L_FiveByteKeys;
                                    case 6:
                                        goto L_SixByteKeys;
                                    case 8:
                                        // PlayerId, FireHeld and Sequence all have eight-byte
                                        // keys, so the packed key picks among them. An unmatched
                                        // eight-byte key goes to FAIL.
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 7226432857246362704:
                                                ____result.PlayerId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                                continue;
                                            case 7236270062891592006:
                                                ____result.FireHeld = reader.ReadBoolean();
                                                continue;
                                            case 7305804402566194515:
                                                // Sequence is read as a 32-bit signed integer. A
                                                // wire value outside that range makes the reader
                                                // throw.
                                                ____result.Sequence = reader.ReadInt32();
                                                continue;
                                            default:
                                                goto FAIL;
                                        }
                                }
                            // Handles the four-byte keys: AimX, AimY and Dash.
                            L_FourByteKeys:
                                switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 1483565377:
                                        // The aim and move coordinates are read as
                                        // single-precision floats.
                                        ____result.AimX = reader.ReadSingle();
                                        continue;
                                    case 1500342593:
                                        ____result.AimY = reader.ReadSingle();
                                        continue;
                                    case 1752392004:
                                        ____result.Dash = reader.ReadBoolean();
                                        continue;
                                    // An unmatched key skips its value right here, because FAIL
                                    // sits inside the switch block and cannot be the target of a
                                    // goto from outside it.
                                    default:
                                        reader.Skip();
                                        continue;
                                }
                            // Handles the five-byte keys: MoveX and MoveY. The two constants
                            // differ only because the keys differ in their last byte.
                            L_FiveByteKeys:
                                switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 379659382605:
                                        ____result.MoveX = reader.ReadSingle();
                                        continue;
                                    case 383954349901:
                                        ____result.MoveY = reader.ReadSingle();
                                        continue;
                                    default:
                                        reader.Skip();
                                        continue;
                                }
                            // Handles the six-byte keys, Reload and Weapon, in the same way as the
                            // other labelled blocks.
                            L_SixByteKeys:
                                switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 110369643980114:
                                        ____result.Reload = reader.ReadBoolean();
                                        continue;
                                    case 121424905856343:
                                        // Goes through the resolver's WeaponKind formatter,
                                        // mirroring how Serialize wrote it.
                                        ____result.Weapon = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.WeaponKind>().Deserialize(ref reader, options);
                                        continue;
                                    default:
                                        reader.Skip();
                                        continue;
                                }
                            }

                            // All pairs are consumed, so the depth raised on entry is given back.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Converts ClientProof, which carries three strings: Username, NonceB64 and
                    /// ProofB64.
                    /// </summary>
                    internal sealed class ClientProofFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ClientProof>
                    {
                        /// <summary>
                        /// All three spans are 9 bytes, so every key is 8 bytes long and
                        /// Deserialize handles them in a single length case.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Username() => new byte[9] { 168, 85, 115, 101, 114, 110, 97, 109, 101 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_NonceB64() => new byte[9] { 168, 78, 111, 110, 99, 101, 66, 54, 52 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_ProofB64() => new byte[9] { 168, 80, 114, 111, 111, 102, 66, 54, 52 };

                        /// <summary>
                        /// Writes nil for null, otherwise a three-pair map. Each string goes
                        /// through the resolver's string formatter, so a null property is written
                        /// as nil.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.ClientProof value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            var formatterResolver = options.Resolver;
                            // Must stay equal to the number of key/value writes that follow.
                            writer.WriteMapHeader(3);

                            writer.WriteRaw(GetSpan_Username());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Username, options);
                            writer.WriteRaw(GetSpan_NonceB64());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.NonceB64, options);
                            writer.WriteRaw(GetSpan_ProofB64());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ProofB64, options);
                        }

                        /// <summary>
                        /// Reads the three strings back. Any key that is not 8 bytes long, or whose
                        /// packed value matches none of the constants, is skipped.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.ClientProof Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.ClientProof();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);

                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                        reader.Skip();
                                        continue;
                                    case 8:
                                        // The cases are ordered by constant, not by the order
                                        // Serialize writes the keys. Reading does not depend on
                                        // key order.
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 3762267541941940046:
                                                ____result.NonceB64 = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                                continue;
                                            case 3762267546438300240:
                                                ____result.ProofB64 = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                                continue;
                                            case 7308604897285731157:
                                                // A duplicate Username key overwrites the earlier
                                                // value; nothing here rejects repeats.
                                                ____result.Username = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                                continue;
                                            default:
                                                goto FAIL;
                                        }
                                }
                            }

                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Converts DamageEvent: a match id, attacker and victim ids, and two integers,
                    /// Damage and VictimHp.
                    /// </summary>
                    internal sealed class DamageEventFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.DamageEvent>
                    {
                        /// <summary>
                        /// The same MatchId bytes appear in the DeathEvent and HitEvent formatters,
                        /// as does the packed constant used to match MatchId. Renaming this key
                        /// means changing every copy.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() => new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_AttackerPlayerId() => new byte[17] { 176, 65, 116, 116, 97, 99, 107, 101, 114, 80, 108, 97, 121, 101, 114, 73, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_VictimPlayerId() => new byte[15] { 174, 86, 105, 99, 116, 105, 109, 80, 108, 97, 121, 101, 114, 73, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Damage() => new byte[7] { 166, 68, 97, 109, 97, 103, 101 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_VictimHp() => new byte[9] { 168, 86, 105, 99, 116, 105, 109, 72, 112 };

                        /// <summary>
                        /// Writes nil for null, otherwise a five-pair map: three strings through
                        /// the resolver, then Damage and VictimHp straight through the writer.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.DamageEvent value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            var formatterResolver = options.Resolver;
                            writer.WriteMapHeader(5);

                            writer.WriteRaw(GetSpan_MatchId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.MatchId, options);
                            writer.WriteRaw(GetSpan_AttackerPlayerId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.AttackerPlayerId, options);
                            writer.WriteRaw(GetSpan_VictimPlayerId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.VictimPlayerId, options);
                            writer.WriteRaw(GetSpan_Damage());
                            // Damage and VictimHp are read back with ReadInt32, so values written
                            // here must fit a 32-bit signed integer to round-trip.
                            writer.Write(value.Damage);
                            writer.WriteRaw(GetSpan_VictimHp());
                            writer.Write(value.VictimHp);
                        }

                        /// <summary>
                        /// Reads DamageEvent. The six-, seven- and eight-byte keys are matched by
                        /// packed value, and the two longer player-id keys byte by byte.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.DamageEvent Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.DamageEvent();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);

                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                        reader.Skip();
                                        continue;
                                    // The one six-byte key recognized is Damage.
                                    case 6:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 111494690595140)
                                        {
                                            goto FAIL;
                                        }

                                        ____result.Damage = reader.ReadInt32();
                                        continue;
                                    // The one eight-byte key recognized is VictimHp.
                                    case 8:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 8090837030262761814)
                                        {
                                            goto FAIL;
                                        }

                                        ____result.VictimHp = reader.ReadInt32();
                                        continue;
                                    // Case order in the switch does not matter: only the key
                                    // length selects a case.
                                    case 7:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 28228210365063501)
                                        {
                                            goto FAIL;
                                        }

                                        ____result.MatchId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                    // 16 is the 17-byte AttackerPlayerId span minus its header
                                    // byte.
                                    case 16:
                                        if (!stringKey.SequenceEqual(global::MessagePack.GeneratedMessagePackResolver.DorneZa.Shared.Protocol.DamageEventFormatter.GetSpan_AttackerPlayerId().Slice(1)))
                                        {
                                            goto FAIL;
                                        }

                                        ____result.AttackerPlayerId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                    // 14 is the 15-byte VictimPlayerId span minus its header byte.
                                    case 14:
                                        if (!stringKey.SequenceEqual(global::MessagePack.GeneratedMessagePackResolver.DorneZa.Shared.Protocol.DamageEventFormatter.GetSpan_VictimPlayerId().Slice(1)))
                                        {
                                            goto FAIL;
                                        }

                                        ____result.VictimPlayerId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                }
                            }

                            // Gives back the depth raised on entry once all pairs are read.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Converts DeathEvent, a map holding two strings: MatchId and VictimPlayerId.
                    /// </summary>
                    internal sealed class DeathEventFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.DeathEvent>
                    {
                        private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() => new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_VictimPlayerId() => new byte[15] { 174, 86, 105, 99, 116, 105, 109, 80, 108, 97, 121, 101, 114, 73, 100 };

                        /// <summary>
                        /// Writes nil for null, otherwise a two-pair map. A null string property is
                        /// written as nil by the string formatter.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.DeathEvent value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            var formatterResolver = options.Resolver;
                            writer.WriteMapHeader(2);

                            writer.WriteRaw(GetSpan_MatchId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.MatchId, options);
                            writer.WriteRaw(GetSpan_VictimPlayerId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.VictimPlayerId, options);
                        }

                        /// <summary>
                        /// Reads DeathEvent. Only the seven-byte and fourteen-byte keys are
                        /// recognized, and everything else is skipped.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.DeathEvent Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.DeathEvent();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);

                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                        reader.Skip();
                                        continue;
                                    case 7:
                                        // The constant is the same as the MatchId check in the
                                        // DamageEvent and HitEvent readers.
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 28228210365063501)
                                        {
                                            goto FAIL;
                                        }

                                        ____result.MatchId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                    case 14:
                                        // The byte comparison requires an exact match, so a key
                                        // that differs in letter case is skipped like any unknown
                                        // key.
                                        if (!stringKey.SequenceEqual(global::MessagePack.GeneratedMessagePackResolver.DorneZa.Shared.Protocol.DeathEventFormatter.GetSpan_VictimPlayerId().Slice(1)))
                                        {
                                            goto FAIL;
                                        }

                                        ____result.VictimPlayerId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                }
                            }

                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Converts EnterGame, a message with no fields, so its payload is an empty
                    /// map.
                    /// </summary>
                    internal sealed class EnterGameFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.EnterGame>
                    {
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.EnterGame value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            // Zero pairs are announced, and nothing follows the header.
                            writer.WriteMapHeader(0);
                        }

                        /// <summary>
                        /// Reads EnterGame without looking inside the value. Nil gives null. Any
                        /// other value, whatever its type or contents, is consumed by Skip and
                        /// answered with a new EnterGame. There is no DepthStep and Depth-- pair on
                        /// this path.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.EnterGame Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            reader.Skip();
                            return new global::DorneZa.Shared.Protocol.EnterGame();
                        }
                    }

                    /// <summary>
                    /// Converts EnterGameAck, a map holding the single boolean Ok.
                    /// </summary>
                    internal sealed class EnterGameAckFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.EnterGameAck>
                    {
                        /// <summary>
                        /// Three bytes are the header plus the two-byte key matched by case 2 in
                        /// Deserialize.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Ok() => new byte[3] { 162, 79, 107 };

                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.EnterGameAck value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            // No resolver is fetched, because the only value is a boolean the
                            // writer encodes directly.
                            writer.WriteMapHeader(1);

                            writer.WriteRaw(GetSpan_Ok());
                            writer.Write(value.Ok);
                        }

                        /// <summary>
                        /// Reads EnterGameAck. Ok is the only key recognized, and it must carry a
                        /// boolean or the reader throws.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.EnterGameAck Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            // No resolver local is needed here, since nothing is read through a
                            // formatter.
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.EnterGameAck();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);

                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                        reader.Skip();
                                        continue;
                                    case 2:
                                        // This is the same packed constant that the AuthResult
                                        // reader uses for its Ok key.
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 27471)
                                        {
                                            goto FAIL;
                                        }

                                        ____result.Ok = reader.ReadBoolean();
                                        continue;
                                }
                            }

                            // Restores the depth raised on entry.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Converts HitEvent: a match id, attacker and victim ids, and an integer
                    /// Damage. The keys and their checks mirror DamageEvent without VictimHp.
                    /// </summary>
                    internal sealed class HitEventFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.HitEvent>
                    {
                        private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() => new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_AttackerPlayerId() => new byte[17] { 176, 65, 116, 116, 97, 99, 107, 101, 114, 80, 108, 97, 121, 101, 114, 73, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_VictimPlayerId() => new byte[15] { 174, 86, 105, 99, 116, 105, 109, 80, 108, 97, 121, 101, 114, 73, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Damage() => new byte[7] { 166, 68, 97, 109, 97, 103, 101 };

                        /// <summary>
                        /// Writes nil for null, otherwise a four-pair map. Damage is written
                        /// directly; the three strings go through the resolver.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.HitEvent value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            var formatterResolver = options.Resolver;
                            // The count must match the four key/value writes below.
                            writer.WriteMapHeader(4);

                            writer.WriteRaw(GetSpan_MatchId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.MatchId, options);
                            writer.WriteRaw(GetSpan_AttackerPlayerId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.AttackerPlayerId, options);
                            writer.WriteRaw(GetSpan_VictimPlayerId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.VictimPlayerId, options);
                            writer.WriteRaw(GetSpan_Damage());
                            writer.Write(value.Damage);
                        }

                        /// <summary>
                        /// Reads HitEvent. Six-byte keys are handled after the switch, seven-byte
                        /// keys are matched by packed value, and the two long player-id keys byte
                        /// by byte.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.HitEvent Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.HitEvent();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);

                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                        reader.Skip();
                                        continue;
                                    // Damage is the only six-byte name, so its check lives after
                                    // the switch, at L_Damage.
                                    case 6:
                                        goto L_Damage;
                                    case 7:
                                        // MatchId is the only seven-byte key recognized, with the
                                        // same constant as the other event readers.
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 28228210365063501)
                                        {
                                            goto FAIL;
                                        }

                                        ____result.MatchId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                    case 14:
                                        if (!stringKey.SequenceEqual(global::MessagePack.GeneratedMessagePackResolver.DorneZa.Shared.Protocol.HitEventFormatter.GetSpan_VictimPlayerId().Slice(1)))
                                        {
                                            goto FAIL;
                                        }

                                        ____result.VictimPlayerId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                    case 16:
                                        if (!stringKey.SequenceEqual(global::MessagePack.GeneratedMessagePackResolver.DorneZa.Shared.Protocol.HitEventFormatter.GetSpan_AttackerPlayerId().Slice(1)))
                                        {
                                            goto FAIL;
                                        }

                                        ____result.AttackerPlayerId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                }
                            // Reached only through the case 6 goto. On a mismatch the value is
                            // skipped here, because the FAIL label inside the switch cannot be
                            // targeted from this point.
                            L_Damage:
                                if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 111494690595140)
                                {
                                    reader.Skip();
                                    continue;
                                }

                                // No continue is needed after this assignment: it is the last
                                // statement of the loop body, so the loop moves on to the next
                                // pair.
                                ____result.Damage = reader.ReadInt32();
                            }

                            // Gives back the depth raised on entry.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    internal sealed partial class HitReportFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.HitReport>
                    {
                        /// <summary>
                        /// Seven bytes are the header plus the six-byte Target key that Serialize
                        /// copies as is.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Target() => new byte[7] { 166, 84, 97, 114, 103, 101, 116 };

                        /// <summary>
                        /// Writes nil for a null HitReport, otherwise a one-pair map holding
                        /// Target.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.HitReport value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            var formatterResolver = options.Resolver;
                            writer.WriteMapHeader(1);

                            writer.WriteRaw(GetSpan_Target());
                            // Target goes through the resolver's string formatter, so a null
                            // Target is written as nil and the key is still present.
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Target, options);
                        }
                    }
                }
            }
        }
    }
}
