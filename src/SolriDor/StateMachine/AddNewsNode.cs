/*
 * A state-machine node that, when reached, hands itself to a static hook, runs the base activation
 * and then moves on through OutPort. In the editor it shows a two-entry news-category dropdown and
 * a read-only preview of the text that GetString returns for Key.
 */
using System;
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
  [Serializable]
  public class AddNewsNode : HappenBaseNode
  {
    [Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict)] [LabelText("")]
    public DialogNodePort InPort;

    [Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict)] [LabelText("")]
    public DialogNodePort OutPort;

    [LabelText("")] [HorizontalGroup(LabelWidth = 36)] [ValueDropdown(nameof(GetNewsType), DropdownWidth = 90)]
    public NewsType newsType = NewsType.FrontPage;

    [LabelText("")]
    [HorizontalGroup]
    [OnValueChanged(nameof(OnChangeKey))]
    public string Key = "";

    /// <summary>
    /// Preview only: it is never serialized and always disabled in the inspector, so Init and every
    /// Key edit refill it from Key.
    /// </summary>
    [NonSerialized]
    [ShowInInspector]
    [DisableIf("@true")]
    [LabelText("")]
    [MultiLineProperty(2)]
    private string Tip;

    protected override void Init()
    {
      if (name.Length == 0)
        name = "江湖小报";

      OnChangeKey();
    }

    void OnChangeKey()
    {
      Tip = GetString(Key);
    }

    /// <summary>
    /// One delegate shared by every AddNewsNode; when it is left null, activation simply skips it.
    /// </summary>
    public static ONACTIVE OnActiveAction;
    public delegate void ONACTIVE(AddNewsNode self);

    public IEnumerable<ValueDropdownItem> GetNewsType()
    {
      yield return new ValueDropdownItem("本期要闻", NewsType.FrontPage);
      yield return new ValueDropdownItem("江湖风云", NewsType.Forces);
    }

    public override Node OnActive()
    {
      OnActiveAction?.Invoke(this);

      base.OnActive();

      Continue("OutPort");

      return this;
    }
  }
}
