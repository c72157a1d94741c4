/*
 * A pass-through node: activation calls the static hook with this node and returns the base
 * activation's result. OutPort is declared, but no code here continues through it.
 */
using GamePlugins.InspectorEnhance;
using XNode;

namespace SolriDor.StateMachine
{
  [System.Serializable]
  public class AuctionResetItemNode : HappenBaseNode
  {
    [Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict)] [LabelText("")]
    public DialogNodePort InPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("")]
    public DialogNodePort OutPort;

    protected override void Init()
    {
      if (name.Length == 0)
        name = "拍卖会重置道具";
    }

    public delegate void ONACTIVE(AuctionResetItemNode self);
    public static ONACTIVE OnActiveAction;
    
    public override Node OnActive()
    {
      OnActiveAction?.Invoke(this);
      return base.OnActive();
    }
  }
}
