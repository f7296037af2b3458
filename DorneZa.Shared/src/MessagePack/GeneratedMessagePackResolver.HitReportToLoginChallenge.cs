/*
 * Converts protocol message objects to and from MessagePack maps keyed by property-name strings,
 * with one nested formatter class per message type inside the resolver. Serialize writes nil for a
 * null object; otherwise it writes a map header with a fixed pair count, then each key as
 * pre-encoded raw bytes followed by its value. Deserialize reverses this. After a nil check and a
 * depth step it reads the map header and matches each key first by length, then by integer chunks
 * of its bytes. It assigns the matched property, skips values under unknown keys, and finally
 * restores the depth.
 */
using System;
using System.Buffers;
using System.Runtime.CompilerServices;
using MessagePack;
using DorneZa.Shared.Protocol;


#pragma warning disable SA1300
#pragma warning disable SA1312
#pragma warning disable SA1403
// ReSharper disable once CheckNamespace

namespace MessagePack
{
    internal partial class GeneratedMessagePackResolver : IFormatterResolver
    {
        internal partial class DorneZa
        {
            internal partial class Shared
            {
                internal partial class Protocol
                {
                    internal sealed partial class HitReportFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.HitReport>
                    {

                        /// <summary>
                        /// Returns null for a nil token. Otherwise it builds a HitReport whose
                        /// properties keep their constructor defaults unless a matching key appears
                        /// in the map. Only one key is recognised here, so every other pair is read
                        /// past without effect, which lets senders add fields without breaking this
                        /// reader.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.HitReport Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // TryReadNil consumes the token only when it is nil, so a non-nil
                            // value is left in place for ReadMapHeader to read.
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            // DepthStep raises the reader's nesting depth and throws once the
                            // configured maximum is exceeded, which bounds recursion on deeply
                            // nested input; it is paired with the decrement just before the
                            // return.
                            options.Security.DepthStep(ref reader);
                            // The resolver is looked up once and reused for every nested value
                            // formatter in the loop.
                            var formatterResolver = options.Resolver;
                            // The header gives the number of key/value pairs to read, so the loop
                            // runs exactly that many times; a zero-length map yields an object
                            // with only default values.
                            var length = reader.ReadMapHeader();
                            // The object is created before the loop so each recognised key assigns
                            // in place; if a key repeats in the map, the later value overwrites
                            // the earlier one.
                            var result = new global::DorneZa.Shared.Protocol.HitReport();

                            for (int i = 0; i < length; i++)
                            {
                                // ReadStringSpan reads the key as a span over its UTF-8 bytes
                                // without allocating a string, and the span is then consumed by
                                // GetKey.
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                // Switching on byte length first rejects most unknown keys
                                // cheaply; any length without a case falls straight through to
                                // Skip.
                                switch (stringKey.Length)
                                {
                                    case 6:
                                        // GetKey takes up to eight bytes from the front of the
                                        // span, returns them packed into one unsigned integer and
                                        // advances the span, so a six-byte key is matched in a
                                        // single comparison.
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 127978876068180uL)
                                        {
                                            // The value is read through the resolver's string
                                            // formatter, so a nil value on the wire becomes null
                                            // here.
                                            result.Target = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                            // Continue bypasses the Skip below, because the value
                                            // has already been consumed; skipping again would
                                            // swallow the next key and misalign the rest of the
                                            // map.
                                            continue;
                                        }

                                        // A key of the right length but the wrong bytes leaves the
                                        // switch and its value is skipped like any unknown key.
                                        break;
                                }

                                // Skip reads past the entire value under an unrecognised key,
                                // including any nested map or array, so the next iteration starts
                                // on a key.
                                reader.Skip();
                            }

