/*
 * An empty serializable class with no fields or members.
 */
using System;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
  [Serializable]
  public class ChoiceTextDialogNodePort
  {
  }
}
