/*
 * Red placeholder node that carries a message; StoryGraph adds it in place of a node that may not
 * be added or copied, and Init gives it a default name when the name is empty.
 */
using UnityEngine;
using System;
using XNode;
using static SolriDor.StateMachine.StoryDefaultNode;
using GamePlugins;
using GamePlugins.InspectorEnhance;

namespace SolriDor.StateMachine
{

    [Serializable]
    [NodeTint(255, 0, 0)]
    [NodeWidth(200)]
    public class ErrorMessageNode : Node
    {
        [LabelText("")]
        [MultiLineProperty(4)]
        public string ErrorMessage;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "错误";
        }
    }

}
