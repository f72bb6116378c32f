// Stand-in for the game-services and share plug-in (UM_GameServiceManager, UM_ShareUtility): no
// sign-in service or share sheet. Connect signs in at once, leaderboards keep each board's best
// score and print it, and a share prints what it would post.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
	public static T instance { get; } = new T();
}

public enum UM_ConnectionState { INITIALIZATION, DISCONNECTED, CONNECTED }

public class UM_GameServiceManager
{
	public static event Action OnPlayerConnected;

	public UM_ConnectionState ConnectionSate { get; private set; } = UM_ConnectionState.INITIALIZATION;

	/// <summary>The best score submitted to each leaderboard.</summary>
	public Dictionary<string, long> boards = new Dictionary<string, long>();

	public void Connect()
	{
		ConnectionSate = UM_ConnectionState.CONNECTED;
		Console.WriteLine("game services: connected");
		OnPlayerConnected?.Invoke();
	}

	public void SubmitScore(string leaderboardId, long score)
	{
		boards[leaderboardId] = Math.Max(score, boards.GetValueOrDefault(leaderboardId));
	}

	public void ShowLeaderBoardsUI() =>
		Console.WriteLine("leaderboards: " + string.Join(", ", boards.Select(b => b.Key + " " + b.Value)));
}

public static class UM_ShareUtility
{
	public static void ShareMedia(string caption, string message, Texture2D texture) =>
		Console.WriteLine($"share: {caption} / {message} / picture {texture.width}x{texture.height}");
}
