/*
 * Base node for the dialog state machine. Continue forwards to a static handler, and
 * OnCreateConnection vets each new editor link from an output port so that parallel branches stay
 * legal. Nodes marked IsSaveNode also get a save-point ID with a lock/unlock button; leaving edit
 * mode has to pass a static validation hook.
 */
using UnityEngine;
using XNode;
using GameData;
using DG.Tweening;
using GamePlugins;
using GamePlugins.InspectorEnhance;
using UnityEditor;
using Random = System.Random;

namespace SolriDor.StateMachine
{
  [System.Serializable]
  public class ContinueNode : XNode.Node, INodeOnOpen
  {
    public delegate bool BASECHECKSAVEID(ContinueNode self);

    public delegate void BASECONTINUE(ContinueNode self, string continuePort);

    public static BASECONTINUE BaseContinueAction;
    public static BASECHECKSAVEID BaseCheckSaveIDAction;

    [LabelText("存档点")]
    [LabelWidth(38)]
    [EnableIf("@enable_save_edit")]
    [HorizontalGroup("SaveGroup")]
    [GUIColor("@SaveTextColor")]
    [OnValueChanged(nameof(OnSaveIDChanged))]
    [ShowIf("@IsSaveNode")]
    public int SaveID = 0;

    [HorizontalGroup("SaveGroup", 38)]
    [ShowIf("@IsSaveNode")]
    [Button("@SaveButtonName()")]
    void OnClickSaveButton()
    {
      // The null-conditional makes a missing hook compare as null, not false, so with no validator
      // the button still toggles. Only an explicit false keeps edit mode on and turns the label
      // red.
      if (enable_save_edit && BaseCheckSaveIDAction?.Invoke(this) == false)
      {
        WarningSaveEdit();
      }
      else
      {
        SaveTextColor = Color.white;
        enable_save_edit = !enable_save_edit;
      }
    }

    public void WarningSaveEdit()
    {
      SaveTextColor = Color.red;
    }

    string SaveButtonName()
    {
      return enable_save_edit ? "保存" : "修改";
    }

    [HideInInspector] public bool IsSaveNode = false;
    Color SaveTextColor = Color.white;
    bool enable_save_edit = false;

    void OnSaveIDChanged()
    {
      SaveTextColor = Color.white;
    }

    public virtual void OnOpen()
    {
      Init();
    }

    /// <summary>
    /// These six node types may share an output with anything, and neither check below ever treats
    /// them as the blocking branch.
    /// </summary>
    public bool isSupportNode(XNode.Node node)
    {
      return node is RemoveStringNode ||
             node is WriteStringNode ||
             node is WriteHearsayNode ||
             node is AddTipNode ||
             node is NoteActiveNode ||
             node is AddNewsNode;
    }

    public override void OnCreateConnection(NodePort from, NodePort to)
    {
      if (from.IsConnectedTo(to))
      {
        // The first connected HappenBaseNode, in connection order, that is neither a support node
        // nor a HoldNode; every other branch is compared against it.
        NodePort curHappenBattle = null;
        //查找连接到对话中并列节点
        foreach (var np in from.GetConnections())
        {
          if (np.node is HappenBaseNode &&
              !isSupportNode(np.node) &&
              !(np.node is HoldNode))
          {
            curHappenBattle = np;
            break;
          }
        }

        if (curHappenBattle == null)
          return;

        foreach (var np in from.GetConnections())
        {
          if (curHappenBattle == np)
            continue;

          if (np.node is HappenBaseNode &&
              (np.node as HappenBaseNode).CheckConnection())
          {
            //战斗并行延时
            if (!isSupportNode(np.node) && curHappenBattle.node is TimeLimitNode)
            {
              // Only the newly made link is undone, even when the clash is between two older
              // branches.
              from.Disconnect(to);
              Debug.LogWarningFormat("延时处理不能并列其他内容! 从 [{0}] 连接到 [{1}] 已取消", from.node.name, to.node.name);
              return;
            }

            //存在多个战斗并行
            if (!isSupportNode(np.node) && !(np.node is HoldNode))
            {
              //只有选择肢并行不激活剩余并行节点
              if (curHappenBattle.node is ChoiceTextDialogNode &&
                  np.node is ChoiceTextDialogNode ||
                  (curHappenBattle.node is RandomNode) && np.node is RandomNode)
              {
              }
              else
              {
                from.Disconnect(to);
                Debug.LogWarningFormat("不能并行其他类型! 从 [{0}] 连接到 [{1}] 已取消", from.node.name, to.node.name);
                return;
              }
            }
          }
        }
      }
    }

    public virtual void Continue(string continuePort = null)
    {
      BaseContinueAction?.Invoke(this, continuePort);
    }
  }
}
