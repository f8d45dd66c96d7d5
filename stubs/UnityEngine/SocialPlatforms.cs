// Stand-in for Unity's social API (Social, ISocialPlatform, ILocalUser): it forwards to the
// platform made active, which here is the Play Games stand-in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active.localUser;

		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}
