/*
 * A node with an input and no output: it passes itself to a static hook and returns whatever the
 * base activation returns, with no port of its own to continue through.
 */
using System;
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
  [Serializable]
  public class AffectionActiveNode : HappenBaseNode
  {
    [Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict)] [LabelText("")]
    public DialogNodePort InPort;

    protected override void Init()
    {
      if (name.Length == 0)
      {
        name = "触发情缘事件";
      }
    }

    public delegate void ONACTIVE(AffectionActiveNode self);
    public static ONACTIVE OnActiveAction;
    
    public override Node OnActive()
    {
      OnActiveAction?.Invoke(this);
      return base.OnActive();
    }
  }
}
