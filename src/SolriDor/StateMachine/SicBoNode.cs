/*
 * Defines a graph node that starts a game configured by name, branching on whether the player or
 * the banker quit. Editing the name checks it against SicBoConfig and toggles an inspector
 * warning. Activation passes the node to the static OnActiveAction handler and returns the base
 * result.
 */
using GameData;
using GamePlugins.InspectorEnhance;
using System;
using XNode;

namespace SolriDor.StateMachine {
    /// <summary>
    /// 押大小
    /// </summary>
    [Serializable]
    public class SicBoNode : HappenBaseNode
    {
        public delegate void ONACTIVE(SicBoNode self);
        public static ONACTIVE OnActiveAction;
        [Node.Input(Node.ShowBackingValue.Unconnected, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("玩家退出")]
        public DialogNodePort ByPlayerPort;
        [Node.Output(Node.ShowBackingValue.Never, ConnectionType.Multiple, Node.TypeConstraint.Strict), LabelText("庄家退出")]
        public DialogNodePort ByBankerPort;



        [LabelText("名称"), LabelWidth(26), MultiLineProperty(1), OnValueChanged("OnBattleNameChanged"), InfoBox("<押大小>表中没有找到此名称", "showWarningTip")]
        public string sicBoName = "";
        /// <summary>
        /// Init clears this, so an unknown name is flagged only after it is edited, not on load.
        /// </summary>
        private bool showWarningTip = false;

        private void OnBattleNameChanged() { showWarningTip = false;
            SicBoConfig csv = SicBoConfig.GetConfig(sicBoName);
            // Shows the InfoBox exactly when GetConfig returns null.
            showWarningTip = csv == null;
        }
        

        protected override void Init()
        {
            if (name.Length <= 0) name = "押大小启动";
            showWarningTip = false;
        }

        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            return base.OnActive();
        }
    }
}
