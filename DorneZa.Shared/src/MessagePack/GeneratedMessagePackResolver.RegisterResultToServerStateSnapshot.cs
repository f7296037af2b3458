/*
 * Converts protocol messages to and from MessagePack maps whose keys are the property names.
 * Serialize writes each key as a fixed byte span with WriteRaw, then its value. Strings, arrays
 * and KdfHint values are written through formatters looked up in options.Resolver. Deserialize
 * reads the map in whatever order it arrives: it groups each key by length, compares its bytes,
 * fills the matching property and skips any value it does not recognise. The formatters share no
 * state. The only thing carried between calls is the reader's nesting depth, which every
 * Deserialize raises on entry and lowers before returning.
 */
using System;
using MessagePack;


namespace MessagePack {
  internal partial class GeneratedMessagePackResolver : global::MessagePack.IFormatterResolver {
    internal partial class DorneZa {
      internal partial class Shared {
        internal partial class Protocol {
          internal sealed partial class RegisterResultFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.RegisterResult> {

            /// <summary>
            /// Writes a RegisterResult as a six-entry map. The order of the key/value pairs here is
            /// the order on the wire, but Deserialize matches keys by content, so reordering these
            /// pairs does not break reading.
            /// </summary>
            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.RegisterResult value, global::MessagePack.MessagePackSerializerOptions options) {
              // A null message is written as a single nil token, which Deserialize's TryReadNil
              // turns back into null rather than an empty object.
              if (value == null) {
                writer.WriteNil();
                return;
              }

              // The resolver is read once and reused for every string field.
              // GetFormatterWithVerify throws if the resolver has no formatter for the requested
              // type, so serialization fails instead of writing a partial map.
              global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
              // The count must equal the number of key/value pairs written below. A reader trusts
              // this header, so if a property is added or removed without updating the 6, the
              // reader misaligns or stops early.
              writer.WriteMapHeader(6);
              writer.WriteRaw(GetSpan_Ok());
              // Ok and UserId are primitives written directly on the writer without a resolver
              // lookup, matching the ReadBoolean and ReadInt32 calls in Deserialize.
              writer.Write(value.Ok);
              writer.WriteRaw(GetSpan_UserId());
              writer.Write(value.UserId);
              writer.WriteRaw(GetSpan_Username());
              // Username, DisplayName, Token and Reason all go through the resolver's string
              // formatter, so a custom resolver that replaces the string formatter changes how
              // these four fields are encoded.
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Username, options);
              writer.WriteRaw(GetSpan_DisplayName());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.DisplayName, options);
              writer.WriteRaw(GetSpan_Token());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Token, options);
              writer.WriteRaw(GetSpan_Reason());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Reason, options);
            }

            /// <summary>
            /// Keys may arrive in any order. A key missing from the map leaves that property at
            /// whatever a fresh RegisterResult holds. If a key appears twice, the later value
            /// overwrites the earlier one. Keys this type does not know are skipped rather than
            /// rejected.
            /// </summary>
            public global::DorneZa.Shared.Protocol.RegisterResult Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
              // Nil returns before DepthStep, so this path needs no matching Depth decrement.
              if (reader.TryReadNil()) {
                return null;
              }

              // DepthStep raises the reader's depth and throws once it passes the limit set in
              // options.Security, which bounds recursion on deeply nested input. It is paired with
              // the Depth-- just before the return.
              options.Security.DepthStep(ref reader);
              var formatterResolver = options.Resolver;
              // ReadMapHeader throws if the next token is not a map. For an empty map the loop
              // never runs, and a default-constructed RegisterResult is returned.
              var length = reader.ReadMapHeader();
              // The result is created before any field is read, so every property not present on
              // the wire keeps its constructor value.
              var ____result = new global::DorneZa.Shared.Protocol.RegisterResult();

