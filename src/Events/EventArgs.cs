/*
 * Defines the EventArgs payloads passed with game events: a raw server response, a broken jewel's
 * type, a mana spend with its amount and battle user, and a character animation event's names.
 */
using System;
using System.Collections.Generic;

namespace Events
{
    public class CommonEventArgs : EventArgs
    {
        Dictionary<string, object> m_response;
        public CommonEventArgs(Dictionary<string, object> response)
        {
            this.m_response = response;
        }

        /// <summary>
        /// Unlike the other argument types here, the response is writable, so any holder of the
        /// args can replace it.
        /// </summary>
        public Dictionary<string, object> Response
        {
            get { return m_response; }
            set { m_response = value; }
        }
    }

	public class JewelBreakEventArgs : EventArgs
	{
		JewelType _type;
		public JewelBreakEventArgs(JewelType type)
		{
			this._type = type;
		}

		public JewelType Type
		{
			get { return this._type; }
		}
	}

	/// <summary>
	/// Carries which jewel type's mana was used, how much, and by which BattleUser; all of these
	/// are fixed at construction.
	/// </summary>
	public class ManaUseEventArgs : EventArgs
	{
		JewelType _type;
		int _amount;
		BattleUser _user;
		public ManaUseEventArgs(JewelType type, int amount, BattleUser user)
		{
			this._type = type;
			this._amount = amount;
			this._user = user;
		}

		public JewelType Type
		{
			get { return this._type; }
		}
		public int Amount
		{
			get { return this._amount; }
		}
		public BattleUser User
		{
			get { return this._user; }
		}
	}
	public class CharacterAnimationEventArgs : EventArgs
	{
		string _animationName;
		string _animationEventName;
		public CharacterAnimationEventArgs(string animName, string eventName)
		{
			_animationName = animName;
			_animationEventName = eventName;
		}

		public String AnimationName
		{
			get {return _animationName;}
		}
		public string AnimationEventName
		{
			get {return _animationEventName;}
		}
    }
}
