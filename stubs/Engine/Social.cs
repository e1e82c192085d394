// Stands in for Unity's Social API (UnityEngine.Social and its local user): the platform's own
// player sign-in. Nobody is ever signed in: authenticated stays false and Authenticate answers false.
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
			public string id { get { return "0"; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
		}
	}
}
