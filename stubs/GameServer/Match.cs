// Stand-in for the game server's match: a plain 30 Hz simulation of the arena, driven by the
// humans' ClientInputCommands and by bots that steer with ArenaNavigation.
using System.Numerics;
using DorneZa.Shared.Game;
using DorneZa.Shared.Protocol;
using LiteNetLib;

namespace DorneZa.GameServer;

public sealed class Match
{
    private sealed record Weapon(int Damage, float Interval, int Magazine, float ReloadTime, float Range);

    private static readonly Dictionary<WeaponKind, Weapon> Weapons = new()
    {
        [WeaponKind.Pistol] = new(20, 0.35f, 12, 1.2f, 900),
        [WeaponKind.Ak47] = new(14, 0.11f, 30, 2.0f, 1100),
        [WeaponKind.Smg] = new(9, 0.07f, 35, 1.6f, 700),
        [WeaponKind.Shotgun] = new(45, 0.8f, 6, 2.4f, 450),
        [WeaponKind.Marksman] = new(60, 1.1f, 5, 2.5f, 2000),
    };

    private const float Radius = 16, Speed = 260, DashSpeed = 780, DashTime = 0.15f, DashCooldown = 2;
    private const float RespawnDelay = 3, BotSpread = 0.1f, BotFireInterval = 0.4f;
    private const int MaxHp = 100, KillLimit = 10, MaxRounds = 10, MaxWaves = 5;

    private static readonly Vector2[] Left = [new(120, 540), new(120, 300), new(120, 780), new(120, 140), new(120, 940), new(240, 540)];
    private static readonly Vector2[] Right = Left.Select(p => new Vector2(MapDefinition.Width - p.X, p.Y)).ToArray();
    private static readonly Vector2[] Anywhere = [.. Left, .. Right, new(960, 120), new(960, 960)];

    private sealed class Fighter
    {
        public required string Id;
        public required string Name;
        public required int Team;
        public Client? Client;
        public Vector2 Position;
        public Vector2 Aim = Vector2.UnitX;
        public int Hp = MaxHp;
        public bool Alive = true;
        public WeaponKind Weapon = WeaponKind.Pistol;
        public readonly Dictionary<WeaponKind, int> Ammo = Weapons.ToDictionary(w => w.Key, w => w.Value.Magazine);
        public float Reload, Cooldown, Dash, DashWait, Respawn;
        public int Kills, Deaths, DamageDone, DamageTaken;
        public ClientInputCommand Input = new();
        public bool IsBot => Client is null;
    }

    private readonly GameServer _server;
    private readonly string _id = Guid.NewGuid().ToString("N");
    private readonly GameMode _mode;
    private readonly float _timeLimit;
    private readonly List<Fighter> _fighters = [];
    private readonly SortedDictionary<int, TeamScoreSnapshot> _scores = [];
    private readonly Random _random = new();
    private float _elapsed, _pause;
    private int _tick, _round, _wave, _bots, _winner;
    private double? _endedAt;
    private MatchEndReason _reason;

    public bool Finished { get; private set; }

    private IEnumerable<Client> Humans => _fighters.Where(f => f.Client is not null).Select(f => f.Client!);

    /// <summary>
    /// Places the humans and the bots that fill the free places, then tells each human its
    /// assignment. In Deathmatch each fighter is its own team; in Survival the humans are team 1
    /// and the waves of bots team 2.
    /// </summary>
    public Match(GameServer server, GameMode mode, TeamSizeMode teamSize, IReadOnlyList<Client> humans, int places)
    {
        _server = server;
        _mode = mode;
        _timeLimit = mode is GameMode.Deathmatch or GameMode.TeamDeathmatch ? 180 : 600;
        var slots = mode == GameMode.Survival ? humans.Count : Math.Max(places, humans.Count);
        for (var i = 0; i < slots; i++)
        {
            var team = mode switch
            {
                GameMode.TeamDeathmatch => i % 2 + 1,
                GameMode.Survival => 1,
                _ => i + 1,
            };
            var human = i < humans.Count ? humans[i] : null;
            Add(new Fighter
            {
                Id = $"p{i + 1}", Team = team, Client = human,
                Name = human?.Account?.DisplayName ?? $"Bot {++_bots}",
            });
        }
        for (var team = 1; team <= (mode == GameMode.Deathmatch ? slots : 2); team++) _scores[team] = new TeamScoreSnapshot { TeamId = team };
        foreach (var fighter in _fighters.Where(f => f.Client is not null))
        {
            fighter.Client!.Match = this;
            GameServer.Send(fighter.Client, OpCode.MatchAssigned, new MatchAssigned
            {
                MatchId = _id, PlayerId = fighter.Id, TeamId = fighter.Team, Mode = mode, TeamSize = teamSize,
            });
            GameServer.Send(fighter.Client, OpCode.MatchStarted, new MatchStarted { MatchId = _id, Mode = mode });
        }
        if (mode == GameMode.Duel) StartRound();
        if (mode == GameMode.Survival) StartWave();
    }

