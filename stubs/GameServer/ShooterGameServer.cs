// Stand-in for the game's PvP server (the real one is not rebuilt): TCP on a host and port from settings,
// one request per connection framed as the client frames it (4-byte little-endian length + message),
// players kept by private id, a weekly ranking period whose close hands out the rank rewards.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.veltevia.gameserver.shooter;
using Jalrinor.Net.Protobuf;
using Types = com.veltevia.gameserver.shooter.ShooterResponse.Types;

public class ShooterGameServer : IDisposable {
    public const uint ERROR = 2, CONSUME = 769, REWARDED = 1026;
    public const int START_MEDAL = 100;
    static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    class Player {
        public Types.ShooterUser.Builder user;
        public Types.Rewards pending;
        public long pendingRank;
    }

    readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
    readonly ProtobufMessageProtocol<ShooterResponse, ShooterRequest> protocol = new ProtobufMessageProtocol<ShooterResponse, ShooterRequest>();
    readonly TcpListener listener;
    readonly TimeSpan week;
    readonly Types.ShopItems shop;
    readonly Types.RewardInfo[] prizes;
    DateTime start, end;

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public static string Setting(string name, string fallback) {
        return Environment.GetEnvironmentVariable(name) ?? fallback;
    }

    public ShooterGameServer(string host, int port, TimeSpan week) {
        this.week = week;
        start = DateTime.UtcNow;
        end = start + week;
        var items = new Types.ShopItems.Builder();
        for (int i = 1; i <= 4; i++)
            items.AddShopItem(new Types.ShopItem.Builder { ItemId = "WeaponInfo_0" + i, ItemTitle = "WeaponInfo_0" + i,
                ItemIcon = "UI/weapons.Gun2D_submachine_0" + i, ItemCount = 1, PriceType = "medal", PriceCount = 50 * i, IsConsumables = false }.Build());
        shop = items.Build();
        prizes = new[] { Prize(1, 5, 300), Prize(6, 20, 100), Prize(21, 1000000, 20) };
        for (int i = 1; i <= 3; i++)
            Join("bot" + i, "Bot" + i, 2 + i, 50 * i);
        listener = new TcpListener(Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork), port);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    static Types.RewardInfo Prize(int rankMin, int rankMax, int medals) {
        return new Types.RewardInfo.Builder { Icon = "UI/All0.rank_0" + rankMin, Title = "Rank " + rankMin + "-" + rankMax,
            Contents = medals + " medals", RankMin = rankMin, RankMax = rankMax,
            Rewards = Rewards("medal", medals, "item02", medals * 10, "item01", medals / 10) }.Build();
    }

    // Three rewards (id, count pairs): the client shows and reads each prize tier's and enemy's rewards 0..2.
    static Types.Rewards Rewards(params object[] idCounts) {
        var rewards = new Types.Rewards.Builder();
        for (int i = 0; i < idCounts.Length; i += 2)
            rewards.AddReward(new Types.Reward.Builder { ItemId = (string)idCounts[i], ItemTitle = (string)idCounts[i],
                ItemIcon = "UI/All0." + idCounts[i], ItemCount = (int)idCounts[i + 1] }.Build());
        return rewards.Build();
    }

    Player Join(string privateId, string name, int level, long score) {
        var p = new Player { user = new Types.ShooterUser.Builder { PublicId = "P" + (players.Count + 1), Name = name, Level = level, Score = score,
            Medal = START_MEDAL, Weapon1 = "WeaponInfo_01", Weapon1Levels = "1,1,1,1", Weapon2 = "WeaponInfo_02", Weapon2Levels = "1,1,1,1", Challengers = "" } };
        players[privateId] = p;
        return p;
    }

    void Serve() {
        while (true) {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch (Exception) { return; }
            using (client) {
                try {
                    var stream = client.GetStream();
                    byte[] header = Read(stream, 4);
                    byte[] body = Read(stream, BitConverter.ToInt32(header, 0) & 0xffffff);
                    ShooterResponse response;
                    try { response = Answer((ShooterRequest)protocol.Decode(header.Concat(body).ToArray())); }
                    catch (Exception) { response = new ShooterResponse.Builder { Code = ERROR }.Build(); }
                    byte[] reply = protocol.Encode(response);
                    stream.Write(reply, 0, reply.Length);
                }
                catch (IOException) { }
            }
        }
    }

