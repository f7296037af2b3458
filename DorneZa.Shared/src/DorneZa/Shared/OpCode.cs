/*
 * Legacy byte-sized opcode set marked obsolete, so every use raises a compiler warning naming the
 * protocol namespace.
 */
using System;
using MessagePack;

namespace DorneZa.Shared
{
    [Obsolete("Legacy protocol surface. Use DorneZa.Shared.Protocol instead.")]
    public enum OpCode : byte
    {
        Hello = 1,
        Challenge = 2,
        Proof = 3,
        AuthOk = 4,
        AuthFail = 5,

        StatsGet = 10,
        Stats = 11,
    }
}
