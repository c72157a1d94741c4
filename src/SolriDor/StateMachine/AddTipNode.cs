/*
 * Same shape as the news node but without a category: activation calls a static hook, runs the
 * base activation and continues through OutPort, while Key drives a read-only Tip preview.
 */
using System;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
  [Serializable]
  public class AddTipNode : HappenBaseNode
  {
    public static ONACTIVE OnActiveAction;
    [Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict)] [LabelText("")]
    public DialogNodePort InPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("")]
    public DialogNodePort OutPort;

    [LabelText("事件简介")]
    [OnValueChanged(nameof(OnChangeKey))]
    public string Key = "";

    [NonSerialized]
    [ShowInInspector]
    [DisableIf("@true")]
    [LabelText("")]
    [MultiLineProperty(2)]
    private string Tip;

    protected override void Init()
    {
      if (name.Length == 0)
        name = "追加简介";

      OnChangeKey();
    }

    void OnChangeKey()
    {
      Tip = GetString(Key);
    }

    public delegate void ONACTIVE(AddTipNode self);

    public override Node OnActive()
    {
      OnActiveAction?.Invoke(this);

      base.OnActive();

      // The port is passed by name, and XNode names static ports after their fields, so this
      // string must track OutPort.
      Continue("OutPort");

      return this;
    }
  }
}