    public void Input(Client client, ClientInputCommand command)
    {
        var fighter = _fighters.FirstOrDefault(f => f.Client == client);
        // Dash and Reload ride on one command only, so a later command without them must not
        // cancel them before the next tick has seen them.
        if (fighter is null || command.Sequence <= fighter.Input.Sequence) return;
        command.Dash |= fighter.Input.Dash;
        command.Reload |= fighter.Input.Reload;
        fighter.Input = command;
    }

    /// <summary>
    /// Takes a human out of the match; a match with no human left stops.
    /// </summary>
    public void Remove(Client client)
    {
        _fighters.RemoveAll(f => f.Client == client);
        client.Match = null;
        if (!Humans.Any()) Finished = true;
    }

    public void Tick(float dt)
    {
        if (_endedAt is not null)
        {
            if (_server.Now - _endedAt < 4) return;
            _server.SendAll(Humans, OpCode.MatchEnded, new MatchEnded { MatchId = _id, Reason = _reason, WinnerTeam = _winner });
            foreach (var client in Humans) client.Match = null;
            Finished = true;
            return;
        }
        _elapsed += dt;
        if (_pause > 0)
        {
            _pause -= dt;
            if (_pause <= 0) StartRound();
        }
        else
        {
            foreach (var fighter in _fighters.ToList())
            {
                if (fighter.Alive)
                {
                    if (fighter.IsBot) Think(fighter);
                    Move(fighter, dt);
                    Fire(fighter, dt);
                }
                else if (_mode is GameMode.Deathmatch or GameMode.TeamDeathmatch && (fighter.Respawn -= dt) <= 0)
                {
                    Revive(fighter);
                    _server.SendAll(Humans, OpCode.RespawnEvent, new RespawnEvent { MatchId = _id, PlayerId = fighter.Id });
                }
            }
            Rules();
        }
        if (++_tick % 2 == 0 && _endedAt is null)
            _server.SendAll(Humans, OpCode.ServerStateSnapshot, new ServerStateSnapshot
            {
                MatchId = _id, Tick = _tick, Mode = _mode, SecondsRemaining = (int)MathF.Max(0, _timeLimit - _elapsed),
                Players = Snapshot(), Scores = _scores.Values.ToArray(), RoundNumber = _round,
                MaxRounds = _mode == GameMode.Duel ? MaxRounds : 0, WaveNumber = _wave,
                MaxWaves = _mode == GameMode.Survival ? MaxWaves : 0,
            }, DeliveryMethod.Unreliable);
    }

    private void Rules()
    {
        var alive = _fighters.Where(f => f.Alive).Select(f => f.Team).Distinct().ToList();
        switch (_mode)
        {
            case GameMode.Deathmatch or GameMode.TeamDeathmatch:
                var leader = _scores.Values.MaxBy(s => s.Kills)!;
                if (leader.Kills >= KillLimit) End(leader.TeamId, MatchEndReason.ScoreLimit);
                else if (_elapsed >= _timeLimit) End(Best(s => s.Kills), MatchEndReason.TimeLimit);
                break;
            case GameMode.Duel:
                if (_elapsed >= _timeLimit) End(Best(s => s.RoundWins), MatchEndReason.TimeLimit);
                else if (alive.Count <= 1)
                {
                    var winner = alive.Count == 1 ? alive[0] : 0;
                    if (winner != 0) _scores[winner].RoundWins++;
                    _server.SendAll(Humans, OpCode.RoundEnded, new RoundEnded { MatchId = _id, RoundNumber = _round, WinnerTeam = winner });
                    if (winner != 0 && _scores[winner].RoundWins > MaxRounds / 2) End(winner, MatchEndReason.ScoreLimit);
                    else if (_round >= MaxRounds) End(Best(s => s.RoundWins), MatchEndReason.ScoreLimit);
                    else _pause = 2;
                }
                break;
            case GameMode.Survival:
                if (!alive.Contains(1)) End(2, MatchEndReason.ScoreLimit);
                else if (_elapsed >= _timeLimit) End(2, MatchEndReason.TimeLimit);
                else if (!alive.Contains(2))
                {
                    if (_wave >= MaxWaves) End(1, MatchEndReason.ScoreLimit);
                    else StartWave();
                }
                break;
        }
    }

