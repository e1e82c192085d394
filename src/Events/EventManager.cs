/*
 * Keeps one set of game-wide events on a single component. The Instance getter creates it on first
 * use, on its own GameObject that survives scene loads. Each raise method checks that its event
 * has listeners, then invokes it with a new argument object. The manager is the sender for every
 * event except CharacterAnimationEvent, which sends the hero instead. Because listeners outlive
 * scenes, Clear is the one way to drop them all.
 */
using UnityEngine;
using System;

namespace Events
{
	/// <summary>
	/// Game-wide events, raised by one part of the game and heard by the scenes' scripts. One instance
	/// lives across scenes; Clear drops every listener.
	/// </summary>
	public class EventManager : MonoBehaviour
	{
		/// <summary>
		/// Written only by the Instance getter; nothing assigns it from an object placed in a
		/// scene.
		/// </summary>
		private static EventManager _instance;

		public event EventHandler<GuildEventArguments> GuildListRefreshCommandEventHandler;
		public event EventHandler InternetDisconnectedHandler;
		public event EventHandler InternetReconnectedHandler;
		public event EventHandler GameStartEventHandler;
		public event EventHandler<JewelBreakEventArgs> JewelBreakEventHandler;
		public event EventHandler GameEndEventHandler;
		public event EventHandler BattleUserUpdateEventHandler;
		public event EventHandler HPGainEventHandler;
		public event EventHandler<ManaUseEventArgs> ManaUseEventHandler;
		public event EventHandler<CharacterAnimationEventArgs> CharacterAnimationEventHandler;

		public static EventManager Instance
		{
			get
			{
				// Unity's overloaded == counts a destroyed component as null, so a destroyed
				// singleton is replaced by a new one with no listeners.
				if (_instance == null)
				{
					var singletonObject = new GameObject("(singleton) " + typeof(EventManager));
					_instance = singletonObject.AddComponent<EventManager>();
					// Without this, the next scene load would destroy the object and every
					// subscription on it.
					DontDestroyOnLoad(singletonObject);
				}
				return _instance;
			}
		}

		/// <summary>
		/// A guild refresh came over chat, in the given room.
		/// </summary>
		public void GuildListRefreshCommandEvent(string fizzRoomId)
		{
			if (GuildListRefreshCommandEventHandler != null)
				GuildListRefreshCommandEventHandler(this, new GuildEventArguments(fizzRoomId));
		}

		public void InternetDisconnected()
		{
			if (InternetDisconnectedHandler != null)
				InternetDisconnectedHandler(this, EventArgs.Empty);
		}

		public void InternetReconnected()
		{
			if (InternetReconnectedHandler != null)
				InternetReconnectedHandler(this, EventArgs.Empty);
		}

		public void GameStartEvent()
		{
			if (GameStartEventHandler != null)
				GameStartEventHandler(this, EventArgs.Empty);
		}

		public void JewelBreakEvent(JewelType type)
		{
			if (JewelBreakEventHandler != null)
				JewelBreakEventHandler(this, new JewelBreakEventArgs(type));
		}

		public void GameEndEvent()
		{
			if (GameEndEventHandler != null)
				GameEndEventHandler(this, EventArgs.Empty);
		}

		public void BattleUserUpdateEvent()
		{
			if (BattleUserUpdateEventHandler != null)
				BattleUserUpdateEventHandler(this, EventArgs.Empty);
		}

		public void HPGainEvent()
		{
			if (HPGainEventHandler != null)
				HPGainEventHandler(this, EventArgs.Empty);
		}

		public void ManaUseEvent(JewelType type, int amount, BattleUser user)
		{
			if (ManaUseEventHandler != null)
				ManaUseEventHandler(this, new ManaUseEventArgs(type, amount, user));
		}

		/// <summary>A hero's animation reached a named point (start, hit, skill, end).</summary>
		public void CharacterAnimationEvent(CardHero hero, string eventName, string animationName)
		{
			// The hero card is the sender so listeners can tell whose start, hit or end point
			// fired; one animation raises several such events in turn.
			if (CharacterAnimationEventHandler != null)
				CharacterAnimationEventHandler(hero, new CharacterAnimationEventArgs(animationName, eventName));
		}

		public void Clear()
		{
			// Every event is reset, so any script still in use must subscribe again, or later
			// raises reach no one.
			GuildListRefreshCommandEventHandler = null;
			InternetDisconnectedHandler = null;
			InternetReconnectedHandler = null;
			GameStartEventHandler = null;
			JewelBreakEventHandler = null;
			GameEndEventHandler = null;
			BattleUserUpdateEventHandler = null;
			HPGainEventHandler = null;
			ManaUseEventHandler = null;
			CharacterAnimationEventHandler = null;
		}
	}
}
