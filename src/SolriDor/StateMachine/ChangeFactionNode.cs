/*
 * Holds the data for a change to the player's faction and hands it to a static handler, which does
 * the actual change. changedMode chooses between joining the faction in factionName and quitting.
 * When quitting, quitType and isKeepValue refine the quit. Each field is shown in the inspector
 * only in the mode where it applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameData;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class ChangeFactionNode : ResultBaseNode
    {
        public delegate void ONRESULT(ChangeFactionNode self);
        /// <summary>
        /// Shared by every instance of this node type; if no handler is assigned, OnResult does
        /// nothing.
        /// </summary>
        public static ONRESULT OnResultAction;

        public enum mode
        {
            加入,
            退出,
        }
        public enum QuitType
        {
            帮派,
            阵营,
        }
        [HideLabel]
        [EnumToggleButtons(), OnValueChanged(nameof(OnModeChanged))]
        public mode changedMode = mode.加入;

        [ShowIf("@changedMode == mode.加入"), LabelWidth(26), LabelText("势力")]
        public string factionName = "";

        [HideLabel, ShowIf("@changedMode == mode.退出"), EnumToggleButtons()]
        public QuitType quitType = QuitType.帮派;

        [ShowIf("@(changedMode == mode.退出 && quitType == QuitType.帮派)"), LabelText("保留贡献值"), LabelWidth(64)]
        public bool isKeepValue = false;

        protected override void Init()
        {
            // Only an empty name gets the default, so a name set in the editor is kept.
            if (name.Length <= 0)
                name = $"改变玩家势力";
            base.Init();
        }

        /// <summary>
        /// As an iterator, it runs the editor check only when the sequence is first enumerated;
        /// outside edit mode it yields nothing.
        /// </summary>
        public IEnumerable<ValueDropdownItem> GetPropertyType()
        {
            if (!UnityEngine.Application.isEditor || UnityEngine.Application.isPlaying)
            {
                yield break;
            }
            else
            {
                List<string> factionDropDownList = new List<string>();
                var etorFaction = BaseDataClass.GetGameData<FactionDataScriptObject>().nameDict.GetEnumerator();
                while (etorFaction.MoveNext())
                {
                    FactionData dataFaction = etorFaction.Current.Value;
                    factionDropDownList.Add(dataFaction.UName);
                }
                etorFaction.Dispose();
                // Each faction's UName is both label and value, in the dictionary's enumeration
                // order; duplicate names give duplicate entries.
                var list = factionDropDownList.ToArray().Select(x => new ValueDropdownItem(x, x));
                foreach (var item in list)
                {
                    yield return item;
                }
            }
        }

        private void OnModeChanged()
        {
            // Clears the faction whenever the mode toggle changes, so a name picked under 加入 is
            // not carried over.
            factionName = "";
        }

        public override void OnResult()
        {
            OnResultAction?.Invoke(this);
        }
    }
}
