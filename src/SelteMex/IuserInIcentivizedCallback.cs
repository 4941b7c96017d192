using UnityEngine;

namespace SelteMex
{
	/// <summary>
	/// this is the interface class for user incentivized callbacks.
	/// </summary>
	internal interface IuserInIcentivizedCallback {


	/// <summary>
	/// sent when user has to be incentivized
	/// </summary>
		void incentivizeUsers();



	}

}
