/*
 * Declares a callback contract with one parameterless method, incentivizeUsers.
 */
using UnityEngine;
using TorlaRa;

namespace SelteMex {
	internal interface IuserInIcentivizedCallback {
		void incentivizeUsers ();
	}
}
