/*
 * Tests the network layer against an in-process ShooterGameServer or a raw TcpListener. It covers
 * round trips of the protobuf request and response messages, checks for required fields, the
 * default and protobuf protocols of ProtocolSocketClient, error states on refused or reset
 * connections, and send or receive callbacks that race with a socket close. Request and
 * WithConsume build the messages, and Exchange sends one and blocks until the first decoded reply.
 * Listeners bind to port 0 so the OS picks a free port.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using com.veltevia.gameserver.shooter;
using Google.ProtocolBuffers;
using Jalrinor.Net;
using Jalrinor.Net.Protobuf;
using Jalrinor.Net.Protocol;
using Xunit;

public class NetTests
{
    static readonly string Host = ShooterGameServer.Setting("GAME_SERVER_HOST", "127.0.0.1");

    static ShooterRequest Request(uint code, string privateId, string session)
    {
        return new ShooterRequest.Builder { Session = session, Code = code, Player = new ShooterRequest.Types.ShooterPlayer.Builder {
            PrivateId = privateId, Name = "Ann", Level = 7, Weapon1 = "WeaponInfo_01", Weapon1Levels = "2,1,1,1",
            Weapon2 = "WeaponInfo_03", Weapon2Levels = "1,1,1,1" }.Build() }.Build();
    }

    /// <summary>
    /// ToBuilder copies the message, so the request passed in keeps no Consume. The copy buys one
    /// unit of itemId.
    /// </summary>
    static ShooterRequest WithConsume(ShooterRequest request, string itemId)
    {
        return request.ToBuilder().SetConsume(new ShooterRequest.Types.Consume.Builder { ItemId = itemId, ItemCount = 1 }).Build();
    }

    /// <summary>
    /// postDecode fires on the client's thread. The ManualResetEvent hands the reply to the test
    /// thread, and the assert fails if nothing decodes within 5 seconds. The message is sent only
    /// from the connect callback, after connecting.
    /// </summary>
    static object Exchange(AbsProtocol protocol, int port, object message)
    {
        var client = new ProtocolSocketClient("test", Host, port, protocol);
        var got = new ManualResetEvent(false);
        object reply = null;
        client.postDecode += (bytes, obj) => { reply = obj; got.Set(); };
        client.Connect(() => client.SendMessage(message));
        Assert.True(got.WaitOne(5000));
        return reply;
    }

    [Fact]
    public void EveryMessageType_RoundTrips()
    {
        // Answer is called in-process here, so port 0 only keeps the listener off fixed ports.
        using (var server = new ShooterGameServer(Host, 0, TimeSpan.Zero))
        {
            var request = Request(258, "ann", "s1").ToBuilder()
                .SetFight(new ShooterRequest.Types.Fight.Builder { EnemyId = "P1", Result = "win" }).Build();
            // The first fight answer is discarded. The second carries rewards, 3 enemies and 4
            // shop items.
            server.Answer(request);
            var full = server.Answer(request);
            var consume = server.Answer(WithConsume(Request(769, "ann", "s2"), "WeaponInfo_01"));
            Assert.True(full.HasRewards && full.Enemies.EnemiesCount == 3 && full.ShopItems.ShopItemCount == 4 && consume.HasConsume);
            var withConsume = WithConsume(request, "x");
            // Writing to bytes and parsing back must give an equal message, nested Consume
            // included.
            Assert.Equal(withConsume, ShooterRequest.ParseFrom(withConsume.ToByteArray()));
            foreach (var message in new[] { full, consume })
                Assert.Equal(message, ShooterResponse.ParseFrom(message.ToByteArray()));
        }
    }

    [Fact]
    public void MissingRequiredField_BuildAndParseThrow()
    {
        Assert.Throws<UninitializedMessageException>(() => new ShooterRequest.Types.ShooterPlayer.Builder { PrivateId = "x" }.Build());
        // BuildPartial skips the required-field check, so a response without its code can be
        // serialized. ParseFrom must reject it.
        var noCode = new ShooterResponse.Builder { Session = "s" }.BuildPartial();
        Assert.Throws<InvalidProtocolBufferException>(() => ShooterResponse.ParseFrom(noCode.ToByteArray()));
    }

    [Fact]
    public void DefaultProtocol_StringComesBackWhole()
    {
        var listener = new TcpListener(IPAddress.Parse(Host), 0);
        listener.Start();
        // The peer answers one read of up to 64 bytes with "echo:" in front of it. The expected
        // "echo:hello" shows the default protocol sent the string and decoded the reply whole.
        var peer = Task.Run(() =>
        {
            using (var c = listener.AcceptTcpClient())
            {
                var buffer = new byte[64];
                int n = c.GetStream().Read(buffer, 0, buffer.Length);
                var echo = Encoding.UTF8.GetBytes("echo:" + Encoding.UTF8.GetString(buffer, 0, n));
                c.GetStream().Write(echo, 0, echo.Length);
            }
        });
        Assert.Equal("echo:hello", Exchange(new DefaultProtocol(), ((IPEndPoint)listener.LocalEndpoint).Port, "hello"));
        peer.Wait();
        listener.Stop();
    }

    [Fact]
    public void Connect_ToClosedPortOrAResetWhileReceiving_ReportsError()
    {
        // Stopping the listener leaves a port with nothing listening, so Connect must end in
        // ERROR.
        var listener = new TcpListener(IPAddress.Parse(Host), 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var client = new SocketClient("test", Host, port);
        client.Connect();
        Assert.Equal(NetworkState.ERROR, client.netWorkState);
        listener = new TcpListener(IPAddress.Parse(Host), 0);
        listener.Start();
        port = ((IPEndPoint)listener.LocalEndpoint).Port;
        foreach (var receiving in new[] { new SocketClient("test", Host, port), new ProtocolSocketClient("test", Host, port) })
        {
            var failed = new ManualResetEvent(false);
            receiving.onNetWorkStateChange += (c, state) => { if (state == NetworkState.ERROR) failed.Set(); };
            receiving.Connect();
            // Linger on with a zero timeout makes the close send a TCP reset. Each client must
            // report ERROR within 5 seconds.
            using (var peer = listener.AcceptSocket())
                peer.LingerState = new LingerOption(true, 0);
            Assert.True(failed.WaitOne(5000));
        }
        listener.Stop();
    }

    /// <summary>Clients whose socket is closed (as the receive side closes it after the reply) just before a send or receive ends.</summary>
    static readonly ConcurrentQueue<string> ends = new ConcurrentQueue<string>();

    /// <summary>
    /// Closes the socket before the base callback finishes. It records "ok", or the name of the
    /// exception the base threw. The queue is concurrent because socket callbacks run on pool
    /// threads.
    /// </summary>
    static void End(Socket socket, Action end)
    {
        socket.Close();
        try { end(); ends.Enqueue("ok"); }
        catch (Exception e) { ends.Enqueue(e.GetType().Name); }
    }

    class Closing : SocketClient
    {
        public Closing(int port) : base("test", Host, port) { }
        protected override void OnSend(IAsyncResult r) { End(socket, () => base.OnSend(r)); }
        protected override void OnRecv(IAsyncResult r) { End(socket, () => base.OnRecv(r)); }
    }

    class ProtocolClosing : ProtocolSocketClient
    {
        public ProtocolClosing(int port) : base("test", Host, port) { }
        protected override void OnSend(IAsyncResult r) { End(socket, () => base.OnSend(r)); }
        protected override void OnRecv(IAsyncResult r) { End(socket, () => base.OnRecv(r)); }
    }

    [Fact]
    public void SocketClosedBeforeASendOrReceiveEnds_TheCallbacksReturnWithoutThrowing()
    {
        var listener = new TcpListener(IPAddress.Parse(Host), 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var plain = new Closing(port);
        plain.Connect(() => plain.Send(new byte[] { 1 }));
        var protocol = new ProtocolClosing(port);
        protocol.Connect(() => protocol.SendMessage("hi"));
        // Two clients each finish one send and one receive, so four entries are awaited for up to
        // about 5 seconds.
        for (int i = 0; i < 500 && ends.Count < 4; i++) Thread.Sleep(10);
        listener.Stop();
        Assert.Equal("ok ok ok ok", string.Join(" ", ends));
    }

    [Fact]
    public void ServerRequest_OverProtobufProtocol_RepliesWithSameSession()
    {
        // Buying WeaponInfo_01 succeeds and costs 50 medals from START_MEDAL. The session string
        // comes back unchanged.
        using (var server = new ShooterGameServer(Host, 0, TimeSpan.FromDays(7)))
        {
            var reply = (ShooterResponse)Exchange(new ProtobufMessageProtocol<ShooterRequest, ShooterResponse>(), server.Port,
                WithConsume(Request(ShooterGameServer.CONSUME, "ann", "s7"), "WeaponInfo_01"));
            Assert.Equal("s7", reply.Session);
            Assert.True(reply.Consume.Done);
            Assert.Equal(ShooterGameServer.START_MEDAL - 50, reply.Player.Medal);
        }
    }
}
