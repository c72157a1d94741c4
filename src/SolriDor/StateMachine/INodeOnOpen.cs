/*
 * Declares a single parameterless OnOpen callback that a node can implement.
 */
using UnityEngine;

namespace SolriDor.StateMachine
{
	public interface INodeOnOpen
	{
		void OnOpen();
	}
}
