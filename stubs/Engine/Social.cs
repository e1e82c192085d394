// Stands in for Unity's Social API (UnityEngine.Social and its local user): the platform's own
// player sign-in. The local player is signed in when the setting UNITY_SOCIAL_ID (environment) names
// its id: authenticated is true and Authenticate answers true. Without it nobody is signed in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static partial class Social
	{
		public static ILocalUser localUser { get; } = new LocalUser();

		class LocalUser : ILocalUser
		{
			public string id { get { return authenticated ? Environment.GetEnvironmentVariable("UNITY_SOCIAL_ID") : "0"; } }
			public bool authenticated { get { return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_SOCIAL_ID")); } }
			public void Authenticate(Action<bool> callback) { callback(authenticated); }
		}
	}
}