    static byte[] Read(Stream stream, int count) {
        byte[] bytes = new byte[count];
        for (int n = 0, r; n < count; n += r)
            if ((r = stream.Read(bytes, n, count - n)) <= 0) throw new IOException("connection closed");
        return bytes;
    }

    public ShooterResponse Answer(ShooterRequest request) {
        lock (players) {
            if (DateTime.UtcNow >= end) CloseWeek();
            var req = request.Player;
            Player p;
            if (!players.TryGetValue(req.PrivateId, out p)) p = Join(req.PrivateId, req.Name, req.Level, 0);
            p.user.Name = req.Name;
            p.user.Level = req.Level;
            p.user.Weapon1 = req.Weapon1;
            p.user.Weapon1Levels = req.Weapon1Levels;
            p.user.Weapon2 = req.Weapon2;
            p.user.Weapon2Levels = req.Weapon2Levels;
            var response = new ShooterResponse.Builder { Session = request.Session, Code = request.Code };
            if (request.HasFight) Fight(p, request.Fight);
            if (request.Code == CONSUME) {
                var item = shop.ShopItemList.FirstOrDefault(i => i.ItemId == request.Consume.ItemId);
                bool done = item != null && p.user.Medal >= item.PriceCount * request.Consume.ItemCount;
                if (done) p.user.Medal -= item.PriceCount * request.Consume.ItemCount;
                response.Consume = new Types.Consume.Builder { ItemId = request.Consume.ItemId, ItemCount = request.Consume.ItemCount, Done = done }.Build();
            }
            else if (request.Code == REWARDED) {
                if (p.pending != null) p.user.Medal += p.pending.RewardList.Where(r => r.ItemId == "medal").Sum(r => r.ItemCount);
                p.pending = null;
            }
            else {
                var enemies = new Types.ShooterEnemies.Builder();
                foreach (var e in players.Values.Where(e => e != p).OrderBy(e => Math.Abs(e.user.Score - p.user.Score)).Take(3))
                    enemies.AddEnemies(User(e, MedalReward(e)));
                response.Enemies = enemies.Build();
                response.ShopItems = shop;
                if (p.pending != null) {
                    response.Rewards = p.pending;
                    response.RewardRank = p.pendingRank;
                }
            }
            var infos = new Types.RewardInfos.Builder { StartTime = JavaTime(start), EndTime = JavaTime(end), CurrentTime = JavaTime(DateTime.UtcNow) };
            infos.AddRangeRewardInfo(prizes);
            response.RewardInfos = infos.Build();
            response.Player = User(p, 0);
            return response.Build();
        }
    }

    void Fight(Player p, ShooterRequest.Types.Fight fight) {
        var enemy = players.Values.FirstOrDefault(e => e.user.PublicId == fight.EnemyId);
        if (enemy == null || fight.Result != "win") return;
        p.user.Medal += MedalReward(enemy);
        p.user.Score += MedalReward(enemy);
        enemy.user.Challengers = string.Join(",", enemy.user.Challengers.Split(',').Where(s => s != "").Union(new[] { p.user.PublicId }));
    }

    static int MedalReward(Player enemy) {
        return 10 + enemy.user.Level;
    }

    long Rank(Player p) {
        return players.Values.Count(o => o.user.Score > p.user.Score);
    }

    Types.ShooterUser User(Player p, int medalReward) {
        var u = p.user.Clone();
        u.Rank = Rank(p);
        if (medalReward > 0) {
            u.MedalReward = medalReward;
            u.Rewards = Rewards("medal", medalReward, "score", medalReward, "item02", medalReward * 10);
        }
        return u.Build();
    }

    void CloseWeek() {
        foreach (var p in players.Values) {
            p.pendingRank = Rank(p);
            p.pending = prizes.First(i => p.pendingRank < i.RankMax).Rewards;
        }
        foreach (var p in players.Values) p.user.Score = 0;
        start = DateTime.UtcNow;
        end = start + week;
    }

    static long JavaTime(DateTime time) {
        return (long)(time - Epoch).TotalMilliseconds;
    }

    public void Dispose() {
        listener.Stop();
    }

    static void Main(string[] args) {
        var server = new ShooterGameServer(Setting("GAME_SERVER_HOST", "127.0.0.1"), int.Parse(Setting("GAME_SERVER_PORT", "9000")), TimeSpan.FromDays(7));
        Console.WriteLine("game server on port " + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }
}
