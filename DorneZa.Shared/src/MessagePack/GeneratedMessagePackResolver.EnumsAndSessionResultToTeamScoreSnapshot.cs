/*
 * Converts the protocol's enums and several message classes to and from MessagePack. Each enum
 * formatter writes its value as a plain Int32 and casts the Int32 back on read, with no key or map
 * around it. Each class formatter writes nil for a null instance; otherwise it writes a map whose
 * header count equals the number of key/value pairs that follow, with every key copied from a
 * pre-encoded byte span. String, enum and array members go through options.Resolver, while numeric
 * and boolean members go straight to the writer. Reading creates a fresh instance, accepts the map
 * entries in any order, narrows each key by its byte length before comparing it, assigns the
 * matching member and skips unknown values; every formatter that walks a map brackets the walk
 * with DepthStep and Depth--.
 */
#pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
#pragma warning disable CS8632 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.
#pragma warning disable SA1129 // Do not use default value type constructor
#pragma warning disable SA1202 // Elements should be ordered by access
#pragma warning disable SA1203 // Constants should appear before fields
#pragma warning disable SA1204 // Static members should appear before non-static members
#pragma warning disable SA1210 // Using directives should be ordered alphabetically by namespace
#pragma warning disable SA1403 // File may only contain a single namespace
#pragma warning disable SA1649 // File name should match first type name

using System;
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

#pragma warning disable CS8600, CS8605, CS8618, CS8631

namespace MessagePack
{
    using global::DorneZa.Shared.Protocol;

    internal partial class GeneratedMessagePackResolver : global::MessagePack.IFormatterResolver
    {
        internal partial class DorneZa
        {
            internal partial class Shared
            {
                internal partial class Protocol
                {
                    /// <summary>
                    /// GameMode travels as one integer token, so both peers must agree on the
                    /// numeric value of every member; member names never reach the wire.
                    /// </summary>
                    internal sealed class GameModeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.GameMode>
                    {
                        /// <summary>
                        /// Only the numeric value matters here. Renaming a member leaves the output
                        /// unchanged, but renumbering one changes the integer written, so data
                        /// written before the change would read back as a different member.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.GameMode value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // The writer chooses the shortest integer encoding that holds the
                            // value, so small member values take very little space in a message.
                            writer.Write((int)value);
                            return;
                        }

                        /// <summary>
                        /// Reads the integer that GameModeFormatter.Serialize wrote and turns it
                        /// back into the enum; nothing else is consumed from the reader.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.GameMode Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // The cast accepts any Int32 without checking it against the declared
                            // members, so a wire value of 99 comes back as (GameMode)99 even if no
                            // member has that value. A token that is not an integer makes
                            // ReadInt32 throw instead.
                            return (global::DorneZa.Shared.Protocol.GameMode)reader.ReadInt32();
                        }

                    }

                    /// <summary>
                    /// MatchEndReason uses the same integer-only scheme as GameModeFormatter, so it
                    /// has the same dependence on stable member numbering between peers.
                    /// </summary>
                    internal sealed class MatchEndReasonFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.MatchEndReason>
                    {
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.MatchEndReason value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // The value is cast to int before writing, so only its number is sent;
                            // there is no header or key around it.
                            writer.Write((int)value);
                            return;
                        }

                        /// <summary>
                        /// Expects a single integer token at the reader's position and consumes
                        /// exactly that token.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.MatchEndReason Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // Any Int32 becomes a MatchEndReason through the cast, whether or not
                            // the enum declares it; a value outside Int32 range, or a non-integer
                            // token, throws from ReadInt32.
                            return (global::DorneZa.Shared.Protocol.MatchEndReason)reader.ReadInt32();
                        }

                    }

                    /// <summary>
                    /// QueueFillMode uses the same integer scheme, so it can appear wherever the
                    /// protocol places this enum without any map wrapping.
                    /// </summary>
                    internal sealed class QueueFillModeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.QueueFillMode>
                    {
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.QueueFillMode value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // Writes the member's numeric value; readers that know a different
                            // numbering of QueueFillMode would pick a different member.
                            writer.Write((int)value);
                            return;
                        }

