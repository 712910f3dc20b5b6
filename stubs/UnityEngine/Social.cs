// Stand-in for the Unity engine: Social and the UnityEngine.SocialPlatforms interfaces a platform plug-in implements.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		/// <summary>
		/// Unity's IUserProfile also declares isFriend, state and image, which this one leaves out.
		/// </summary>
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		/// <summary>
		/// Unity's ILocalUser also has friends, underage and LoadFriends, absent here.
		/// </summary>
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface ISocialPlatform
	{
		/// <summary>
		/// Unity's ISocialPlatform also has loading calls such as LoadScores and LoadAchievements,
		/// which this one leaves out.
		/// </summary>
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
		void Authenticate(ILocalUser user, Action<bool> callback);
	}

	// Unity's default platform: a local user who signs in at once; scores and achievements go nowhere.
	internal class LocalPlatform : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser => this;
		public string userName => "Local user";
		public string id => "0";
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
		public void Authenticate(ILocalUser user, Action<bool> callback) => user.Authenticate(callback);
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback?.Invoke(authenticated);
		public void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(authenticated);
		public void ShowAchievementsUI() { }
		public void ShowLeaderboardUI() { }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static ISocialPlatform active;
		public static ISocialPlatform Active { get => active ??= new LocalPlatform(); set => active = value; }
		public static ILocalUser localUser => Active.localUser;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
	}
}
