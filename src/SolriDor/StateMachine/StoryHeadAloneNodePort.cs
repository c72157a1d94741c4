using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    /// <summary> 端口的类型</summary>
    [Serializable]
    public class StoryHeadAloneNodePort
    {
    }
}
