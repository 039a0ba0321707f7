/*
 * Reads the host and port once, when the class is first used. A non-numeric GAME_SERVER_PORT makes
 * int.Parse throw during that initialisation.
 */
using System;

/// <summary>
/// 游戏服务器地址: 环境变量GAME_SERVER_HOST / GAME_SERVER_PORT, 默认本机9000.
/// </summary>
public static class GameServerSetting
{
	public static readonly string HOST = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";

	public static readonly int PORT = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "9000");
}