              for (int i = 0; i < length; i++) {
                // ReadStringSpan consumes the key and returns its content bytes. After this, the
                // reader is positioned on that key's value, which must be consumed exactly once by
                // a read or by Skip.
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                // Switching on length first means only keys of the same size are compared. A
                // six-byte key, for example, could be UserId or Reason, so that case switches
                // again on the packed key value to tell them apart.
                switch (stringKey.Length) {
                  case 2:
                    // GetKey packs up to eight bytes of the span into one ulong and advances the
                    // span, so any key of eight bytes or fewer is matched with a single integer
                    // comparison.
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 27471UL) {
                      // ReadBoolean throws if the value is not a MessagePack boolean, so a
                      // mistyped Ok aborts the whole message.
                      ____result.Ok = reader.ReadBoolean();
                      continue;
                    }

                    // Break, not continue, sends an unmatched key of a known length down to the
                    // Skip below, so its value is discarded instead of being read into the wrong
                    // property.
                    break;
                  case 6:
                    switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                      case 110266614641493UL:
                        // ReadInt32 accepts any MessagePack integer encoding but throws if the
                        // value does not fit in 32 bits.
                        ____result.UserId = reader.ReadInt32();
                        continue;
                      case 121424956187986UL:
                        // The constant for the six-byte Reason key is the same one
                        // ReturnToLobbyFormatter tests, since both types match the same key text.
                        ____result.Reason = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        continue;
                    }

