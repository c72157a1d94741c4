using System;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class GameEndingNode : ResultBaseNode
    {
#if UNITY_EDITOR
        protected override void Init()
        {
            if (!(name.Length > 0)) name = "回主菜单";

            base.Init();
        }
#endif
    }
}