                            // Undoes the earlier DepthStep so sibling values read after this
                            // object are measured from the parent's depth.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles a three-pair map of a string, an int and a string; Serialize writes
                    /// the pairs in a fixed order, while Deserialize accepts them in any order.
                    /// </summary>
                    internal sealed class KdfHintFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.KdfHint>
                    {
                        /// <summary>
                        /// Each GetSpan method returns one complete map key already in MessagePack
                        /// string form, sized as one header byte plus the key bytes (1 + n).
                        /// Serialize can therefore copy it with WriteRaw instead of encoding a
                        /// string on every call.
                        /// </summary>
                        private static ReadOnlySpan<byte> GetSpan_Alg() => new byte[1 + 3] { 163, 65, 108, 103 };

                        private static ReadOnlySpan<byte> GetSpan_Iter() => new byte[1 + 4] { 164, 73, 116, 101, 114 };

                        private static ReadOnlySpan<byte> GetSpan_SaltB64() => new byte[1 + 7] { 167, 83, 97, 108, 116, 66, 54, 52 };

                        /// <summary>
                        /// Writes nil for a null value, otherwise a map whose keys come from the
                        /// GetSpan methods and whose values come from the object's properties.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.KdfHint value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                // Writing nil rather than nothing keeps the surrounding
                                // container's element count correct when this object sits inside a
                                // parent map or array.
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            // The pair count must equal the number of key/value pairs written
                            // below; changing one without the other makes readers misread whatever
                            // follows this object.
                            writer.WriteMapHeader(3);
                            // WriteRaw copies bytes verbatim and adds no header of its own, so
                            // each span must already be a valid encoded string.
                            writer.WriteRaw(GetSpan_Alg());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Alg, options);
                            writer.WriteRaw(GetSpan_Iter());
                            // Write(int) chooses the smallest integer encoding that holds the
                            // value, so small counts take a single byte and large ones up to five.
                            writer.Write(value.Iter);
                            writer.WriteRaw(GetSpan_SaltB64());
                            // The library's string formatter writes nil for a null string, so a
                            // missing salt still produces a well-formed pair.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.SaltB64, options);
                        }

                        /// <summary>
                        /// Reads keys of lengths 3, 4 and 7; since none exceed eight bytes, each is
                        /// matched with a single GetKey call.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.KdfHint Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.KdfHint();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    // Each of the three lengths belongs to only one known key, so
                                    // every case needs just one comparison rather than a nested
                                    // switch.
                                    case 3:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 6777921uL)
                                        {
                                            result.Alg = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                            continue;
                                        }

                                        break;
                                    case 4:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 1919251529uL)
                                        {
                                            // ReadInt32 throws if the token is not an integer or
                                            // the stored integer does not fit in an int, so
                                            // oversized input fails here instead of wrapping.
                                            result.Iter = reader.ReadInt32();
                                            continue;
                                        }

                                        break;
                                    case 7:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 14696357837955411uL)
                                        {
                                            result.SaltB64 = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                            continue;
                                        }