    /// <summary>
    /// The team with the highest score, or 0 on a tie.
    /// </summary>
    private int Best(Func<TeamScoreSnapshot, int> score)
    {
        var top = _scores.Values.Max(score);
        var leaders = _scores.Values.Where(s => score(s) == top).ToList();
        return leaders.Count == 1 ? leaders[0].TeamId : 0;
    }

    private void StartRound()
    {
        _round++;
        foreach (var fighter in _fighters) Revive(fighter);
        _server.SendAll(Humans, OpCode.RoundStarted, new RoundStarted { MatchId = _id, RoundNumber = _round });
    }

    /// <summary>
    /// Wave n sends n + 1 bots; the fallen bots of the last wave are cleared and downed humans
    /// stand up again.
    /// </summary>
    private void StartWave()
    {
        _wave++;
        _fighters.RemoveAll(f => f.IsBot);
        foreach (var fighter in _fighters.Where(f => !f.Alive)) Revive(fighter);
        for (var i = 0; i <= _wave; i++)
            Add(new Fighter { Id = $"b{_wave}-{i + 1}", Name = $"Bot {++_bots}", Team = 2, Weapon = WeaponKind.Smg });
    }

    private void Add(Fighter fighter)
    {
        if (fighter.IsBot && _mode != GameMode.Survival) fighter.Weapon = WeaponKind.Ak47;
        fighter.Position = SpawnPoint(fighter);
        _fighters.Add(fighter);
    }

    private void Revive(Fighter fighter)
    {
        fighter.Alive = true;
        fighter.Hp = MaxHp;
        fighter.Reload = fighter.Cooldown = fighter.Dash = fighter.DashWait = 0;
        foreach (var (kind, weapon) in Weapons) fighter.Ammo[kind] = weapon.Magazine;
        fighter.Position = SpawnPoint(fighter);
    }

    /// <summary>
    /// The spawn point on the fighter's side (anywhere in Deathmatch) farthest from every other
    /// fighter standing.
    /// </summary>
    private Vector2 SpawnPoint(Fighter fighter)
    {
        var points = _mode == GameMode.Deathmatch ? Anywhere : fighter.Team == 1 ? Left : Right;
        var others = _fighters.Where(f => f != fighter && f.Alive).Select(f => f.Position).ToList();
        return points.MaxBy(p => others.Count == 0 ? 0 : others.Min(o => Vector2.Distance(p, o)));
    }

    /// <summary>
    /// A bot heads for the nearest enemy along ArenaNavigation's waypoints, stops once it sees it
    /// within 420 units, and fires while the way is clear and the enemy in range.
    /// </summary>
    private void Think(Fighter bot)
    {
        var target = _fighters.Where(f => f.Alive && f.Team != bot.Team)
            .MinBy(f => Vector2.DistanceSquared(f.Position, bot.Position));
        if (target is null)
        {
            bot.Input = new ClientInputCommand { Weapon = bot.Weapon };
            return;
        }
        var toTarget = target.Position - bot.Position;
        var distance = toTarget.Length();
        var clear = !MapDefinition.SegmentIntersectsObstacle(bot.Position.X, bot.Position.Y, target.Position.X, target.Position.Y);
        var way = ArenaNavigation.NextWaypoint(bot.Position, target.Position) - bot.Position;
        var move = clear && distance < 420 || way.LengthSquared() < 1 ? Vector2.Zero : Vector2.Normalize(way);
        var aim = distance > 0 ? toTarget / distance : Vector2.UnitX;
        bot.Input = new ClientInputCommand
        {
            MoveX = move.X, MoveY = move.Y, AimX = aim.X, AimY = aim.Y, Weapon = bot.Weapon,
            FireHeld = clear && distance <= Weapons[bot.Weapon].Range,
        };
    }

