/*
 * A tournament-fight node with default and hidden win/lose output ports. Activation hands the node
 * to a static hook and then runs the base activation, and Continue only forwards to the base.
 * battleName carries an InfoBox tied to showWarningTip, which Init and every edit to the name set
 * to false.
 */
using System;
using GamePlugins.InspectorEnhance;
using GameData;
using UnityEngine;
using XNode;
using DG.Tweening;

namespace SolriDor.StateMachine
{
  [Serializable]
  public class CompetitionFightNode : HappenBaseNode
  {
    [Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict)] [LabelText("")]
    public DialogNodePort InPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("默认胜利")]
    public DialogNodePort WinPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("默认失败")]
    public DialogNodePort LosePort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("隐藏胜利")]
    public DialogNodePort WinHiddenBattlePort;
    
    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("隐藏失败")]
    public DialogNodePort LoseHiddenBattlePort;
    
    /// <summary>
    /// One delegate shared by all instances of this node type.
    /// </summary>
    public static ONACTIVE OnActiveAction;

    [LabelText("名称")] [LabelWidth(26)] [MultiLineProperty(1)] [OnValueChanged(nameof(OnBattleNameChanged))]
    [InfoBox("比武大会配置表中没有找到此名称", visibleIfMemberName: nameof(showWarningTip))]
    public string battleName = "";
    bool showWarningTip = false;

    protected override void Init()
    {
      if (name.Length == 0)
        name = "发生比武大会战斗";
      showWarningTip = false;
    }

    void OnBattleNameChanged()
    {
      showWarningTip = false;
    }

    public delegate void ONACTIVE(CompetitionFightNode self);
    
    public override Node OnActive()
    {
      OnActiveAction?.Invoke(this);
      return base.OnActive();
    }

    /// <summary>
    /// A plain pass-through, so calls reach ContinueNode.Continue and its static BaseContinueAction
    /// unchanged.
    /// </summary>
    public override void Continue(string continuePort)
    {
      base.Continue(continuePort);
    }
  }
}
