/*
 * Editor note holding multi-line text. It derives from Node rather than ActiveBaseNode, so it has
 * no play or completion behavior, and Init only gives it a default name when the name is empty.
 */
using XNode;
using System;
using GamePlugins;
using GamePlugins.InspectorEnhance;
using static SolriDor.StateMachine.StoryDefaultNode;

namespace SolriDor.StateMachine
{
    [Serializable]
    public class CommentNode : Node,INodeOnOpen
    {
        	[LabelText("")]
        	[MultiLineProperty(6)]
        	public string text;

        	public virtual void OnOpen()
        	{
        		Init();
        	}
	
        	protected override void Init()
        	{
        		if (name.Length <= 0)
        			name = "注释";
        	}
    }
}
