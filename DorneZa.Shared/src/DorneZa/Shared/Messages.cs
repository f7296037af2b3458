/*
 * Data-only classes for a challenge-and-proof login: a username hello; a challenge with a nonce,
 * key-derivation name, salt, iteration count and key length; a proof HMAC; and the token or
 * failure answers.
 */
namespace DorneZa.Shared
{
    public sealed class AuthFailMsg
    {
        public string Reason { get; set; } = "";
    }

    public sealed class AuthOkMsg
    {
        public string Token { get; set; } = "";
        public long ExpiresUnix { get; set; }
    }

    public sealed class ChallengeMsg
    {
        public byte[] Nonce { get; set; } = [];
        public string Kdf { get; set; } = "";
        public byte[] Salt { get; set; } = [];
        public int Iterations { get; set; }
        public int KeyLen { get; set; }
    }

    public sealed class HelloMsg
    {
        public string Username { get; set; } = "";
    }

    public sealed class ProofMsg
    {
        public byte[] Hmac { get; set; } = [];
    }
}