                                        break;
                                }

                                // Values under keys that matched no case, or matched a length but
                                // not the bytes, are skipped whole.
                                reader.Skip();
                            }

                            // Restores the depth raised by DepthStep before returning on the
                            // normal path.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles a three-pair map of string identifiers; all three values go through
                    /// the resolver's string formatter in both directions.
                    /// </summary>
                    internal sealed class KillEventFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.KillEvent>
                    {
                        private static ReadOnlySpan<byte> GetSpan_MatchId() => new byte[1 + 7] { 167, 77, 97, 116, 99, 104, 73, 100 };

                        /// <summary>
                        /// This key and the next span are both fourteen bytes long, which is why
                        /// Deserialize needs a two-step match for them.
                        /// </summary>
                        private static ReadOnlySpan<byte> GetSpan_KillerPlayerId() => new byte[1 + 14] { 174, 75, 105, 108, 108, 101, 114, 80, 108, 97, 121, 101, 114, 73, 100 };

                        private static ReadOnlySpan<byte> GetSpan_VictimPlayerId() => new byte[1 + 14] { 174, 86, 105, 99, 116, 105, 109, 80, 108, 97, 121, 101, 114, 73, 100 };

                        /// <summary>
                        /// Nil for null; otherwise three pairs in the order of the GetSpan methods,
                        /// each value as a string or nil.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.KillEvent value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            // Three pairs follow; keep this count in step with the
                            // WriteRaw/Serialize pairs below.
                            writer.WriteMapHeader(3);
                            writer.WriteRaw(GetSpan_MatchId());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.MatchId, options);
                            writer.WriteRaw(GetSpan_KillerPlayerId());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.KillerPlayerId, options);
                            writer.WriteRaw(GetSpan_VictimPlayerId());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.VictimPlayerId, options);
                        }

                        /// <summary>
                        /// Dispatches on key lengths 7 and 14; the 14-byte keys are split across
                        /// two GetKey calls because one call covers at most eight bytes.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.KillEvent Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.KillEvent();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    case 7:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 28228210365063501uL)
                                        {
                                            result.MatchId = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                            continue;
                                        }

                                        break;
                                    // For a 14-byte key, the first GetKey consumes eight bytes and
                                    // the second consumes the remaining six.
                                    case 14:
                                        // The outer switch uses the first eight bytes to tell the
                                        // two 14-byte keys apart before the remaining bytes are
                                        // checked.
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 7804863934169377099uL:
                                                // Both branches test the remainder against the same
                                                // constant, so the two keys differ only in their
                                                // first eight bytes and share their last six.
                                                if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 110266614643041uL)
                                                {
                                                    result.KillerPlayerId = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                                    continue;
                                                }

                                                break;
                                            case 7804858453924735318uL:
                                                if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 110266614643041uL)
                                                {
                                                    result.VictimPlayerId = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                                    continue;
                                                }

                                                break;
                                        }

                                        // An unmatched 14-byte key, at either the first or second
                                        // chunk, reaches this break and then Skip.
                                        break;
                                }

                                // Skip also covers any value whose type differs from what a known
                                // key expects only if the key itself did not match; a matched key
                                // with a wrong-typed value makes the string formatter throw
                                // instead.
                                reader.Skip();
                            }

                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles a two-pair map holding a string and a bool.
                    /// </summary>
                    internal sealed class KillReportFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.KillReport>
                    {
                        private static ReadOnlySpan<byte> GetSpan_Target() => new byte[1 + 6] { 166, 84, 97, 114, 103, 101, 116 };

                        private static ReadOnlySpan<byte> GetSpan_WasWin() => new byte[1 + 6] { 166, 87, 97, 115, 87, 105, 110 };

                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.KillReport value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            // Two pairs follow: one string value and one boolean value.
                            writer.WriteMapHeader(2);
                            writer.WriteRaw(GetSpan_Target());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Target, options);
                            writer.WriteRaw(GetSpan_WasWin());
                            // A bool is written as a single MessagePack true or false byte.
                            writer.Write(value.WasWin);
                        }

                        /// <summary>
                        /// Both recognised keys are six bytes long, so length alone cannot separate
                        /// them and the packed key value decides.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.KillReport Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.KillReport();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    case 6:
                                        // Because both keys fit in one GetKey call, a single
                                        // switch on the packed value picks the property with no
                                        // second chunk.
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 127978876068180uL:
                                                result.Target = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                                continue;
                                            case 121398717800791uL:
                                                // ReadBoolean throws if the token is not a boolean,
                                                // so a wrongly typed value aborts the whole read
                                                // instead of being skipped.
                                                result.WasWin = reader.ReadBoolean();
                                                continue;
                                        }

                                        break;
                                }

                                reader.Skip();
                            }

                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles a six-pair map of one string and five int counters, and is used both
                    /// directly and as the element type of a leaderboard row array.
                    /// </summary>
                    internal sealed class LeaderboardEntryFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LeaderboardEntry>
                    {
                        private static ReadOnlySpan<byte> GetSpan_Username() => new byte[1 + 8] { 168, 85, 115, 101, 114, 110, 97, 109, 101 };

                        private static ReadOnlySpan<byte> GetSpan_Kills() => new byte[1 + 5] { 165, 75, 105, 108, 108, 115 };

                        private static ReadOnlySpan<byte> GetSpan_Deaths() => new byte[1 + 6] { 166, 68, 101, 97, 116, 104, 115 };

                        private static ReadOnlySpan<byte> GetSpan_Hits() => new byte[1 + 4] { 164, 72, 105, 116, 115 };

                        private static ReadOnlySpan<byte> GetSpan_Wins() => new byte[1 + 4] { 164, 87, 105, 110, 115 };

                        private static ReadOnlySpan<byte> GetSpan_Losses() => new byte[1 + 6] { 166, 76, 111, 115, 115, 101, 115 };

                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.LeaderboardEntry value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            // Six pairs follow: Username, then the five counters in a fixed order.
                            writer.WriteMapHeader(6);
                            writer.WriteRaw(GetSpan_Username());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Username, options);
                            writer.WriteRaw(GetSpan_Kills());
                            // Each counter uses the compact integer encoding, so zero and small
                            // values take one byte.
                            writer.Write(value.Kills);
                            writer.WriteRaw(GetSpan_Deaths());
                            writer.Write(value.Deaths);
                            writer.WriteRaw(GetSpan_Hits());
                            writer.Write(value.Hits);
                            writer.WriteRaw(GetSpan_Wins());
                            writer.Write(value.Wins);
                            writer.WriteRaw(GetSpan_Losses());
                            writer.Write(value.Losses);
                        }

                        /// <summary>
                        /// Dispatches on key lengths 8, 5, 6 and 4; the case order here is
                        /// unrelated to the order in which keys appear on the wire.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.LeaderboardEntry Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.LeaderboardEntry();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    case 8:
                                        // Username is the only eight-byte key, so a single
                                        // comparison decides it.
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 7308604897285731157uL)
                                        {
                                            result.Username = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                            continue;
                                        }

                                        break;
                                    case 5:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 495740283211uL)
                                        {
                                            result.Kills = reader.ReadInt32();
                                            continue;
                                        }

                                        break;
                                    case 6:
                                        // Deaths and Losses share a length of six and are
                                        // distinguished by the packed key value alone.
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 126892466332996uL:
                                                // Counters are read as int and throw on values out
                                                // of int range; no sign or range check is applied,
                                                // so negative counts pass through as read.
                                                result.Deaths = reader.ReadInt32();
                                                continue;
                                            case 126879565836108uL:
                                                result.Losses = reader.ReadInt32();
                                                continue;
                                        }

                                        break;
                                    case 4:
                                        // Hits and Wins share a length of four and are
                                        // distinguished the same way.
                                        switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 1937008968uL:
                                                result.Hits = reader.ReadInt32();
                                                continue;
                                            case 1936615767uL:
                                                result.Wins = reader.ReadInt32();
                                                continue;
                                        }

                                        break;
                                }

                                // Keys outside these six are skipped, and any counter absent from
                                // the map keeps its constructor default.
                                reader.Skip();
                            }

                            // Restores the depth so the next element of an enclosing array is
                            // checked from the array's level.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles a one-pair map carrying an int, so no resolver lookup is needed in
                    /// either direction.
                    /// </summary>
                    internal sealed class LeaderboardRequestFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LeaderboardRequest>
                    {
                        private static ReadOnlySpan<byte> GetSpan_Limit() => new byte[1 + 5] { 165, 76, 105, 109, 105, 116 };

                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.LeaderboardRequest value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            // The single pair is written with primitive writer calls only, which
                            // is why no resolver is fetched here.
                            writer.WriteMapHeader(1);
                            writer.WriteRaw(GetSpan_Limit());
                            writer.Write(value.Limit);
                        }

                        /// <summary>
                        /// Returns a default-constructed request when the map is empty or lacks the
                        /// expected key.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.LeaderboardRequest Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            // The resolver is not read here either, since the only value is a
                            // primitive int.
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.LeaderboardRequest();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    case 5:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 499984984396uL)
                                        {
                                            // The value is stored as read, with no lower or upper
                                            // bound, so zero or negative limits reach the caller
                                            // unchanged.
                                            result.Limit = reader.ReadInt32();
                                            continue;
                                        }

                                        break;
                                }

                                reader.Skip();
                            }

                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles a one-pair map whose value is an array of leaderboard entries.
                    /// </summary>
                    internal sealed class LeaderboardSnapshotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LeaderboardSnapshot>
                    {
                        private static ReadOnlySpan<byte> GetSpan_Rows() => new byte[1 + 4] { 164, 82, 111, 119, 115 };

                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.LeaderboardSnapshot value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            writer.WriteMapHeader(1);
                            writer.WriteRaw(GetSpan_Rows());
                            // The array formatter comes from the resolver, and
                            // GetFormatterWithVerify throws if none is registered; each element is
                            // then written by whatever formatter the resolver supplies for the
                            // entry type.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.LeaderboardEntry[]>(formatterResolver).Serialize(ref writer, value.Rows, options);
                        }

                        /// <summary>
                        /// Reads the single array-valued key; other keys, including any that a
                        /// newer sender might add, are skipped.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.LeaderboardSnapshot Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            // The depth step matters more here because the array's elements are
                            // maps themselves, and each nested Deserialize steps one level deeper.
                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.LeaderboardSnapshot();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    case 4:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 1937207122uL)
                                        {
                                            // A nil array value leaves Rows null, and an empty
                                            // array yields a zero-length array, so callers see two
                                            // distinct empty cases.
                                            result.Rows = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.LeaderboardEntry[]>(formatterResolver).Deserialize(ref reader, options);
                                            continue;
                                        }

                                        break;
                                }

                                reader.Skip();
                            }

                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles a one-pair map carrying a string identifier.
                    /// </summary>
                    internal sealed class LeaveMatchRequestFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LeaveMatchRequest>
                    {
                        /// <summary>
                        /// These bytes are identical to the identifier key span in the kill-event
                        /// formatter; each formatter keeps its own copy.
                        /// </summary>
                        private static ReadOnlySpan<byte> GetSpan_MatchId() => new byte[1 + 7] { 167, 77, 97, 116, 99, 104, 73, 100 };

                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.LeaveMatchRequest value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            writer.WriteMapHeader(1);
                            writer.WriteRaw(GetSpan_MatchId());
                            // A null identifier is written as nil by the string formatter rather
                            // than omitted, so the pair count stays one.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.MatchId, options);
                        }

                        /// <summary>
                        /// Reads the identifier and ignores every other key.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.LeaveMatchRequest Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.LeaveMatchRequest();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    case 7:
                                        // The constant matches the one used for the identifier key
                                        // in the kill-event formatter, since both keys are the
                                        // same bytes.
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 28228210365063501uL)
                                        {
                                            result.MatchId = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                            continue;
                                        }

                                        break;
                                }

                                reader.Skip();
                            }

                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles a two-pair map of a bool flag and a string.
                    /// </summary>
                    internal sealed class LeaveMatchResultFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LeaveMatchResult>
                    {
                        /// <summary>
                        /// A two-byte key, so its span is three bytes in total.
                        /// </summary>
                        private static ReadOnlySpan<byte> GetSpan_Ok() => new byte[1 + 2] { 162, 79, 107 };

                        private static ReadOnlySpan<byte> GetSpan_Reason() => new byte[1 + 6] { 166, 82, 101, 97, 115, 111, 110 };

                        /// <summary>
                        /// Nil for null; otherwise the flag first, then the string, which may
                        /// itself be nil.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.LeaveMatchResult value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            // Two pairs follow, and the count must change if a property is added
                            // to the written set.
                            writer.WriteMapHeader(2);
                            writer.WriteRaw(GetSpan_Ok());
                            writer.Write(value.Ok);
                            writer.WriteRaw(GetSpan_Reason());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Reason, options);
                        }

                        /// <summary>
                        /// Dispatches on lengths 2 and 6, each tied to one key.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.LeaveMatchResult Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.LeaveMatchResult();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    case 2:
                                        // Two bytes fit easily in one GetKey chunk, so the packed
                                        // value is a small number compared directly.
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 27471uL)
                                        {
                                            result.Ok = reader.ReadBoolean();
                                            continue;
                                        }

                                        break;
                                    case 6:
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 121424956187986uL)
                                        {
                                            // A nil string on the wire leaves the property null.
                                            result.Reason = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                            continue;
                                        }

                                        break;
                                }

                                reader.Skip();
                            }

                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Handles a one-pair map carrying a string.
                    /// </summary>
                    internal sealed class LoginBeginFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LoginBegin>
                    {
                        /// <summary>
                        /// The same key bytes appear in the leaderboard-entry and login-challenge
                        /// formatters.
                        /// </summary>
                        private static ReadOnlySpan<byte> GetSpan_Username() => new byte[1 + 8] { 168, 85, 115, 101, 114, 110, 97, 109, 101 };

                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.LoginBegin value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            writer.WriteMapHeader(1);
                            writer.WriteRaw(GetSpan_Username());
                            // The value may be null, in which case nil is written in its place.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Username, options);
                        }

                        /// <summary>
                        /// Reads the single string key; a map without it yields an object whose
                        /// property is left at its default.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.LoginBegin Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.LoginBegin();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch (stringKey.Length)
                                {
                                    case 8:
                                        // The constant equals the one used for the same key in the
                                        // leaderboard-entry formatter.
                                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 7308604897285731157uL)
                                        {
                                            result.Username = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                                            continue;
                                        }

                                        break;
                                }

                                reader.Skip();
                            }

                            reader.Depth--;
                            return result;
                        }
                    }

                    internal sealed partial class LoginChallengeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.LoginChallenge>
                    {
                        /// <summary>
                        /// Key spans for the five pairs that Serialize writes, in the order they
                        /// are used.
                        /// </summary>
                        private static ReadOnlySpan<byte> GetSpan_Ok() => new byte[1 + 2] { 162, 79, 107 };

                        private static ReadOnlySpan<byte> GetSpan_Username() => new byte[1 + 8] { 168, 85, 115, 101, 114, 110, 97, 109, 101 };

                        private static ReadOnlySpan<byte> GetSpan_Kdf() => new byte[1 + 3] { 163, 75, 100, 102 };

                        private static ReadOnlySpan<byte> GetSpan_NonceB64() => new byte[1 + 8] { 168, 78, 111, 110, 99, 101, 66, 54, 52 };

                        private static ReadOnlySpan<byte> GetSpan_Reason() => new byte[1 + 6] { 166, 82, 101, 97, 115, 111, 110 };

                        /// <summary>
                        /// Writes nil for null; otherwise a five-pair map of a bool, a string, a
                        /// nested object and two more strings, in a fixed order.
                        /// </summary>
                        public void Serialize(ref MessagePackWriter writer, global::DorneZa.Shared.Protocol.LoginChallenge value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if (value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            // Five pairs follow, one of which is itself a whole map, and the count
                            // covers only this level.
                            writer.WriteMapHeader(5);
                            writer.WriteRaw(GetSpan_Ok());
                            // The flag is written first as a single boolean byte.
                            writer.Write(value.Ok);
                            writer.WriteRaw(GetSpan_Username());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Username, options);
                            writer.WriteRaw(GetSpan_Kdf());
                            // The nested value's formatter is taken from the resolver, and its
                            // whole encoding is written inline as this pair's value. A reader must
                            // therefore descend into it or skip it as one unit.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.KdfHint>(formatterResolver).Serialize(ref writer, value.Kdf, options);
                            writer.WriteRaw(GetSpan_NonceB64());
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.NonceB64, options);
                            writer.WriteRaw(GetSpan_Reason());
                            // The last pair is a string that the string formatter writes as nil
                            // when the property is null.
                            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Reason, options);
                        }
                    }
                }
            }
        }
    }
}


#pragma warning restore SA1300
#pragma warning restore SA1312
#pragma warning restore SA1403