                        public global::DorneZa.Shared.Protocol.QueueFillMode Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // The integer read is cast unchecked, so unknown numbers pass through
                            // as undeclared QueueFillMode values instead of failing.
                            return (global::DorneZa.Shared.Protocol.QueueFillMode)reader.ReadInt32();
                        }

                    }

                    /// <summary>
                    /// TeamSizeMode is also encoded as its integer value alone, which keeps the
                    /// encoding stable across member renames.
                    /// </summary>
                    internal sealed class TeamSizeModeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.TeamSizeMode>
                    {
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.TeamSizeMode value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // The int cast means that the member's declared number, not its name,
                            // is what travels.
                            writer.Write((int)value);
                            return;
                        }

                        public global::DorneZa.Shared.Protocol.TeamSizeMode Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // Like the other enum readers, this one casts whatever Int32 arrives,
                            // so range checks, if needed, belong to the caller.
                            return (global::DorneZa.Shared.Protocol.TeamSizeMode)reader.ReadInt32();
                        }

                    }

                    /// <summary>
                    /// Uses the same scheme as GameModeFormatter: WeaponKind travels as its integer
                    /// value.
                    /// </summary>
                    internal sealed class WeaponKindFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.WeaponKind>
                    {
                        /// <summary>
                        /// Writes nothing but the integer; ShotEventFormatter reaches WeaponKind
                        /// values through the resolver rather than through this class by name.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.WeaponKind value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // A WeaponKind whose declared value is 2, for example, goes out as the
                            // integer 2 and is read back by the matching Deserialize as the same
                            // member.
                            writer.Write((int)value);
                            return;
                        }

                        /// <summary>
                        /// Consumes one integer token and returns it as a WeaponKind.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.WeaponKind Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // No check against the declared members is made, so an unfamiliar
                            // number from a peer becomes an undeclared WeaponKind value.
                            return (global::DorneZa.Shared.Protocol.WeaponKind)reader.ReadInt32();
                        }

                    }

                    /// <summary>
                    /// Encodes SessionResult as a map with five string keys; reading matches keys
                    /// by content, so key order on the wire does not matter.
                    /// </summary>
                    internal sealed class SessionResultFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.SessionResult?>
                    {
                        /// <summary>
                        /// Each GetSpan_ helper returns the complete encoded key, including a
                        /// leading header byte, so Serialize can copy it with WriteRaw; Deserialize
                        /// compares against Slice(1) because the key bytes it reads no longer
                        /// include that header.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Ok() => new byte[3] { 162, 79, 107 };
                        /// <summary>
                        /// Besides its use in Serialize, this span is the reference for the 11-byte
                        /// key check in Deserialize, which compares bytes directly instead of using
                        /// GetKey.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_DisplayName() => new byte[12] { 171, 68, 105, 115, 112, 108, 97, 121, 78, 97, 109, 101 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Reason() => new byte[7] { 166, 82, 101, 97, 115, 111, 110 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Username() => new byte[9] { 168, 85, 115, 101, 114, 110, 97, 109, 101 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_UserId() => new byte[7] { 166, 85, 115, 101, 114, 73, 100 };

                        /// <summary>
                        /// Writes either nil or a map with exactly five entries, in the fixed order
                        /// shown below.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.SessionResult? value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // A null instance becomes a nil token, which Deserialize turns back
                            // into null through TryReadNil.
                            if(value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            // The resolver is fetched once and reused for the three string
                            // members.
                            var formatterResolver = options.Resolver;
                            // The header count has to equal the number of key/value pairs written
                            // after it. Adding a member without raising this count would make
                            // readers treat the extra key as the start of the next value.
                            writer.WriteMapHeader(5);
                            // WriteRaw copies the bytes unchanged, so the span must already be a
                            // complete encoded key.
                            writer.WriteRaw(GetSpan_Ok());
                            // Ok is written as a boolean token and read back with ReadBoolean.
                            writer.Write(value.Ok);
                            writer.WriteRaw(GetSpan_DisplayName());
                            // Strings go through the resolver's string formatter;
                            // GetFormatterWithVerify throws if the resolver supplies no formatter
                            // for the type.
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.DisplayName, options);
                            writer.WriteRaw(GetSpan_Reason());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Reason, options);
                            writer.WriteRaw(GetSpan_Username());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Username, options);
                            writer.WriteRaw(GetSpan_UserId());
                            // UserId is written directly and read back with ReadInt32, so it has
                            // to fit in 32 bits on the reading side.
                            writer.Write(value.UserId);
                        }

                        /// <summary>
                        /// Builds a SessionResult from a map whose entries may arrive in any order,
                        /// ignoring keys it does not recognise.
                        /// </summary>
                        public global::DorneZa.Shared.Protocol.SessionResult? Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // A nil token produces null, and nothing beyond that token is
                            // consumed.
                            if(reader.TryReadNil())
                            {
                                return null;
                            }

                            // DepthStep raises the reader's depth and throws once the maximum
                            // nesting depth set in options.Security is exceeded; Depth-- near the
                            // end undoes it.
                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            // ReadMapHeader throws if the token is not a map. The entry count
                            // drives the loop, so an empty map leaves every member at the value
                            // the constructor gave it.
                            var length = reader.ReadMapHeader();
                            // The instance exists before any key is read, so absent keys keep
                            // their constructor values, and a key that appears twice is assigned
                            // twice, with the later value winning.
                            var result = new global::DorneZa.Shared.Protocol.SessionResult();

                            for (int i = 0; i < length; i++)
                            {
                                // The key is read as raw bytes, with no string allocated, and the
                                // header that came before it is already consumed.
                                var stringKey =  global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                // Switching on the key length first rules out most keys cheaply.
                                // Only lengths 2, 11, 6 and 8 can match a SessionResult member
                                // here.
                                switch(stringKey.Length)
                                {
                                    case 2:
                                        // GetKey turns the key bytes into a number that is
                                        // compared with a precomputed constant; on a mismatch,
                                        // break leads to the Skip below.
                                        if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 27471UL)
                                        {
                                            result.Ok = reader.ReadBoolean();
                                            // The value has already been consumed, so continue
                                            // jumps past the Skip at the bottom of the loop.
                                            continue;
                                        }
                                        break;
                                    case 11:
                                        // Keys of 11 bytes are compared byte for byte against the
                                        // stored span with its header byte removed.
                                        if(global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_DisplayName().Slice(1)))
                                        {
                                            result.DisplayName = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                            continue;
                                        }
                                        break;
                                    case 6:
                                        // Two six-byte keys share this case, so the key value is
                                        // computed once and a switch chooses between UserId and
                                        // Reason; a six-byte key that matches neither goes to
                                        // Skip.
                                        switch(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 110266614641493UL:
                                                // UserId is read as an Int32 to match how Serialize
                                                // writes it.
                                                result.UserId = reader.ReadInt32();
                                                continue;
                                            case 121424956187986UL:
                                                result.Reason = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                                continue;
                                            default:
                                                break;
                                        }
                                        break;
                                    case 8:
                                        // The only eight-byte key this formatter knows is the one
                                        // for Username.
                                        if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 7308604897285731157UL)
                                        {
                                            result.Username = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                            continue;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // Only reached for unrecognised keys. Skip consumes the whole
                                // value, including any nested map or array, so the next iteration
                                // starts on a key; a three-byte key, for example, hits the default
                                // case and its value is skipped here.
                                reader.Skip();
                            }

                            // Lowers the depth raised by DepthStep, so later sibling objects at
                            // the same level are not counted as nested inside this one.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Encodes SessionResume as a map with a single entry holding the token string.
                    /// </summary>
                    internal sealed class SessionResumeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.SessionResume?>
                    {
                        /// <summary>
                        /// Written verbatim before the token value; Deserialize compares against
                        /// the same key through GetKey.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Token() => new byte[6] { 165, 84, 111, 107, 101, 110 };

                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.SessionResume? value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            // Header count 1 matches the single key/value pair written next.
                            writer.WriteMapHeader(1);
                            writer.WriteRaw(GetSpan_Token());
                            // Token goes through the resolver's string formatter, so the resolver
                            // decides how a null Token is encoded.
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Token, options);
                        }

                        public global::DorneZa.Shared.Protocol.SessionResume? Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            // Nil on the wire gives null, so callers must expect a missing
                            // SessionResume.
                            if(reader.TryReadNil())
                            {
                                return null;
                            }

                            // Raises the depth before walking the map; the matching Depth-- comes
                            // after the loop.
                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            // If no matching key arrives, Token keeps the value the constructor
                            // gave it.
                            var result = new global::DorneZa.Shared.Protocol.SessionResume();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey =  global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch(stringKey.Length)
                                {
                                    // Only five-byte keys can match; every other length falls
                                    // straight to Skip.
                                    case 5:
                                        // Compares the key's numeric form with the constant for
                                        // the token key; a different five-byte key is skipped.
                                        if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 474147942228UL)
                                        {
                                            result.Token = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                            continue;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // Skipping the value of an unrecognised key keeps the reader on a
                                // key boundary for the next entry.
                                reader.Skip();
                            }

                            // Balances the DepthStep above so that nesting depth is tracked
                            // correctly for the caller.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Encodes ShotEvent as a seven-entry map: four coordinate values, two strings
                    /// and a WeaponKind.
                    /// </summary>
                    internal sealed class ShotEventFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ShotEvent?>
                    {
                        /// <summary>
                        /// One-byte keys like this one and the next are matched in the length-1
                        /// case of Deserialize.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_X() => new byte[2] { 161, 88 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Y() => new byte[2] { 161, 89 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_EndX() => new byte[5] { 164, 69, 110, 100, 88 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_EndY() => new byte[5] { 164, 69, 110, 100, 89 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() => new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 };
                        /// <summary>
                        /// The longest key in this formatter; in Deserialize it is checked with
                        /// SequenceEqual at length 15 instead of GetKey.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_ShooterPlayerId() => new byte[16] { 175, 83, 104, 111, 111, 116, 101, 114, 80, 108, 97, 121, 101, 114, 73, 100 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Weapon() => new byte[7] { 166, 87, 101, 97, 112, 111, 110 };

                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.ShotEvent? value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            // Seven pairs follow, and the header has to stay in step with them.
                            writer.WriteMapHeader(7);
                            writer.WriteRaw(GetSpan_X());
                            // The four coordinates are written directly and read back with
                            // ReadSingle.
                            writer.Write(value.X);
                            writer.WriteRaw(GetSpan_Y());
                            writer.Write(value.Y);
                            writer.WriteRaw(GetSpan_EndX());
                            writer.Write(value.EndX);
                            writer.WriteRaw(GetSpan_EndY());
                            writer.Write(value.EndY);
                            writer.WriteRaw(GetSpan_MatchId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.MatchId, options);
                            writer.WriteRaw(GetSpan_ShooterPlayerId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ShooterPlayerId, options);
                            writer.WriteRaw(GetSpan_Weapon());
                            // Weapon goes through the resolver, so whatever formatter the resolver
                            // returns for WeaponKind decides its encoding.
                            formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.WeaponKind>().Serialize(ref writer, value.Weapon, options);
                        }

                        public global::DorneZa.Shared.Protocol.ShotEvent? Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(reader.TryReadNil())
                            {
                                return null;
                            }

                            // Raises the depth before reading; the Weapon read below happens at
                            // this raised depth.
                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            // Members whose keys are missing keep their constructor values.
                            var result = new global::DorneZa.Shared.Protocol.ShotEvent();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey =  global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch(stringKey.Length)
                                {
                                    // Two single-byte keys share this case; one GetKey result
                                    // picks between X and Y.
                                    case 1:
                                        switch(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 88UL:
                                                result.X = reader.ReadSingle();
                                                continue;
                                            case 89UL:
                                                result.Y = reader.ReadSingle();
                                                continue;
                                            default:
                                                break;
                                        }
                                        break;
                                    // EndX and EndY have the same length, so they are told apart
                                    // by the value of the key.
                                    case 4:
                                        switch(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 1482976837UL:
                                                result.EndX = reader.ReadSingle();
                                                continue;
                                            case 1499754053UL:
                                                result.EndY = reader.ReadSingle();
                                                continue;
                                            default:
                                                break;
                                        }
                                        break;
                                    case 7:
                                        // MatchId is the only seven-byte key;
                                        // ServerStateSnapshotFormatter compares its own MatchId
                                        // key with the same constant.
                                        if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 28228210365063501UL)
                                        {
                                            result.MatchId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                            continue;
                                        }
                                        break;
                                    // Fifteen-byte keys are compared byte for byte against the
                                    // ShooterPlayerId span without its header.
                                    case 15:
                                        if(global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_ShooterPlayerId().Slice(1)))
                                        {
                                            result.ShooterPlayerId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                            continue;
                                        }
                                        break;
                                    case 6:
                                        // Weapon is the only six-byte key in ShotEvent.
                                        if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 121424905856343UL)
                                        {
                                            // Reading through the resolver mirrors Serialize, so
                                            // both directions use the same WeaponKind formatter.
                                            result.Weapon = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.WeaponKind>().Deserialize(ref reader, options);
                                            continue;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // Values of unrecognised keys are skipped whole, so extra members
                                // sent by a peer do not break reading.
                                reader.Skip();
                            }

                            // Undoes the DepthStep at the start of Deserialize.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// StatsRequest has no members on the wire, so it is sent as an empty map.
                    /// </summary>
                    internal sealed class StatsRequestFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.StatsRequest?>
                    {
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.StatsRequest? value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            // A header of zero entries is the whole payload for a non-null
                            // instance.
                            writer.WriteMapHeader(0);
                        }

                        public global::DorneZa.Shared.Protocol.StatsRequest? Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(reader.TryReadNil())
                            {
                                return null;
                            }

                            // Skip consumes whatever value is here, including a map of any size,
                            // so any entries a peer adds are discarded rather than read.
                            reader.Skip();
                            // A new instance is returned on every call; only nil yields null.
                            return new global::DorneZa.Shared.Protocol.StatsRequest();
                        }
                    }

                    /// <summary>
                    /// Encodes StatsSnapshot as a five-entry map of counters.
                    /// </summary>
                    internal sealed class StatsSnapshotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.StatsSnapshot?>
                    {
                        private static global::System.ReadOnlySpan<byte> GetSpan_Kills() => new byte[6] { 165, 75, 105, 108, 108, 115 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Deaths() => new byte[7] { 166, 68, 101, 97, 116, 104, 115 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Hits() => new byte[5] { 164, 72, 105, 116, 115 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Wins() => new byte[5] { 164, 87, 105, 110, 115 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Losses() => new byte[7] { 166, 76, 111, 115, 115, 101, 115 };

                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.StatsSnapshot? value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            // Every member is written directly, so this formatter never fetches a
                            // resolver.
                            writer.WriteMapHeader(5);
                            writer.WriteRaw(GetSpan_Kills());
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

                        public global::DorneZa.Shared.Protocol.StatsSnapshot? Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(reader.TryReadNil())
                            {
                                return null;
                            }

                            options.Security.DepthStep(ref reader);
                            // No resolver is fetched because every member is read with ReadInt32.
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.StatsSnapshot();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey =  global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch(stringKey.Length)
                                {
                                    // Wins and Hits are both four-byte keys, told apart by their
                                    // key values.
                                    case 4:
                                        switch(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 1936615767UL:
                                                result.Wins = reader.ReadInt32();
                                                continue;
                                            case 1937008968UL:
                                                result.Hits = reader.ReadInt32();
                                                continue;
                                            default:
                                                break;
                                        }
                                        break;
                                    case 5:
                                        // Five bytes can only match Kills here.
                                        if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 495740283211UL)
                                        {
                                            result.Kills = reader.ReadInt32();
                                            continue;
                                        }
                                        break;
                                    case 6:
                                        // Losses and Deaths share the six-byte length and are
                                        // distinguished by the key value.
                                        switch(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 126879565836108UL:
                                                result.Losses = reader.ReadInt32();
                                                continue;
                                            case 126892466332996UL:
                                                result.Deaths = reader.ReadInt32();
                                                continue;
                                            default:
                                                break;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // Unrecognised keys of any length have their values skipped.
                                reader.Skip();
                            }

                            // Balances the DepthStep before returning.
                            reader.Depth--;
                            return result;
                        }
                    }

                    /// <summary>
                    /// Encodes TeamScoreSnapshot as a three-entry map; ServerStateSnapshotFormatter
                    /// carries arrays of these in its Scores member.
                    /// </summary>
                    internal sealed class TeamScoreSnapshotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.TeamScoreSnapshot?>
                    {
                        private static global::System.ReadOnlySpan<byte> GetSpan_TeamId() => new byte[7] { 166, 84, 101, 97, 109, 73, 100 };
                        /// <summary>
                        /// Holds the same bytes as StatsSnapshotFormatter's Kills span, so both
                        /// formatters write the Kills key identically.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_Kills() => new byte[6] { 165, 75, 105, 108, 108, 115 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_RoundWins() => new byte[10] { 169, 82, 111, 117, 110, 100, 87, 105, 110, 115 };

                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.TeamScoreSnapshot? value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            // Three pairs follow, and the count has to match them.
                            writer.WriteMapHeader(3);
                            writer.WriteRaw(GetSpan_TeamId());
                            writer.Write(value.TeamId);
                            writer.WriteRaw(GetSpan_Kills());
                            writer.Write(value.Kills);
                            writer.WriteRaw(GetSpan_RoundWins());
                            writer.Write(value.RoundWins);
                        }

                        public global::DorneZa.Shared.Protocol.TeamScoreSnapshot? Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(reader.TryReadNil())
                            {
                                return null;
                            }

                            // Raises the depth; when these objects sit inside a
                            // ServerStateSnapshot's Scores array, they count from that object's
                            // raised depth.
                            options.Security.DepthStep(ref reader);
                            var length = reader.ReadMapHeader();
                            var result = new global::DorneZa.Shared.Protocol.TeamScoreSnapshot();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey =  global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch(stringKey.Length)
                                {
                                    case 6:
                                        // Six bytes can only match TeamId in this formatter.
                                        if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 110266530489684UL)
                                        {
                                            result.TeamId = reader.ReadInt32();
                                            continue;
                                        }
                                        break;
                                    case 5:
                                        // Uses the same constant as the Kills branch of
                                        // StatsSnapshotFormatter, because the key bytes are
                                        // identical.
                                        if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 495740283211UL)
                                        {
                                            result.Kills = reader.ReadInt32();
                                            continue;
                                        }
                                        break;
                                    case 9:
                                        // Nine-byte keys are compared byte for byte against the
                                        // RoundWins span without its header.
                                        if(global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_RoundWins().Slice(1)))
                                        {
                                            result.RoundWins = reader.ReadInt32();
                                            continue;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // Values of unknown keys are skipped so the next key is read from
                                // the right place.
                                reader.Skip();
                            }

                            // Lowers the depth raised at the start.
                            reader.Depth--;
                            return result;
                        }
                    }

                    internal sealed partial class ServerStateSnapshotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ServerStateSnapshot?>
                    {
                        /// <summary>
                        /// Sixteen-byte key bytes; Deserialize compares against this span without
                        /// its header using SequenceEqual.
                        /// </summary>
                        private static global::System.ReadOnlySpan<byte> GetSpan_SecondsRemaining() => new byte[17] { 176, 83, 101, 99, 111, 110, 100, 115, 82, 101, 109, 97, 105, 110, 105, 110, 103 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Players() => new byte[8] { 167, 80, 108, 97, 121, 101, 114, 115 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Projectiles() => new byte[12] { 171, 80, 114, 111, 106, 101, 99, 116, 105, 108, 101, 115 };
                        private static global::System.ReadOnlySpan<byte> GetSpan_Scores() => new byte[7] { 166, 83, 99, 111, 114, 101, 115 };

                        /// <summary>
                        /// Writes nil or an eleven-entry map covering the match position, timing
                        /// and three snapshot arrays.
                        /// </summary>
                        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.ServerStateSnapshot? value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(value == null)
                            {
                                writer.WriteNil();
                                return;
                            }

                            var formatterResolver = options.Resolver;
                            // Eleven pairs follow; changing the member list means keeping this
                            // count equal to the pairs written.
                            writer.WriteMapHeader(11);
                            // The write order is fixed here, but Deserialize matches keys by
                            // content, so a peer may send them in any order.
                            writer.WriteRaw(GetSpan_WaveNumber());
                            writer.Write(value.WaveNumber);
                            writer.WriteRaw(GetSpan_MaxWaves());
                            writer.Write(value.MaxWaves);
                            writer.WriteRaw(GetSpan_MatchId());
                            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.MatchId, options);
                            writer.WriteRaw(GetSpan_Tick());
                            writer.Write(value.Tick);
                            writer.WriteRaw(GetSpan_Mode());
                            // Mode goes through the resolver, so the formatter the resolver
                            // supplies for GameMode decides its encoding.
                            formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.GameMode>().Serialize(ref writer, value.Mode, options);
                            writer.WriteRaw(GetSpan_RoundNumber());
                            writer.Write(value.RoundNumber);
                            writer.WriteRaw(GetSpan_MaxRounds());
                            writer.Write(value.MaxRounds);
                            writer.WriteRaw(GetSpan_SecondsRemaining());
                            writer.Write(value.SecondsRemaining);
                            writer.WriteRaw(GetSpan_Players());
                            // Array members are delegated to the resolver; each element is handled
                            // by whatever formatter it returns for the element type.
                            formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.PlayerSnapshot[]>().Serialize(ref writer, value.Players, options);
                            writer.WriteRaw(GetSpan_Projectiles());
                            formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.ProjectileSnapshot[]>().Serialize(ref writer, value.Projectiles, options);
                            writer.WriteRaw(GetSpan_Scores());
                            formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.TeamScoreSnapshot[]>().Serialize(ref writer, value.Scores, options);
                        }

                        public global::DorneZa.Shared.Protocol.ServerStateSnapshot? Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            if(reader.TryReadNil())
                            {
                                return null;
                            }

                            // Nested reads of Players, Projectiles and Scores happen while this
                            // depth is raised, so any element formatter that calls DepthStep, as
                            // TeamScoreSnapshotFormatter does, counts from the raised depth.
                            options.Security.DepthStep(ref reader);
                            var formatterResolver = options.Resolver;
                            var length = reader.ReadMapHeader();
                            // Members whose keys never arrive keep their constructor values.
                            var result = new global::DorneZa.Shared.Protocol.ServerStateSnapshot();

                            for (int i = 0; i < length; i++)
                            {
                                var stringKey =  global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                                switch(stringKey.Length)
                                {
                                    case 10:
                                        // Ten-byte keys are compared byte for byte against the
                                        // WaveNumber span without its header.
                                        if(global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_WaveNumber().Slice(1)))
                                        {
                                            result.WaveNumber = reader.ReadInt32();
                                            continue;
                                        }
                                        break;
                                    case 8:
                                        // MaxWaves is the only eight-byte key, so a single GetKey
                                        // comparison is enough.
                                        if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 8315182447460901197UL)
                                        {
                                            result.MaxWaves = reader.ReadInt32();
                                            continue;
                                        }
                                        break;
                                    case 7:
                                        // MatchId and Players both have seven-byte keys; one
                                        // GetKey value picks between them.
                                        switch(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 28228210365063501UL:
                                                result.MatchId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                                continue;
                                            case 32495402475416656UL:
                                                result.Players = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.PlayerSnapshot[]>().Deserialize(ref reader, options);
                                                continue;
                                            default:
                                                break;
                                        }
                                        break;
                                    case 4:
                                        // Mode and Tick share the four-byte length and are
                                        // distinguished by the key value.
                                        switch(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 1701080909UL:
                                                result.Mode = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.GameMode>().Deserialize(ref reader, options);
                                                continue;
                                            case 1801677140UL:
                                                result.Tick = reader.ReadInt32();
                                                continue;
                                            default:
                                                break;
                                        }
                                        break;
                                    case 11:
                                        // Projectiles and RoundNumber both have eleven-byte keys.
                                        // GetKey takes the span by ref, so this first call reads a
                                        // leading chunk that tells them apart, and the nested call
                                        // checks what remains.
                                        switch(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                        {
                                            case 7598807758509404752UL:
                                                // This second GetKey works on the rest of the span
                                                // left by the first call, so both parts must match
                                                // before Projectiles is assigned.
                                                if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 7562604UL)
                                                {
                                                    result.Projectiles = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.ProjectileSnapshot[]>().Deserialize(ref reader, options);
                                                    continue;
                                                }
                                                break;
                                            case 7887296515666177874UL:
                                                // The remainder of the key is checked here as well;
                                                // a key that matches only in its first part is
                                                // skipped.
                                                if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 7497058UL)
                                                {
                                                    result.RoundNumber = reader.ReadInt32();
                                                    continue;
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                        break;
                                    case 9:
                                        // Nine-byte keys are compared byte for byte against the
                                        // MaxRounds span without its header.
                                        if(global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_MaxRounds().Slice(1)))
                                        {
                                            result.MaxRounds = reader.ReadInt32();
                                            continue;
                                        }
                                        break;
                                    case 16:
                                        // SecondsRemaining is read with ReadInt32, so the value
                                        // written must fit in 32 bits.
                                        if(global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_SecondsRemaining().Slice(1)))
                                        {
                                            result.SecondsRemaining = reader.ReadInt32();
                                            continue;
                                        }
                                        break;
                                    case 6:
                                        // Scores is the only six-byte key; its array goes through
                                        // the resolver, just as Serialize writes it.
                                        if(global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 126879548793683UL)
                                        {
                                            result.Scores = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.TeamScoreSnapshot[]>().Deserialize(ref reader, options);
                                            continue;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // Any unrecognised key's value is skipped whole, including nested
                                // arrays, so the reader stays on the next key.
                                reader.Skip();
                            }

                            // Undoes the DepthStep taken before the map was read.
                            reader.Depth--;
                            return result;
                        }
                    }
                }
            }
        }
    }

}

#pragma warning restore 162, 219, 414, 618, 648, 672, 3016, 8073, 8600, 8632
#pragma warning restore SA1129 // Do not use default value type constructor
#pragma warning restore SA1202 // Elements should be ordered by access
#pragma warning restore SA1203 // Constants should appear before fields
#pragma warning restore SA1204 // Static members should appear before non-static members
#pragma warning restore SA1210 // Using directives should be ordered alphabetically by namespace
#pragma warning restore SA1403 // File may only contain a single namespace
#pragma warning restore SA1649 // File name should match first type name

#pragma warning restore CS8632
#pragma warning restore CS8618
