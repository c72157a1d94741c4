/*
 * A preset-battle node with fixed default win/lose ports plus dynamic per-condition win and lose
 * ports, which Init sizes to three each; activation calls a static hook and then the base
 * activation. winConditionCount and loseConditionCount record how many dynamic ports exist, so
 * resizing only adds or removes the difference.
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
  public class CustomFightNode : HappenBaseNode
  {
    [Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict)] [LabelText("")]
    public DialogNodePort InPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("默认胜利")]
    public DialogNodePort WinPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("默认失败")]
    public DialogNodePort LosePort;

    [VerticalGroup("Group")] [LabelText("战场名")] [LabelWidth(36)] [MultiLineProperty(2)]
    [InfoBox("战场数据表中没有找到战场名", visibleIfMemberName: nameof(showWarningTip))]
    public string battleName = "";

    [FlagsAttribute]
    public enum SelectTeamerIndex
    {
      默认 = 0,
      位置0 = 1 << 0,
      位置1 = 1 << 1,
      位置2 = 1 << 2,
      位置3 = 1 << 3,
      位置4 = 1 << 4,
      位置5 = 1 << 5,
      /// <summary>
      /// 63 sets bits 0 to 5 (1+2+4+8+16+32), meaning every slot from 位置0 to 位置5; 默认 is 0, meaning
      /// no slot.
      /// </summary>
      全部 = 63,
    }

    [LabelText("选择出战队友")] public SelectTeamerIndex selectTeamer = SelectTeamerIndex.默认;

    bool showWarningTip = false;

    /// <summary>
    /// Hidden but still serialized, so the count survives reloads and a later UpdateWinPort(3) from
    /// Init finds nothing to add.
    /// </summary>
    [HideInInspector] public int winConditionCount = 0;
    [HideInInspector] public int loseConditionCount = 0;

    protected override void Init()
    {
      if (name.Length == 0)
        name = "发生预设战斗";
      showWarningTip = false;
      UpdateWinPort(3);
      UpdateLosePort(3);
    }

    void UpdateRetreatPort(bool couldRetreat)
    {
      // Removing first and then adding means that afterwards the 撤退 port exists exactly when
      // couldRetreat is true, however many times this runs.
      if (GetPort("撤退") != null)
      {
        RemoveDynamicPort("撤退");
      }

      if (couldRetreat)
      {
        this.AddDynamicOutput(typeof(DialogNodePort), ConnectionType.Multiple, TypeConstraint.Strict, "撤退");
      }
    }

    void UpdateWinPort(int portCount)
    {
      // Example: with 5 existing ports and portCount 3, this loop removes 条件3胜利 and 条件4胜利; going
      // from 0 to 3, the next loop adds 条件0胜利 to 条件2胜利. In any call, at most one of the two loops
      // runs.
      for (int i = portCount; i < winConditionCount; ++i)
      {
        RemoveDynamicPort("条件" + i + "胜利");
      }

      for (int i = winConditionCount; i < portCount; ++i)
      {
        this.AddDynamicOutput(typeof(DialogNodePort), ConnectionType.Multiple, TypeConstraint.Strict,
          "条件" + i + "胜利");
      }

      winConditionCount = portCount;
    }

    void UpdateLosePort(int portCount)
    {
      for (int i = portCount; i < loseConditionCount; ++i)
      {
        RemoveDynamicPort("条件" + i + "失败");
      }

      for (int i = loseConditionCount; i < portCount; ++i)
      {
        this.AddDynamicOutput(typeof(DialogNodePort), ConnectionType.Multiple, TypeConstraint.Strict,
          "条件" + i + "失败");
      }

      loseConditionCount = portCount;
    }

    public delegate void ONACTIVE(CustomFightNode self);
    public static ONACTIVE OnActiveAction;
    
    public override Node OnActive()
    {
      OnActiveAction?.Invoke(this);
      return base.OnActive();
    }

    public override void Continue(string continuePort)
    {
      base.Continue(continuePort);
    }
  }
}