    private void Move(Fighter fighter, float dt)
    {
        var input = fighter.Input;
        if (Weapons.ContainsKey(input.Weapon) && input.Weapon != fighter.Weapon)
        {
            fighter.Weapon = input.Weapon;
            fighter.Reload = 0;
        }
        var aim = new Vector2(input.AimX, input.AimY);
        if (aim.LengthSquared() > 1e-6f) fighter.Aim = Vector2.Normalize(aim);

        var move = new Vector2(input.MoveX, input.MoveY);
        if (move.LengthSquared() > 1) move = Vector2.Normalize(move);
        fighter.DashWait = MathF.Max(0, fighter.DashWait - dt);
        if (input.Dash && fighter.DashWait <= 0 && move != Vector2.Zero)
        {
            fighter.Dash = DashTime;
            fighter.DashWait = DashCooldown;
        }
        input.Dash = false;
        var step = move * (fighter.Dash > 0 ? DashSpeed : Speed) * dt;
        fighter.Dash = MathF.Max(0, fighter.Dash - dt);
        // Blocked moves slide along the wall: the whole step, else either axis alone.
        foreach (var next in new[] { fighter.Position + step, fighter.Position + step with { Y = 0 }, fighter.Position + step with { X = 0 } })
        {
            if (!Free(next)) continue;
            fighter.Position = next;
            break;
        }
    }

    private static bool Free(Vector2 p) =>
        p.X >= Radius && p.Y >= Radius && p.X <= MapDefinition.Width - Radius && p.Y <= MapDefinition.Height - Radius
        && MapDefinition.Obstacles.All(o =>
            Vector2.DistanceSquared(p, new Vector2(Math.Clamp(p.X, o.Left, o.Right), Math.Clamp(p.Y, o.Top, o.Bottom))) >= Radius * Radius);

    private void Fire(Fighter fighter, float dt)
    {
        var weapon = Weapons[fighter.Weapon];
        fighter.Cooldown = MathF.Max(0, fighter.Cooldown - dt);
        if (fighter.Reload > 0)
        {
            fighter.Reload -= dt;
            if (fighter.Reload <= 0) fighter.Ammo[fighter.Weapon] = weapon.Magazine;
            return;
        }
        var reload = fighter.Input.Reload;
        fighter.Input.Reload = false;
        if (fighter.Ammo[fighter.Weapon] == 0 || reload && fighter.Ammo[fighter.Weapon] < weapon.Magazine)
        {
            fighter.Reload = weapon.ReloadTime;
            return;
        }
        if (!fighter.Input.FireHeld || fighter.Cooldown > 0) return;
        // Bots fire no faster than BotFireInterval, so that a human can answer them.
        fighter.Cooldown = fighter.IsBot ? MathF.Max(weapon.Interval, BotFireInterval) : weapon.Interval;
        fighter.Ammo[fighter.Weapon]--;
        Shoot(fighter, weapon);
    }

    /// <summary>
    /// A hitscan ray along the aim that stops at the first obstacle, the arena's edge or the
    /// nearest enemy it crosses. Bots aim with a little spread.
    /// </summary>
    private void Shoot(Fighter shooter, Weapon weapon)
    {
        var direction = shooter.Aim;
        if (shooter.IsBot)
        {
            var angle = MathF.Atan2(direction.Y, direction.X) + (float)(_random.NextDouble() * 2 - 1) * BotSpread;
            direction = new Vector2(MathF.Cos(angle), MathF.Sin(angle));
        }
        var start = shooter.Position;
        var reach = Reach(start, direction, weapon.Range);
        Fighter? victim = null;
        foreach (var other in _fighters.Where(f => f.Alive && f.Team != shooter.Team))
        {
            var t = RayCircle(start, direction, other.Position);
            if (t < 0 || t >= reach) continue;
            reach = t;
            victim = other;
        }
        var end = start + direction * reach;
        _server.SendAll(Humans, OpCode.ShotEvent, new ShotEvent
        {
            MatchId = _id, ShooterPlayerId = shooter.Id, Weapon = shooter.Weapon, X = start.X, Y = start.Y, EndX = end.X, EndY = end.Y,
        });
        if (victim is not null) Hit(shooter, victim, weapon.Damage);
    }

