// Stand-in for the Play Games sign-in service. No Play Games service exists here: sign-in always
// answers "not signed in" through its callback, and the leaderboard and achievement screens are
// only written to the console.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Success values are above zero; failures are at or below it.
	/// </summary>
	public enum ResponseStatus { Success = 1, NotAuthorized = -1 }

	public struct PlayGamesClientConfiguration
	{
		public bool requestEmail;

		public class Builder
		{
			bool email;

			public Builder RequestEmail()
			{
				email = true;
				return this;
			}

			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration { requestEmail = email };
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesUserProfile
	{
		public string userName { get; }
		public string id { get; }
		public string AvatarURL { get; }

		protected PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
		{
			userName = displayName;
			id = playerId;
			AvatarURL = avatarUrl;
		}
	}

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; private set; }
		public PlayGamesClientConfiguration configuration { get; private set; }

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			Instance = new PlayGamesPlatform { configuration = configuration };
		}

		/// <summary>
		/// Makes this the platform behind the static Social calls.
		/// </summary>
		public static PlayGamesPlatform Activate()
		{
			Instance ??= new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback) => callback(false);
		public void ShowLeaderboardUI() => Console.WriteLine("Play Games: not signed in, no leaderboard to show");
		public void ShowAchievementsUI() => Console.WriteLine("Play Games: not signed in, no achievements to show");
	}
}
