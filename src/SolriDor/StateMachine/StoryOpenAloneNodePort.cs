/*
 * Empty marker type that lets StoryOpenNode.next connect only to StoryStartPlayNode.enter.
 */
using System;
using UnityEngine;
using XNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class StoryOpenAloneNodePort
    {
    }
}