    /// <summary>
    /// How far the ray runs before it leaves the arena or, found by halving, meets an obstacle.
    /// </summary>
    private static float Reach(Vector2 start, Vector2 direction, float range)
    {
        if (direction.X != 0) range = MathF.Min(range, ((direction.X > 0 ? MapDefinition.Width : 0) - start.X) / direction.X);
        if (direction.Y != 0) range = MathF.Min(range, ((direction.Y > 0 ? MapDefinition.Height : 0) - start.Y) / direction.Y);
        bool Blocked(float t) => MapDefinition.SegmentIntersectsObstacle(start.X, start.Y, start.X + direction.X * t, start.Y + direction.Y * t);
        if (!Blocked(range)) return range;
        float clear = 0, blocked = range;
        for (var i = 0; i < 16; i++)
        {
            var middle = (clear + blocked) / 2;
            if (Blocked(middle)) blocked = middle;
            else clear = middle;
        }
        return clear;
    }

    /// <summary>
    /// Distance along the ray to a fighter's circle, or -1 when the ray misses it.
    /// </summary>
    private static float RayCircle(Vector2 start, Vector2 direction, Vector2 centre)
    {
        var offset = start - centre;
        var b = Vector2.Dot(offset, direction);
        var c = offset.LengthSquared() - Radius * Radius;
        if (c > 0 && b > 0) return -1;
        var discriminant = b * b - c;
        return discriminant < 0 ? -1 : MathF.Max(0, -b - MathF.Sqrt(discriminant));
    }

    private void Hit(Fighter attacker, Fighter victim, int damage)
    {
        damage = Math.Min(damage, victim.Hp);
        victim.Hp -= damage;
        victim.DamageTaken += damage;
        attacker.DamageDone += damage;
        if (attacker.Client?.Account is { } account) account.Hits++;
        _server.SendAll(Humans, OpCode.HitEvent, new HitEvent
        {
            MatchId = _id, AttackerPlayerId = attacker.Id, VictimPlayerId = victim.Id, Damage = damage,
        });
        _server.SendAll(Humans, OpCode.DamageEvent, new DamageEvent
        {
            MatchId = _id, AttackerPlayerId = attacker.Id, VictimPlayerId = victim.Id, Damage = damage, VictimHp = victim.Hp,
        });
        if (victim.Hp > 0) return;
        victim.Alive = false;
        victim.Respawn = RespawnDelay;
        victim.Deaths++;
        attacker.Kills++;
        _scores[attacker.Team].Kills++;
        if (victim.Client?.Account is { } victimAccount) victimAccount.Deaths++;
        if (attacker.Client?.Account is { } attackerAccount) attackerAccount.Kills++;
        _server.SendAll(Humans, OpCode.KillEvent, new KillEvent { MatchId = _id, KillerPlayerId = attacker.Id, VictimPlayerId = victim.Id });
        _server.SendAll(Humans, OpCode.DeathEvent, new DeathEvent { MatchId = _id, VictimPlayerId = victim.Id });
    }

    /// <summary>
    /// Sends each human the result and counts its win or loss; MatchEnded follows a few seconds
    /// later from Tick.
    /// </summary>
    private void End(int winner, MatchEndReason reason)
    {
        _endedAt = _server.Now;
        _winner = winner;
        _reason = reason;
        var result = new MatchResult { MatchId = _id, WinnerTeam = winner, Players = Snapshot(), Scores = _scores.Values.ToArray() };
        foreach (var fighter in _fighters.Where(f => f.Client is not null))
        {
            if (fighter.Client!.Account is { } account)
            {
                if (fighter.Team == winner) account.Wins++;
                else account.Losses++;
            }
            GameServer.Send(fighter.Client, OpCode.MatchResult, result);
        }
    }

    private PlayerSnapshot[] Snapshot() => _fighters.Select(f => new PlayerSnapshot
    {
        PlayerId = f.Id, DisplayName = f.Name, TeamId = f.Team, X = f.Position.X, Y = f.Position.Y,
        AimX = f.Aim.X, AimY = f.Aim.Y, Hp = f.Hp, MaxHp = MaxHp, Weapon = f.Weapon, Ammo = f.Ammo[f.Weapon],
        ReloadSeconds = MathF.Max(0, f.Reload), DashCooldown = f.DashWait, Alive = f.Alive, IsBot = f.IsBot,
        Kills = f.Kills, Deaths = f.Deaths, DamageDone = f.DamageDone, DamageTaken = f.DamageTaken,
    }).ToArray();
}
