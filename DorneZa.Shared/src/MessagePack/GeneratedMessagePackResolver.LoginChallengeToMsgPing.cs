/*
 * Converts a set of protocol message objects to and from MessagePack. Each formatter writes its
 * object as a map from string keys to values and reads such a map back, except MsgPing, which is
 * written as a two-element array whose positions carry the meaning. Serialize writes the
 * pre-encoded key bytes with WriteRaw, followed by each value. Deserialize picks the target
 * property by key length, then by the value AutomataKeyGen.GetKey yields, or by a full byte
 * comparison for longer keys, and skips any key it does not recognise. Nested strings, enums and
 * arrays go through formatters taken from options.Resolver, so that resolver must supply every one
 * of those types.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS0168, CS1573, CS3016, CS0162

namespace MessagePack {
    using global::System;

    using global::MessagePack;

    internal partial class GeneratedMessagePackResolver : global::MessagePack.IFormatterResolver
    {
        internal partial class DorneZa {
            internal partial class Shared {
                internal partial class Protocol {
                    internal sealed partial class LoginChallengeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LoginChallenge>
                    {
                        /// <summary>
                        /// Builds a LoginChallenge from a MessagePack map. Properties are chosen by
                        /// key, so entries may come in any order. A property whose key is absent
                        /// keeps whatever the parameterless constructor gave it. If a key appears
                        /// twice, the later value overwrites the earlier one.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.LoginChallenge Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // A nil token stands for a null object. TryReadNil consumes it, so no
                            // depth step is taken here and no matching Depth decrement is needed.
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            // Raises the reader's nesting depth and checks it against the security
                            // options' maximum. The Depth-- before the return undoes this, and the
                            // two must stay paired or every enclosing read is counted one level
                            // too deep.
                            options.Security.DepthStep(ref reader);
                            // The resolver is fetched once and reused for every nested value read
                            // in the loop.
                            var formatterResolver = options.Resolver;
                            // Expects a map header and returns its number of key/value pairs. The
                            // loop below runs exactly that many times, reading one key and then
                            // one value. A map of zero entries yields an object holding only
                            // defaults.
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.LoginChallenge();

                            for (int i = 0; i < length; i++)
                            {
                                // Yields the raw bytes of the key string. Switching on their
                                // length first means only keys of that exact length are ever
                                // compared.
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    // A key length that matches no property lands here.
                                    default:
                                    // Mismatched keys jump here from the cases below. Skip
                                    // consumes one whole value, nested content included, so the
                                    // reader is left on the next key and unknown entries are
                                    // ignored rather than rejected.
                                    FAIL:
                                    reader.Skip();
                                    // continue moves past the value without assigning anything;
                                    // the entry still counts toward the map length.
                                    continue;
                                    // Only one property has a key of two bytes, so a single
                                    // comparison decides it.
                                    case 2:
                                    // GetKey derives a number from the key bytes, and that number
                                    // must equal this property's constant. Any other two-byte key
                                    // is skipped.
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 27471UL) goto FAIL;

                                    // The value must be a boolean token; it is read directly, with
                                    // no formatter lookup.
                                    ____result.Ok = reader.ReadBoolean();
                                    break;
                                    case 8:
                                    // Two properties share an eight-byte key, so the value from
                                    // GetKey selects between them. An unmatched value falls to the
                                    // default case and is skipped.
                                    switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                    {
                                        default: goto FAIL;
                                        
                                        case 7308604897285731157UL:
                                        // GetFormatterWithVerify fails when the resolver has no
                                        // formatter for string, so a resolver lacking one breaks
                                        // every string field here.
                                        ____result.Username = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                        case 3762267541941940046UL:
                                        ____result.NonceB64 = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                    }

                                    break;
                                    case 3:
                                    // The single three-byte key maps to Kdf; any other three-byte
                                    // key is skipped.
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 6710347UL) goto FAIL;

                                    // KdfHint is read through its own resolved formatter, which
                                    // handles a nil value and its own nesting depth.
                                    ____result.Kdf = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.KdfHint>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                    case 6:
                                    // Six-byte keys have one candidate here, Reason, read as a
                                    // string.
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 121424956187986UL) goto FAIL;

                                    ____result.Reason = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                }
                            }

                            // Reached only after all entries are read. It restores the depth
                            // raised by DepthStep before the object is handed back.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Writes a LoginProof as a map of three string entries and reads it back. All
                    /// three keys are eight bytes long, so Deserialize needs only a single length
                    /// case.
                    /// </summary>
                    internal sealed class LoginProofFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LoginProof>
                    {

                        /// <summary>
                        /// Holds the complete encoded key string, a header byte followed by the key
                        /// bytes, so WriteRaw can copy it verbatim. Its nine bytes are one header
                        /// byte plus eight key bytes, which matches the length-8 case in
                        /// Deserialize.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Username() { return new byte[9] { 168, 85, 115, 101, 114, 110, 97, 109, 101 }; }

                        /// <summary>
                        /// Uses the same nine-byte layout, one header byte plus eight key bytes, so
                        /// it is also read through the length-8 case.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_NonceB64() { return new byte[9] { 168, 78, 111, 110, 99, 101, 66, 54, 52 }; }

                        /// <summary>
                        /// Uses the same nine-byte layout; its key is told apart from the other two
                        /// eight-byte keys only by the GetKey value.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_ProofB64() { return new byte[9] { 168, 80, 114, 111, 111, 102, 66, 54, 52 }; }

                        /// <summary>
                        /// A null LoginProof is written as nil. Otherwise the map header comes
                        /// first, followed by key/value pairs in a fixed order. Deserialize does
                        /// not depend on that order.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.LoginProof value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            
                            var formatterResolver = options.Resolver;
                            // The count must equal the number of pairs written below. With three
                            // pairs and a header of 3 the map is closed; if a fourth pair were
                            // added without raising the count, a reader would treat that extra key
                            // as the next top-level value.
                            writer.WriteMapHeader(3);
                            writer.WriteRaw(GetSpan_Username());
                            // Each string value goes through the resolved string formatter, which
                            // writes a null string as nil, so it reads back as null.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Username, options);
                            writer.WriteRaw(GetSpan_NonceB64());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.NonceB64, options);
                            writer.WriteRaw(GetSpan_ProofB64());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.ProofB64, options);
                        }

                        /// <summary>
                        /// Rebuilds a LoginProof. Entries may arrive in any order, and any key
                        /// outside the three known ones is skipped.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.LoginProof Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.LoginProof();

                            for (int i = 0; i < length; i++)
                            {
                                // Yields the raw bytes of the key; only its length and content are
                                // used to pick the property.
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                // All three keys are eight bytes long. Every other length goes
                                // straight to the default case and is skipped.
                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                    reader.Skip();
                                    continue;
                                    case 8:
                                    // The GetKey value alone separates Username, NonceB64 and
                                    // ProofB64.
                                    switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                    {
                                        default: goto FAIL;
                                        
                                        case 7308604897285731157UL:
                                        ____result.Username = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                        case 3762267541941940046UL:
                                        ____result.NonceB64 = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                        // The third eight-byte key fills ProofB64.
                                        case 3762267546438300240UL:
                                        ____result.ProofB64 = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                    }

                                    break;
                                }
                            }

                            // Restores the depth raised at entry, just before the object is
                            // returned.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Writes a LoginRequest as a map of two string entries and reads it back. Both
                    /// keys are eight bytes long and differ only in their GetKey value.
                    /// </summary>
                    internal sealed class LoginRequestFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LoginRequest>
                    {

                        /// <summary>
                        /// Holds one header byte plus eight key bytes, matching the length-8 case
                        /// below.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Username() { return new byte[9] { 168, 85, 115, 101, 114, 110, 97, 109, 101 }; }

                        /// <summary>
                        /// Uses the same nine-byte layout, header byte plus eight key bytes.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Password() { return new byte[9] { 168, 80, 97, 115, 115, 119, 111, 114, 100 }; }

                        /// <summary>
                        /// A null request becomes nil. Otherwise exactly two pairs follow the
                        /// header.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.LoginRequest value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            
                            var formatterResolver = options.Resolver;
                            // Must stay equal to the two pairs written below; a changed pair count
                            // needs a changed header.
                            writer.WriteMapHeader(2);
                            writer.WriteRaw(GetSpan_Username());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Username, options);
                            writer.WriteRaw(GetSpan_Password());
                            // The Password string goes through the same resolved string formatter
                            // as Username, so a null value is written as nil.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Password, options);
                        }

                        /// <summary>
                        /// Rebuilds a LoginRequest. Missing keys leave the constructor's values,
                        /// and unknown keys are skipped.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.LoginRequest Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.LoginRequest();

                            for (int i = 0; i < length; i++)
                            {
                                // Key bytes are compared, never converted to a string.
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                    reader.Skip();
                                    continue;
                                    case 8:
                                    // Both properties use eight-byte keys, so the GetKey value
                                    // decides. Any other eight-byte key is skipped.
                                    switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                    {
                                        default: goto FAIL;
                                        
                                        case 7308604897285731157UL:
                                        ____result.Username = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                        // The second eight-byte key fills Password.
                                        case 7237970109966541136UL:
                                        ____result.Password = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                    }

                                    break;
                                }
                            }

                            // Undoes the DepthStep taken at entry once the loop has finished.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Writes a LoginResult as a map of six entries and reads it back. Its keys
                    /// have five different lengths, so Deserialize has five length cases, and the
                    /// eleven-byte key is matched by direct byte comparison.
                    /// </summary>
                    internal sealed class LoginResultFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LoginResult>
                    {

                        /// <summary>
                        /// Holds one header byte plus two key bytes (three bytes in all), matching
                        /// the length-2 case in Deserialize.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Ok() { return new byte[3] { 162, 79, 107 }; }

                        /// <summary>
                        /// Its seven bytes are one header byte plus six key bytes, so it shares the
                        /// length-6 case with the Reason key.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_UserId() { return new byte[7] { 166, 85, 115, 101, 114, 73, 100 }; }

                        /// <summary>
                        /// Holds one header byte plus eight key bytes, the sole length-8 key for
                        /// this type.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Username() { return new byte[9] { 168, 85, 115, 101, 114, 110, 97, 109, 101 }; }

                        /// <summary>
                        /// Its twelve bytes are one header byte plus eleven key bytes. Deserialize
                        /// compares the key against this span with the first byte sliced off: 12 −
                        /// 1 = 11.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_DisplayName() { return new byte[12] { 171, 68, 105, 115, 112, 108, 97, 121, 78, 97, 109, 101 }; }

                        /// <summary>
                        /// Holds one header byte plus five key bytes, matching the length-5 case.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Token() { return new byte[6] { 165, 84, 111, 107, 101, 110 }; }

                        /// <summary>
                        /// Holds one header byte plus six key bytes; it is told apart from UserId
                        /// by the GetKey value.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Reason() { return new byte[7] { 166, 82, 101, 97, 115, 111, 110 }; }

                        /// <summary>
                        /// A null result becomes nil. Ok and UserId are written straight to the
                        /// writer as a boolean and an integer, while the four string properties go
                        /// through the resolved string formatter.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.LoginResult value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            
                            var formatterResolver = options.Resolver;
                            // Six pairs follow, one for each property, and the count must be kept
                            // equal to them.
                            writer.WriteMapHeader(6);
                            writer.WriteRaw(GetSpan_Ok());
                            // Writes Ok directly as a boolean token, the form ReadBoolean expects
                            // in Deserialize.
                            writer.Write(value.Ok);
                            writer.WriteRaw(GetSpan_UserId());
                            // The writer picks a compact integer encoding for the value.
                            // Deserialize reads it back with ReadInt32.
                            writer.Write(value.UserId);
                            writer.WriteRaw(GetSpan_Username());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Username, options);
                            writer.WriteRaw(GetSpan_DisplayName());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.DisplayName, options);
                            writer.WriteRaw(GetSpan_Token());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Token, options);
                            writer.WriteRaw(GetSpan_Reason());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Reason, options);
                        }

                        /// <summary>
                        /// Rebuilds a LoginResult, dispatching first by key length (2, 5, 6, 8 or
                        /// 11) and then by key content.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.LoginResult Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.LoginResult();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                    reader.Skip();
                                    continue;
                                    // Only Ok has a two-byte key.
                                    case 2:
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 27471UL) goto FAIL;

                                    ____result.Ok = reader.ReadBoolean();
                                    break;
                                    // UserId and Reason both have six-byte keys, so the GetKey
                                    // value picks the property, and the value type then follows
                                    // from it: an integer for UserId, a string for Reason.
                                    case 6:
                                    switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                    {
                                        default: goto FAIL;
                                        
                                        case 110266614641493UL:
                                        // Expects an integer token that fits in 32 bits; the value
                                        // is read directly, with no formatter lookup.
                                        ____result.UserId = reader.ReadInt32();
                                        break;
                                        case 121424956187986UL:
                                        ____result.Reason = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                    }

                                    break;
                                    case 8:
                                    // Only Username has an eight-byte key here, so one constant is
                                    // checked.
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 7308604897285731157UL) goto FAIL;

                                    ____result.Username = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                    // An eleven-byte key is matched by comparing bytes rather than
                                    // by a GetKey constant.
                                    case 11:
                                    // Slice(1) drops the header byte from the stored twelve-byte
                                    // span, leaving eleven bytes that must equal the incoming key
                                    // exactly.
                                    if(!global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_DisplayName().Slice(1))) goto FAIL;

                                    ____result.DisplayName = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                    case 5:
                                    // The single five-byte key maps to Token.
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 474147942228UL) goto FAIL;

                                    ____result.Token = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                }
                            }

                            // Restores the depth before returning, paired with DepthStep at entry.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Writes a MatchAssigned as a map of five entries and reads it back. Mode and
                    /// TeamSize go through enum formatters taken from the resolver, while TeamId is
                    /// written and read as a plain integer.
                    /// </summary>
                    internal sealed class MatchAssignedFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.MatchAssigned>
                    {

                        /// <summary>
                        /// Holds one header byte plus eight key bytes, so this key shares the
                        /// length-8 case with TeamSize.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_PlayerId() { return new byte[9] { 168, 80, 108, 97, 121, 101, 114, 73, 100 }; }

                        /// <summary>
                        /// Its eight bytes are one header byte plus seven key bytes, matching the
                        /// length-7 case.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() { return new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 }; }

                        /// <summary>
                        /// Holds one header byte plus four key bytes, the only four-byte key for
                        /// this type.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Mode() { return new byte[5] { 164, 77, 111, 100, 101 }; }

                        /// <summary>
                        /// Holds one header byte plus eight key bytes; it is told apart from
                        /// PlayerId by the GetKey value.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_TeamSize() { return new byte[9] { 168, 84, 101, 97, 109, 83, 105, 122, 101 }; }

                        /// <summary>
                        /// Holds one header byte plus six key bytes, the only six-byte key here.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_TeamId() { return new byte[7] { 166, 84, 101, 97, 109, 73, 100 }; }

                        /// <summary>
                        /// A null message becomes nil. Otherwise five pairs are written in a fixed
                        /// order, which Deserialize does not rely on.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.MatchAssigned value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            
                            var formatterResolver = options.Resolver;
                            // Five pairs follow below, so this count changes whenever a pair is
                            // added or removed.
                            writer.WriteMapHeader(5);
                            writer.WriteRaw(GetSpan_PlayerId());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.PlayerId, options);
                            writer.WriteRaw(GetSpan_MatchId());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.MatchId, options);
                            writer.WriteRaw(GetSpan_Mode());
                            // GameMode is written by whatever formatter the resolver returns for
                            // that enum, so its encoding on the wire is decided there.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.GameMode>(formatterResolver).Serialize(ref writer, value.Mode, options);
                            writer.WriteRaw(GetSpan_TeamSize());
                            // TeamSizeMode is likewise written through its resolved formatter.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.TeamSizeMode>(formatterResolver).Serialize(ref writer, value.TeamSize, options);
                            writer.WriteRaw(GetSpan_TeamId());
                            // Writes TeamId straight to the writer as an integer; Deserialize
                            // reads it back with ReadInt32.
                            writer.Write(value.TeamId);
                        }

                        /// <summary>
                        /// Rebuilds a MatchAssigned from a map whose entries may arrive in any
                        /// order.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.MatchAssigned Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.MatchAssigned();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                    reader.Skip();
                                    continue;
                                    // Only Mode has a four-byte key.
                                    case 4:
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 1701080909UL) goto FAIL;

                                    ____result.Mode = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.GameMode>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                    // PlayerId and TeamSize share eight-byte keys, so the GetKey
                                    // value picks one. Their value types differ: a string for
                                    // PlayerId, a TeamSizeMode enum for TeamSize.
                                    case 8:
                                    switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                    {
                                        default: goto FAIL;
                                        
                                        case 7226432857246362704UL:
                                        ____result.PlayerId = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                        case 7312272752027723092UL:
                                        ____result.TeamSize = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.TeamSizeMode>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                    }

                                    break;
                                    // The single seven-byte key is MatchId.
                                    case 7:
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 28228210365063501UL) goto FAIL;

                                    ____result.MatchId = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                    // The single six-byte key is TeamId, read as a 32-bit integer.
                                    case 6:
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 110266530489684UL) goto FAIL;

                                    ____result.TeamId = reader.ReadInt32();
                                    break;
                                }
                            }

                            // Undoes the DepthStep once all entries have been read.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Writes a MatchEnded as a map of three entries and reads it back. Its Reason
                    /// key has the same bytes as LoginResult's Reason key, but here it carries a
                    /// MatchEndReason enum rather than a string.
                    /// </summary>
                    internal sealed class MatchEndedFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.MatchEnded>
                    {

                        /// <summary>
                        /// Holds one header byte plus seven key bytes, the same bytes the other
                        /// match formatters use for this key.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() { return new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 }; }

                        /// <summary>
                        /// Holds one header byte plus six key bytes, matching the length-6 case.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Reason() { return new byte[7] { 166, 82, 101, 97, 115, 111, 110 }; }

                        /// <summary>
                        /// Its eleven bytes are one header byte plus ten key bytes. The length-10
                        /// case compares against it with the header sliced off.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_WinnerTeam() { return new byte[11] { 170, 87, 105, 110, 110, 101, 114, 84, 101, 97, 109 }; }

                        /// <summary>
                        /// A null message becomes nil. Otherwise MatchId is written as a string,
                        /// Reason through the resolved enum formatter, and WinnerTeam directly as
                        /// an integer.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.MatchEnded value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            
                            var formatterResolver = options.Resolver;
                            // Three pairs follow, and the count must keep matching them.
                            writer.WriteMapHeader(3);
                            writer.WriteRaw(GetSpan_MatchId());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.MatchId, options);
                            writer.WriteRaw(GetSpan_Reason());
                            // The MatchEndReason formatter comes from the resolver, and that
                            // formatter decides the enum's encoding.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.MatchEndReason>(formatterResolver).Serialize(ref writer, value.Reason, options);
                            writer.WriteRaw(GetSpan_WinnerTeam());
                            // Writes WinnerTeam directly as an integer, read back with ReadInt32.
                            writer.Write(value.WinnerTeam);
                        }

                        /// <summary>
                        /// Rebuilds a MatchEnded. Each key length maps to one property, so each
                        /// case needs a single check.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.MatchEnded Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.MatchEnded();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                    reader.Skip();
                                    continue;
                                    // The single seven-byte key maps to MatchId.
                                    case 7:
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 28228210365063501UL) goto FAIL;

                                    ____result.MatchId = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                    // Uses the same six-byte constant as the string Reason in
                                    // LoginResult, but the value is decoded as MatchEndReason
                                    // here.
                                    case 6:
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 121424956187986UL) goto FAIL;

                                    ____result.Reason = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.MatchEndReason>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                    // A ten-byte key is checked by full byte comparison against
                                    // the stored span minus its header byte: 11 − 1 = 10.
                                    case 10:
                                    if(!global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_WinnerTeam().Slice(1))) goto FAIL;

                                    // Expects an integer that fits in 32 bits.
                                    ____result.WinnerTeam = reader.ReadInt32();
                                    break;
                                }
                            }

                            // Restores the depth raised at entry.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Writes a MatchResult as a map of four entries and reads it back. Scores and
                    /// Players are arrays of snapshot objects, handled by array formatters from the
                    /// resolver, which in turn read each element through that element type's
                    /// formatter.
                    /// </summary>
                    internal sealed class MatchResultFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.MatchResult>
                    {

                        /// <summary>
                        /// Holds one header byte plus seven key bytes, so this key shares the
                        /// length-7 case with Players.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() { return new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 }; }

                        /// <summary>
                        /// Its eleven bytes are one header byte plus ten key bytes, compared byte
                        /// for byte in the length-10 case.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_WinnerTeam() { return new byte[11] { 170, 87, 105, 110, 110, 101, 114, 84, 101, 97, 109 }; }

                        /// <summary>
                        /// Holds one header byte plus six key bytes, the only six-byte key here.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Scores() { return new byte[7] { 166, 83, 99, 111, 114, 101, 115 }; }

                        /// <summary>
                        /// Holds one header byte plus seven key bytes; it is told apart from
                        /// MatchId by the GetKey value.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Players() { return new byte[8] { 167, 80, 108, 97, 121, 101, 114, 115 }; }

                        /// <summary>
                        /// A null result becomes nil. Otherwise MatchId, WinnerTeam, Scores and
                        /// Players are written in that order, giving four pairs.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.MatchResult value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            
                            var formatterResolver = options.Resolver;
                            // Four pairs follow, and this count has to match them.
                            writer.WriteMapHeader(4);
                            writer.WriteRaw(GetSpan_MatchId());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.MatchId, options);
                            writer.WriteRaw(GetSpan_WinnerTeam());
                            writer.Write(value.WinnerTeam);
                            writer.WriteRaw(GetSpan_Scores());
                            // The resolved array formatter writes the whole Scores array,
                            // including the header for its length, so a null array goes out as
                            // nil.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.TeamScoreSnapshot[]>(formatterResolver).Serialize(ref writer, value.Scores, options);
                            writer.WriteRaw(GetSpan_Players());
                            // Players is written the same way, each element going through the
                            // PlayerSnapshot formatter from the resolver.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.PlayerSnapshot[]>(formatterResolver).Serialize(ref writer, value.Players, options);
                        }

                        /// <summary>
                        /// Rebuilds a MatchResult. The two array properties are read through
                        /// resolved formatters, which track their own nesting depth inside this
                        /// object's depth step.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.MatchResult Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.MatchResult();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                    reader.Skip();
                                    continue;
                                    // MatchId and Players both have seven-byte keys, so the GetKey
                                    // value chooses between them.
                                    case 7:
                                    switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                    {
                                        default: goto FAIL;
                                        
                                        case 28228210365063501UL:
                                        ____result.MatchId = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                        // The second seven-byte key fills Players with an array of
                                        // snapshots.
                                        case 32495402475416656UL:
                                        ____result.Players = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.PlayerSnapshot[]>(formatterResolver).Deserialize(ref reader, options);
                                        break;
                                    }

                                    break;
                                    // A ten-byte key is matched by comparing bytes with the
                                    // WinnerTeam span after its header byte.
                                    case 10:
                                    if(!global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_WinnerTeam().Slice(1))) goto FAIL;

                                    ____result.WinnerTeam = reader.ReadInt32();
                                    break;
                                    // The single six-byte key is Scores, read as an array of
                                    // TeamScoreSnapshot.
                                    case 6:
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 126879548793683UL) goto FAIL;

                                    ____result.Scores = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.TeamScoreSnapshot[]>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                }
                            }

                            // Undoes the depth step once the loop has read every entry.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    /// <summary>
                    /// Writes a MatchStarted as a map of three entries and reads it back.
                    /// CountdownSeconds has the longest key in the document, so it is matched by
                    /// byte comparison.
                    /// </summary>
                    internal sealed class MatchStartedFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.MatchStarted>
                    {

                        /// <summary>
                        /// Holds one header byte plus seven key bytes, matching the length-7 case.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() { return new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 }; }

                        /// <summary>
                        /// Holds one header byte plus four key bytes, matching the length-4 case.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Mode() { return new byte[5] { 164, 77, 111, 100, 101 }; }

                        /// <summary>
                        /// Its seventeen bytes are one header byte plus sixteen key bytes: 17 − 1 =
                        /// 16, which is the length the length-16 case expects.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_CountdownSeconds() { return new byte[17] { 176, 67, 111, 117, 110, 116, 100, 111, 119, 110, 83, 101, 99, 111, 110, 100, 115 }; }

                        /// <summary>
                        /// A null message becomes nil. Otherwise MatchId, Mode and CountdownSeconds
                        /// are written, giving three pairs.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.MatchStarted value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            // Three pairs follow, and this count must match them.
                            writer.WriteMapHeader(3);
                            writer.WriteRaw(GetSpan_MatchId());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.MatchId, options);
                            writer.WriteRaw(GetSpan_Mode());
                            // GameMode goes through its resolved formatter, the same one
                            // MatchAssigned uses for its Mode key.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.GameMode>(formatterResolver).Serialize(ref writer, value.Mode, options);
                            writer.WriteRaw(GetSpan_CountdownSeconds());
                            // Writes CountdownSeconds directly as an integer, read back with
                            // ReadInt32.
                            writer.Write(value.CountdownSeconds);
                        }

                        /// <summary>
                        /// Rebuilds a MatchStarted. Each key length maps to exactly one property,
                        /// so every case is a single check.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.MatchStarted Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var ____result = new global::DorneZa.Shared.Protocol.MatchStarted();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    default:
                                    FAIL:
                                    reader.Skip();
                                    continue;
                                    // The seven-byte key must match the MatchId constant;
                                    // otherwise its value is skipped.
                                    case 7:
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 28228210365063501UL) goto FAIL;

                                    ____result.MatchId = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                    // The four-byte key must match the Mode constant.
                                    case 4:
                                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) != 1701080909UL) goto FAIL;

                                    ____result.Mode = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.GameMode>(formatterResolver).Deserialize(ref reader, options);
                                    break;
                                    // Compares all sixteen key bytes against the stored span with
                                    // its header byte removed.
                                    case 16:
                                    if(!global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_CountdownSeconds().Slice(1))) goto FAIL;

                                    // Expects an integer that fits in 32 bits.
                                    ____result.CountdownSeconds = reader.ReadInt32();
                                    break;
                                }
                            }

                            // Restores the depth taken at entry before returning.
                            reader.Depth--;
                            return ____result;
                        }
                    }

                    internal sealed partial class MsgPingFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.MsgPing>
                    {
                        /// <summary>
                        /// Writes a MsgPing as an array, not a map, so no keys are sent. Position 0
                        /// holds ClientTimeMs and position 1 holds Text, which means the order of
                        /// these writes is the wire contract, and reordering them would swap what a
                        /// reader sees.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.MsgPing value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }
                            
                            var formatterResolver = options.Resolver;
                            // The array length of 2 must match the two values written below.
                            writer.WriteArrayHeader(2);
                            // Written straight to the writer, with the overload chosen by
                            // ClientTimeMs's declared type.
                            writer.Write(value.ClientTimeMs);
                            // Text goes through the resolved string formatter, which writes a null
                            // string as nil.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Text, options);
                        }
                    }
                }
            }
        }
    }
}

#pragma warning restore 168, 219, 414, 618
#pragma warning restore 1591
