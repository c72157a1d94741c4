/*
 * Defines a graph node with success and fail outputs that targets one NPC by partnerID. The NPC
 * label beside the ID is not serialized, so Init and every ID edit rebuild it from the character
 * pool. Activation passes the node to the static OnActiveAction handler and returns the base
 * result.
 */
using GameData;
using GamePlugins.InspectorEnhance;
using System;
using XNode;

namespace SolriDor.StateMachine {
    /// <summary>
    /// 结缘界面
    /// </summary>
    [Serializable]
    public class ShowUIBondsNode : HappenBaseNode
    {
        public delegate void ONACTIVE(ShowUIBondsNode self);
        public static ONACTIVE OnActiveAction;
        [Node.Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict),LabelText("成功")]
        public DialogNodePort OutPortSuccess;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("失败")]
        public DialogNodePort OutPortFail;


        [LabelText("NPC ID"), OnValueChanged("OnPartnerIDChanged")] public int partnerID = 0;
        /// <summary>
        /// Starts empty and stays empty until Init or an edit runs the lookup.
        /// </summary>
        [ShowInInspector, NonSerialized, LabelText(""), OnValueChanged("OnPartnerNameChanged")] private string partnerName = "";
        private void OnPartnerNameChanged()
        {
            OnPartnerIDChanged();
        }
        private void OnPartnerIDChanged()
        {
            // Keeps the placeholder when no pool entry exists or birthCity is null; otherwise
            // shows the first comma-separated birthCity value and IDName, e.g. "A,B" with "X"
            // gives "[A][X]".
            partnerName = "转义功能未开放";
            CharacterPoolData csv = CharacterPoolData.GetPool(partnerID);
            if (csv != null)
            {
                if (csv.birthCity != null)
                    partnerName = "[" + csv.birthCity.Split(',')[0] + "]" +
                    "[" + csv.IDName + "]";
            }
        }

        protected override void Init()
        {
            if (name.Length <= 0) name = "结缘界面";
            OnPartnerIDChanged();
        }
        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            return base.OnActive();
        }
    }
}
