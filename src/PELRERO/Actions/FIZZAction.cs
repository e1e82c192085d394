using System;
using FIZZJSON;
using PELRERO.Managers;

namespace PELRERO.Actions
{
	/// <summary>
	/// Every message sent, emoji used and event hosted on the platform will be modelled as an action 
	/// This class needs to be inherited to create a new kind of action.
	/// The specific inherited classes will have their own structure and so every time we add a new kind of action we'll need to add a new FizzAction class to represent it.
	/// When we read actions from a file we will need to parse the actions into FIZZAction objects.
	/// </summary>
	public abstract class FIZZAction : FIZZObject
	{
		///Type of the action
		public abstract PELRERO.FIZZEnum.FIZZActionType ActionType { get; internal set; }

		///<summary>
		/// value for key nick.
		///</summary>
		public abstract string Nick { get; internal set; }

		///<summary>
		/// value for key timestamp.
		///</summary>
		public abstract string UnixTimeStamp { get; internal set; }

		///<summary> 
		/// value for key roomID.
		/// </summary>
		public abstract string RoomId{ get; internal set; }

		///<summary>
		/// value for key id.
		/// Id of the sender of the action
		/// </summary>
		public abstract string UserId{ get; internal set; }

		///<summary>
		/// value for key fizz_user_id.
		///</summary>
		public abstract string FizzUserId{ get; internal set; }

		///<summary>
		/// value for key client_action_id.
		/// </summary>
		public abstract string ClientActionId{ get; internal set; }

		///<summary>
		/// Returns the save action id for action. Can be null if the action is not published yet
		/// </summary>
		public abstract string ActionId{ get; internal set; }

		///<summary>
		/// Values indicating if actions is sent by the own user.
		///</summary>
		public abstract bool IsSelfAction{ get; internal set; }

		///<summary>
		/// Delivery state of action.
		///</summary>
		public abstract PELRERO.FIZZEnum.FIZZActionState DeliveryState{ get; internal set; }
		
		///<summary>
		/// Gets extra data where all action-specific attributes will be stored.
		///</summary>
		/// <value>The extension fields.</value>
		public abstract JSONClass ExtensionFields{ get; internal set; }

		/// <summary>
		/// Subclasses pass the internal FIZZ id on to FIZZObject, which uses it to reach the
		/// FIZZManager of the matching user, so each action stays tied to one signed-in user.
		/// </summary>
		protected FIZZAction(int pInternalFizzId) : base(pInternalFizzId)
		{

		}
	}
}