                    break;
                  case 8:
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 7308604897285731157UL) {
                      ____result.Username = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                  case 11:
                    // Eleven bytes are more than one GetKey call packs, so the key is compared
                    // byte by byte with the DisplayName span. Slice(1) drops the leading byte that
                    // WriteRaw emits before the name and that ReadStringSpan does not return as
                    // part of the key.
                    if (global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_DisplayName().Slice(1))) {
                      ____result.DisplayName = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                  case 5:
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 474147942228UL) {
                      ____result.Token = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                }

                // Skip consumes exactly one complete value, including any nested map or array, so
                // the loop stays aligned on the next key whatever the unknown value's shape.
                reader.Skip();
              }

              // Undoes the DepthStep above. Without it, each nested message read through this
              // formatter would leave the depth one higher, and later reads would hit the security
              // limit too early.
              reader.Depth--;
              return ____result;
            }
          }

          /// <summary>
          /// Reads and writes RegisterVerifier, six fields of which only Iterations is an integer
          /// and the rest are strings. Keys are matched the same way as in the other formatters,
          /// and the two twelve-byte keys use a two-step GetKey comparison.
          /// </summary>
          internal sealed class RegisterVerifierFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.RegisterVerifier> {
            /// <summary>
            /// Each helper returns the exact bytes Serialize writes for a key, leading byte
            /// included. Deserialize reuses a helper with Slice(1) for keys too long to pack with
            /// GetKey.
            /// </summary>
            private static global::System.ReadOnlySpan<byte> GetSpan_Username() { return new byte[9] { 168, 85, 115, 101, 114, 110, 97, 109, 101 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_DisplayName() { return new byte[12] { 171, 68, 105, 115, 112, 108, 97, 121, 78, 97, 109, 101 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_SaltB64() { return new byte[8] { 167, 83, 97, 108, 116, 66, 54, 52 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_Iterations() { return new byte[11] { 170, 73, 116, 101, 114, 97, 116, 105, 111, 110, 115 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_StoredKeyB64() { return new byte[13] { 172, 83, 116, 111, 114, 101, 100, 75, 101, 121, 66, 54, 52 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_ServerKeyB64() { return new byte[13] { 172, 83, 101, 114, 118, 101, 114, 75, 101, 121, 66, 54, 52 }; }

            /// <summary>
            /// Writes the six RegisterVerifier fields. Username and DisplayName come first, then
            /// SaltB64, Iterations, StoredKeyB64 and ServerKeyB64.
            /// </summary>
            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.RegisterVerifier value, global::MessagePack.MessagePackSerializerOptions options) {
              if (value == null) {
                writer.WriteNil();
                return;
              }

              global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
              // The map header has to stay in step with the six WriteRaw/value pairs below.
              writer.WriteMapHeader(6);
              writer.WriteRaw(GetSpan_Username());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Username, options);
              writer.WriteRaw(GetSpan_DisplayName());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.DisplayName, options);
              writer.WriteRaw(GetSpan_SaltB64());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.SaltB64, options);
              writer.WriteRaw(GetSpan_Iterations());
              // Iterations is written as a plain integer, and Deserialize reads it back with
              // ReadInt32, so a value outside the 32-bit range on the wire makes reading throw.
              writer.Write(value.Iterations);
              writer.WriteRaw(GetSpan_StoredKeyB64());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.StoredKeyB64, options);
              writer.WriteRaw(GetSpan_ServerKeyB64());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ServerKeyB64, options);
            }

            /// <summary>
            /// Same read loop as the other formatters, with nil becoming null, unknown keys
            /// skipped, missing keys left at their defaults and later duplicates winning.
            /// </summary>
            public global::DorneZa.Shared.Protocol.RegisterVerifier Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
              if (reader.TryReadNil()) {
                return null;
              }

              // Raises the reader depth and throws past the configured maximum. It is matched by
              // the Depth-- before the return.
              options.Security.DepthStep(ref reader);
              var formatterResolver = options.Resolver;
              var length = reader.ReadMapHeader();
              var ____result = new global::DorneZa.Shared.Protocol.RegisterVerifier();

              for (int i = 0; i < length; i++) {
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                switch (stringKey.Length) {
                  case 8:
                    // This is the same Username constant RegisterResultFormatter uses for its
                    // eight-byte key.
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 7308604897285731157UL) {
                      ____result.Username = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                  case 11:
                    if (global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_DisplayName().Slice(1))) {
                      ____result.DisplayName = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                  case 7:
                    // A seven-byte key fits in one GetKey call, so SaltB64 is matched with a
                    // single integer comparison.
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 14696357837955411UL) {
                      ____result.SaltB64 = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                  case 10:
                    // The ten-byte Iterations key is longer than one GetKey pack, so it is
                    // compared byte by byte with its span minus the leading byte.
                    if (global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_Iterations().Slice(1))) {
                      ____result.Iterations = reader.ReadInt32();
                      continue;
                    }

                    break;
                  case 12:
                    // StoredKeyB64 and ServerKeyB64 are both twelve bytes. The first GetKey
                    // consumes the first eight bytes, and this switch separates the two keys on
                    // them. The second GetKey, inside each case, packs the remaining four bytes.
                    // Both inner tests use the same constant, because those trailing bytes are
                    // identical in the two keys.
                    switch (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey)) {
                      case 7299038007958402131UL:
                        // This is the second GetKey on the same span, made valid by the first call
                        // having advanced it. Calling GetKey once more than the key length allows
                        // would leave nothing to pack.
                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 875971193UL) {
                          ____result.StoredKeyB64 = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                          continue;
                        }

                        // Breaking out of the inner switch reaches the outer break and then Skip,
                        // so a twelve-byte key that matches neither name has its value discarded.
                        break;
                      case 7299053401188492627UL:
                        if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 875971193UL) {
                          ____result.ServerKeyB64 = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                          continue;
                        }

                        break;
                    }

                    break;
                }

                // This discards the value of any key not matched above, keeping the reader
                // positioned on the next key.
                reader.Skip();
              }

              // Restores the depth raised by DepthStep before the message is handed back.
              reader.Depth--;
              return ____result;
            }
          }

          /// <summary>
          /// Reads and writes RespawnEvent as a two-entry map of MatchId and PlayerId, both strings
          /// resolved through options.Resolver.
          /// </summary>
          internal sealed class RespawnEventFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.RespawnEvent> {
            private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() { return new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_PlayerId() { return new byte[9] { 168, 80, 108, 97, 121, 101, 114, 73, 100 }; }

            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.RespawnEvent value, global::MessagePack.MessagePackSerializerOptions options) {
              if (value == null) {
                writer.WriteNil();
                return;
              }

              global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
              // The count of two must match the two key/value pairs written below.
              writer.WriteMapHeader(2);
              writer.WriteRaw(GetSpan_MatchId());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.MatchId, options);
              writer.WriteRaw(GetSpan_PlayerId());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.PlayerId, options);
            }

            public global::DorneZa.Shared.Protocol.RespawnEvent Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
              if (reader.TryReadNil()) {
                return null;
              }

              // As in every formatter here, the depth is raised on entry and lowered before
              // returning, so it nets to zero for each message read.
              options.Security.DepthStep(ref reader);
              var formatterResolver = options.Resolver;
              var length = reader.ReadMapHeader();
              var ____result = new global::DorneZa.Shared.Protocol.RespawnEvent();

              for (int i = 0; i < length; i++) {
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                switch (stringKey.Length) {
                  case 7:
                    // The seven-byte MatchId constant is shared with RoundEnded, RoundStarted and
                    // ScoreboardSnapshot, since each matches the same key text.
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 28228210365063501UL) {
                      ____result.MatchId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                  case 8:
                    // An eight-byte key packs into exactly one GetKey value, so PlayerId needs
                    // only one comparison.
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 7226432857246362704UL) {
                      ____result.PlayerId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                }

                // A key of any other length, or a same-length key with a different value, is
                // skipped together with its value.
                reader.Skip();
              }

              reader.Depth--;
              return ____result;
            }
          }

          /// <summary>
          /// Reads and writes ReturnToLobby, a single-field message carrying only Reason as a
          /// string.
          /// </summary>
          internal sealed class ReturnToLobbyFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ReturnToLobby> {
            private static global::System.ReadOnlySpan<byte> GetSpan_Reason() { return new byte[7] { 166, 82, 101, 97, 115, 111, 110 }; }

            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.ReturnToLobby value, global::MessagePack.MessagePackSerializerOptions options) {
              if (value == null) {
                writer.WriteNil();
                return;
              }

              global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
              // One entry. A reader given this map runs its key loop once.
              writer.WriteMapHeader(1);
              writer.WriteRaw(GetSpan_Reason());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Reason, options);
            }

            public global::DorneZa.Shared.Protocol.ReturnToLobby Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
              if (reader.TryReadNil()) {
                return null;
              }

              options.Security.DepthStep(ref reader);
              var formatterResolver = options.Resolver;
              // If a sender includes extra keys, the loop still runs for each entry and skips
              // everything that is not Reason.
              var length = reader.ReadMapHeader();
              var ____result = new global::DorneZa.Shared.Protocol.ReturnToLobby();

              for (int i = 0; i < length; i++) {
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                switch (stringKey.Length) {
                  case 6:
                    // This matches the six-byte Reason key with the same constant
                    // RegisterResultFormatter uses.
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 121424956187986UL) {
                      ____result.Reason = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                }

                reader.Skip();
              }

              // Balances the DepthStep above.
              reader.Depth--;
              return ____result;
            }
          }

          /// <summary>
          /// Reads and writes RoundEnded: MatchId as a string, and RoundNumber and WinnerTeam as
          /// 32-bit integers.
          /// </summary>
          internal sealed class RoundEndedFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.RoundEnded> {
            private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() { return new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_RoundNumber() { return new byte[12] { 171, 82, 111, 117, 110, 100, 78, 117, 109, 98, 101, 114 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_WinnerTeam() { return new byte[11] { 170, 87, 105, 110, 110, 101, 114, 84, 101, 97, 109 }; }

            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.RoundEnded value, global::MessagePack.MessagePackSerializerOptions options) {
              if (value == null) {
                writer.WriteNil();
                return;
              }

              global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
              // Three entries, the string MatchId followed by two integers written directly on the
              // writer.
              writer.WriteMapHeader(3);
              writer.WriteRaw(GetSpan_MatchId());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.MatchId, options);
              writer.WriteRaw(GetSpan_RoundNumber());
              writer.Write(value.RoundNumber);
              writer.WriteRaw(GetSpan_WinnerTeam());
              // WinnerTeam is written as an integer with no resolver lookup, matching ReadInt32 on
              // the way back.
              writer.Write(value.WinnerTeam);
            }

            public global::DorneZa.Shared.Protocol.RoundEnded Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
              if (reader.TryReadNil()) {
                return null;
              }

              options.Security.DepthStep(ref reader);
              var formatterResolver = options.Resolver;
              var length = reader.ReadMapHeader();
              var ____result = new global::DorneZa.Shared.Protocol.RoundEnded();

              for (int i = 0; i < length; i++) {
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                switch (stringKey.Length) {
                  case 7:
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 28228210365063501UL) {
                      ____result.MatchId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                  case 11:
                    // RoundNumber's eleven bytes exceed one GetKey pack, so it is compared byte by
                    // byte, dropping the span's leading byte with Slice(1).
                    if (global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_RoundNumber().Slice(1))) {
                      ____result.RoundNumber = reader.ReadInt32();
                      continue;
                    }

                    break;
                  case 10:
                    // WinnerTeam is ten bytes, the only key of that length in this type, and is
                    // compared the same byte-by-byte way.
                    if (global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_WinnerTeam().Slice(1))) {
                      ____result.WinnerTeam = reader.ReadInt32();
                      continue;
                    }

                    break;
                }

                reader.Skip();
              }

              // Restores the reader depth before returning the message.
              reader.Depth--;
              return ____result;
            }
          }

          /// <summary>
          /// Reads and writes RoundStarted, which carries MatchId and RoundNumber with the same key
          /// handling as RoundEnded but without WinnerTeam.
          /// </summary>
          internal sealed class RoundStartedFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.RoundStarted> {
            private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() { return new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_RoundNumber() { return new byte[12] { 171, 82, 111, 117, 110, 100, 78, 117, 109, 98, 101, 114 }; }

            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.RoundStarted value, global::MessagePack.MessagePackSerializerOptions options) {
              if (value == null) {
                writer.WriteNil();
                return;
              }

              global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
              // Two entries. A RoundEnded map read by this formatter would have its WinnerTeam
              // entry skipped as an unknown key.
              writer.WriteMapHeader(2);
              writer.WriteRaw(GetSpan_MatchId());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.MatchId, options);
              writer.WriteRaw(GetSpan_RoundNumber());
              writer.Write(value.RoundNumber);
            }

            public global::DorneZa.Shared.Protocol.RoundStarted Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
              if (reader.TryReadNil()) {
                return null;
              }

              options.Security.DepthStep(ref reader);
              var formatterResolver = options.Resolver;
              var length = reader.ReadMapHeader();
              var ____result = new global::DorneZa.Shared.Protocol.RoundStarted();

              for (int i = 0; i < length; i++) {
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                switch (stringKey.Length) {
                  case 7:
                    // This is the seven-byte MatchId constant shared with the other match-scoped
                    // messages.
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 28228210365063501UL) {
                      ____result.MatchId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                  case 11:
                    // The RoundNumber key is matched by bytes because it is longer than one GetKey
                    // pack.
                    if (global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_RoundNumber().Slice(1))) {
                      ____result.RoundNumber = reader.ReadInt32();
                      continue;
                    }

                    break;
                }

                // Unknown keys have their values skipped, so extra fields from a sender do not
                // stop the read.
                reader.Skip();
              }

              reader.Depth--;
              return ____result;
            }
          }

          /// <summary>
          /// Reads and writes ScoreboardSnapshot, a MatchId string plus a Scores array of
          /// TeamScoreSnapshot. The array is handled by whatever formatter the resolver supplies
          /// for that array type.
          /// </summary>
          internal sealed class ScoreboardSnapshotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ScoreboardSnapshot> {
            private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() { return new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_Scores() { return new byte[7] { 166, 83, 99, 111, 114, 101, 115 }; }

            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.ScoreboardSnapshot value, global::MessagePack.MessagePackSerializerOptions options) {
              if (value == null) {
                writer.WriteNil();
                return;
              }

              global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
              // Two entries. The whole Scores array counts as one value under its key.
              writer.WriteMapHeader(2);
              writer.WriteRaw(GetSpan_MatchId());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.MatchId, options);
              writer.WriteRaw(GetSpan_Scores());
              // The array is written inline as the value of the Scores key. GetFormatterWithVerify
              // throws if the resolver cannot supply a formatter for TeamScoreSnapshot arrays.
              formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.TeamScoreSnapshot[]>().Serialize(ref writer, value.Scores, options);
            }

            public global::DorneZa.Shared.Protocol.ScoreboardSnapshot Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
              if (reader.TryReadNil()) {
                return null;
              }

              options.Security.DepthStep(ref reader);
              var formatterResolver = options.Resolver;
              var length = reader.ReadMapHeader();
              var ____result = new global::DorneZa.Shared.Protocol.ScoreboardSnapshot();

              for (int i = 0; i < length; i++) {
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                switch (stringKey.Length) {
                  case 7:
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 28228210365063501UL) {
                      ____result.MatchId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                  case 6:
                    // Scores is six bytes, the same length as Reason elsewhere, but within this
                    // type it is the only six-byte key, so one constant decides.
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 126879548793683UL) {
                      // The array formatter consumes the whole array value, so after this the
                      // reader is on the next key, just as after a scalar read.
                      ____result.Scores = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.TeamScoreSnapshot[]>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                }

                reader.Skip();
              }

              // Balances the DepthStep, whatever depth changes the nested array read made
              // internally.
              reader.Depth--;
              return ____result;
            }
          }

          /// <summary>
          /// Reads and writes ServerChallenge, a Nonce string plus a Kdf value of type KdfHint. The
          /// Kdf value is passed to the resolver's formatter for that type.
          /// </summary>
          internal sealed class ServerChallengeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ServerChallenge> {
            private static global::System.ReadOnlySpan<byte> GetSpan_Nonce() { return new byte[6] { 165, 78, 111, 110, 99, 101 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_Kdf() { return new byte[4] { 163, 75, 100, 102 }; }

            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.ServerChallenge value, global::MessagePack.MessagePackSerializerOptions options) {
              if (value == null) {
                writer.WriteNil();
                return;
              }

              global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
              // Two entries, Nonce then Kdf.
              writer.WriteMapHeader(2);
              writer.WriteRaw(GetSpan_Nonce());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Nonce, options);
              writer.WriteRaw(GetSpan_Kdf());
              // KdfHint is serialized by whatever formatter the resolver holds for it, so its wire
              // shape is decided outside this class.
              formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.KdfHint>().Serialize(ref writer, value.Kdf, options);
            }

            public global::DorneZa.Shared.Protocol.ServerChallenge Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
              if (reader.TryReadNil()) {
                return null;
              }

              options.Security.DepthStep(ref reader);
              var formatterResolver = options.Resolver;
              var length = reader.ReadMapHeader();
              var ____result = new global::DorneZa.Shared.Protocol.ServerChallenge();

              for (int i = 0; i < length; i++) {
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                switch (stringKey.Length) {
                  case 5:
                    // The five-byte Nonce key is packed by one GetKey and compared as an integer.
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 435459878734UL) {
                      ____result.Nonce = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                  case 3:
                    // Kdf is the only three-byte key in this type, matched with a single GetKey
                    // comparison.
                    if (global::MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 6710347UL) {
                      // If Kdf is absent from the map, this line never runs and the property keeps
                      // the value a new ServerChallenge gives it.
                      ____result.Kdf = formatterResolver.GetFormatterWithVerify<global::DorneZa.Shared.Protocol.KdfHint>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                }

                reader.Skip();
              }

              // Restores the reader depth raised on entry.
              reader.Depth--;
              return ____result;
            }
          }

          /// <summary>
          /// Reads and writes ServerHello, a one-field message carrying ServerVersion as a string.
          /// </summary>
          internal sealed class ServerHelloFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ServerHello> {
            private static global::System.ReadOnlySpan<byte> GetSpan_ServerVersion() { return new byte[14] { 173, 83, 101, 114, 118, 101, 114, 86, 101, 114, 115, 105, 111, 110 }; }

            public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DorneZa.Shared.Protocol.ServerHello value, global::MessagePack.MessagePackSerializerOptions options) {
              if (value == null) {
                writer.WriteNil();
                return;
              }

              global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
              // One entry, so the map header and the single pair below must stay in step.
              writer.WriteMapHeader(1);
              writer.WriteRaw(GetSpan_ServerVersion());
              formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ServerVersion, options);
            }

            public global::DorneZa.Shared.Protocol.ServerHello Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options) {
              if (reader.TryReadNil()) {
                return null;
              }

              options.Security.DepthStep(ref reader);
              var formatterResolver = options.Resolver;
              var length = reader.ReadMapHeader();
              var ____result = new global::DorneZa.Shared.Protocol.ServerHello();

              for (int i = 0; i < length; i++) {
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                switch (stringKey.Length) {
                  case 13:
                    // ServerVersion is thirteen bytes, longer than one GetKey pack, so it is
                    // matched byte by byte against its span after dropping the leading byte.
                    if (global::System.MemoryExtensions.SequenceEqual<byte>(stringKey, GetSpan_ServerVersion().Slice(1))) {
                      ____result.ServerVersion = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                      continue;
                    }

                    break;
                }

                // Any other key, whatever its length, has its value skipped, so a sender that adds
                // fields does not break this reader.
                reader.Skip();
              }

              // Balances the DepthStep before returning.
              reader.Depth--;
              return ____result;
            }
          }

          internal sealed partial class ServerStateSnapshotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DorneZa.Shared.Protocol.ServerStateSnapshot> {
            /// <summary>
            /// These key spans follow the same form as the other formatters' helpers, one leading
            /// byte followed by the name, so WriteRaw can emit them whole and a key comparison can
            /// drop the first byte. Each class keeps its own private copy, so the MatchId and
            /// RoundNumber arrays here repeat those in the round and scoreboard formatters.
            /// </summary>
            private static global::System.ReadOnlySpan<byte> GetSpan_WaveNumber() { return new byte[11] { 170, 87, 97, 118, 101, 78, 117, 109, 98, 101, 114 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_MaxWaves() { return new byte[9] { 168, 77, 97, 120, 87, 97, 118, 101, 115 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_MatchId() { return new byte[8] { 167, 77, 97, 116, 99, 104, 73, 100 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_Tick() { return new byte[5] { 164, 84, 105, 99, 107 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_Mode() { return new byte[5] { 164, 77, 111, 100, 101 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_RoundNumber() { return new byte[12] { 171, 82, 111, 117, 110, 100, 78, 117, 109, 98, 101, 114 }; }
            private static global::System.ReadOnlySpan<byte> GetSpan_MaxRounds() { return new byte[10] { 169, 77, 97, 120, 82, 111, 117, 110, 100, 115 }; }
          }
        }
      }
    }
  }
}
