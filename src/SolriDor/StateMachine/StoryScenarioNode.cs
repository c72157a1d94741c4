using GamePlugins.InspectorEnhance;
using System;
using UnityEngine;
using SolriDor.GameFrameworks;
using XNode;
namespace SolriDor.StateMachine
{
    /// <summary>
    /// Plays the scenario graph named by ScenarioKey, and never acts as a save node.
    /// </summary>
    [Serializable]
    public class StoryScenarioNode : HappenBaseNode
    {
        public static ONACTIVE OnActiveAction;
        #region  编辑器显示

        [LabelText("剧情ID"), OnValueChanged(nameof(OnChangeConfigID))]
        public string ScenarioKey = "";

        [LabelWidth(62), HorizontalGroup(0, 0, 0, 0), LabelText("玩家可跳过")]
        public bool CanSkip = false;

        [LabelWidth(50), HorizontalGroup(0, 0, 0, 0), LabelText("后台运行")]
        public bool NotPause = false;

        #endregion

        #region 逻辑部分

        public delegate void ONACTIVE(StoryScenarioNode self);

        [Node.Input(ShowBackingValue.Unconnected, typeConstraint = TypeConstraint.Strict), LabelText("")]
        public DialogNodePort InPort;

        [Node.Output(ShowBackingValue.Never, typeConstraint = TypeConstraint.Strict), LabelText("")]
        public DialogNodePort OutPort;

        [NonSerialized, ShowInInspector, EnableIf("@false")]
        public ScenarioGraph scenario;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "播放剧情";
            // Resolves the preview asset when the node loads, not only when the key is edited.
            OnChangeConfigID();
            // Set on every Init, so a saved value is always overwritten with false.
            IsSaveNode = false;
        }

        private void OnChangeConfigID()
        {
            // Editor-only lookup: it returns in builds and in play mode; the UnityEditor.AssetDatabase
            // fallback is compiled into the editor only.
            if (Application.isEditor == false ||
                Application.isPlaying) return;

            scenario = GTSingleton<ResourceManager>.Instance.GetAsset<ScenarioGraph>
                ($"StateMachine/Scenario/{ScenarioKey}.asset", true, true);
#if UNITY_EDITOR
            // Falls back to the raw asset path when the resource manager returns null for the key.
            if (scenario == null)
            {
                scenario = UnityEditor.AssetDatabase.LoadAssetAtPath<ScenarioGraph>
                    ($"Assets/GameRes/Scenario/{ScenarioKey}.asset");
            }
#endif
        }

        public override Node OnActive()
        {
            OnActiveAction?.Invoke(this);
            // Returns itself without continuing; the flow only resumes once Continue is called.
            return this;
        }

        /// <summary>
        /// Any port name passed in is ignored; the flow always leaves through OutPort.
        /// </summary>
        public override void Continue(string continuePort = null)
        {
            base.Continue(nameof(OutPort));
        }
        #endregion
    }
}
