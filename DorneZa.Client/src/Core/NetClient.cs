using System.Buffers.Binary;
using DorneZa.Shared.Protocol;
using LiteNetLib;
using MessagePack;
using MessagePack.Resolvers;

namespace DorneZa.Client.Core;

/// <summary>
/// The client's one connection to the game server, over LiteNetLib. A packet is the OpCode as a
/// little-endian ushort followed by the MessagePack bytes of the message. Events fire only from
/// Poll, so handlers run on the caller's thread.
/// </summary>
public sealed class NetClient : IDisposable
{
    public const string ConnectionKey = "DorneZa";

    public enum State
    {
        Disconnected,
        Connecting,
        Connected,
        Authenticated,
        InGame,
    }

    private readonly NetManager _manager;
    private NetPeer? _peer;

    public State CurrentState { get; internal set; } = State.Disconnected;
    public bool IsConnected => _peer is not null && CurrentState >= State.Connected;

    public event Action? OnConnected;
    public event Action<string>? OnDisconnected;
    public event Action<OpCode, ReadOnlyMemory<byte>>? OnMessage;

    public NetClient()
    {
        // The scenes and services deserialize with the default options, so the generated
        // resolver must be in them before the first message is read.
        MessagePackSerializer.DefaultOptions = MessagePackSerializerOptions.Standard.WithResolver(
            CompositeResolver.Create(GeneratedMessagePackResolver.Instance, StandardResolver.Instance));
        var listener = new EventBasedNetListener();
        listener.PeerConnectedEvent += _ =>
        {
            CurrentState = State.Connected;
            OnConnected?.Invoke();
        };
        listener.PeerDisconnectedEvent += (_, info) =>
        {
            _peer = null;
            CurrentState = State.Disconnected;
            OnDisconnected?.Invoke(info.Reason.ToString());
        };
        listener.NetworkReceiveEvent += (_, reader, _, _) =>
        {
            var data = reader.GetRemainingBytes();
            reader.Recycle();
            if (data.Length < 2) return;
            OnMessage?.Invoke((OpCode)BinaryPrimitives.ReadUInt16LittleEndian(data), data.AsMemory(2));
        };
        _manager = new NetManager(listener);
        _manager.Start();
    }

    /// <summary>
    /// Starts connecting; OnConnected or OnDisconnected reports the outcome from a later Poll. A
    /// call while a connection exists or is being made is ignored.
    /// </summary>
    public void Connect(string host, int port)
    {
        if (_peer is not null) return;
        CurrentState = State.Connecting;
        _peer = _manager.Connect(host, port, ConnectionKey);
    }

    public void Poll() => _manager.PollEvents();

    public void MarkInMatch() => CurrentState = State.InGame;
    public void MarkInLobby() => CurrentState = State.Authenticated;

    public void SendReliable<T>(OpCode op, T message) => Send(op, message, DeliveryMethod.ReliableOrdered);
    public void SendUnreliable<T>(OpCode op, T message) => Send(op, message, DeliveryMethod.Unreliable);

    /// <summary>
    /// A null message sends the OpCode alone. Nothing is sent while not connected.
    /// </summary>
    private void Send<T>(OpCode op, T message, DeliveryMethod delivery)
    {
        if (!IsConnected) return;
        var body = message is null ? [] : MessagePackSerializer.Serialize(message);
        var packet = new byte[2 + body.Length];
        BinaryPrimitives.WriteUInt16LittleEndian(packet, (ushort)op);
        body.CopyTo(packet, 2);
        _peer!.Send(packet, delivery);
    }

    public void Dispose() => _manager.Stop();
}
