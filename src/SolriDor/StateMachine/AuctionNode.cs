/*
 * An auction-start node with six labelled output ports; activation only calls a static hook and
 * the base activation, so nothing here picks an output. In the editor, auctionName is checked
 * against the auction config table, and a warning box shows when it is not found.
 */
using System;
using GameData;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
  [Serializable]
  public class AuctionNode : HappenBaseNode
  {
    [Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict)] [LabelText("")]
    public DialogNodePort InPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("寄拍界面退出")]
    public DialogNodePort uiOutPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("正常结束")]
    public DialogNodePort FinishPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("战斗胜利")]
    public DialogNodePort BreakPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("主持人死亡")]
    public DialogNodePort CompereDiedPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("拍品被偷")]
    public DialogNodePort StealedPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("战斗失败")]
    public DialogNodePort BattleFailed;

    public static ONACTIVE OnActiveAction;

    [LabelText("名称")] [LabelWidth(26)] [MultiLineProperty(1)] [OnValueChanged(nameof(OnBattleNameChanged))]
    [InfoBox("拍卖会配置表中没有找到此名称", visibleIfMemberName: nameof(showWarningTip))]
    public string auctionName = "";

    /// <summary>
    /// Controls whether the InfoBox is visible; Init clears it, so a stale warning is dropped
    /// whenever the node is initialised again.
    /// </summary>
    bool showWarningTip = false;

    protected override void Init()
    {
      if (name.Length == 0)
        name = "拍卖会启动";
      showWarningTip = false;
    }

    void OnBattleNameChanged()
    {
      // The lookup is editor-only and skipped in play mode; in those cases the flag keeps its last
      // value.
      if (!Application.isEditor || Application.isPlaying)
        return;

      // The ?. turns a missing config table into null as well, which raises the same warning as an
      // unknown name.
      AuctionConfig data = BaseDataClass.GetGameData<AuctionConfigScriptObject>()?.GetData(auctionName);

      if (data == null)
      {
        showWarningTip = true;
      }
      else
        showWarningTip = false;
    }

    public delegate void ONACTIVE(AuctionNode self);

    public override Node OnActive()
    {
      OnActiveAction?.Invoke(this);
      return base.OnActive();
    }
  }
}
