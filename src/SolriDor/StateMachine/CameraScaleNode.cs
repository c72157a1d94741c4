/*
 * Node that asks for the camera to zoom to ratio, either immediately or at uniformSpeed. Like the
 * follow node, it raises static OnPlayAction or SkipAction hooks with itself and then completes
 * through the base class.
 */
using UnityEngine;
using System;
using XNode;
using GamePlugins;
using GamePlugins.InspectorEnhance;
using DG.Tweening;
using static SolriDor.StateMachine.StoryDefaultNode;

namespace SolriDor.StateMachine
{

    [Serializable]
    public class CameraScaleNode : ActiveBaseNode
    {
        public delegate void ONPLAY(CameraScaleNode self);

        public delegate void SKIP(CameraScaleNode self);

        public static ONPLAY OnPlayAction = null;
        public static SKIP SkipAction = null;

        [LabelText("缩放比例")]
        public float ratio = 1;

        [LabelText("立即生效")]
        [HorizontalGroup(52)]
        public bool quickMove = false;
        /// <summary>
        /// The speed is shown only when the change is not immediate.
        /// </summary>
        [ShowIf("@quickMove == false", true)]
        [LabelText("速度")]
        [HorizontalGroup(65)]
        [LabelWidth(26)]
        public float uniformSpeed = 1;

        protected override void Init()
        {
            // Only a default name is set; this node does no editor data lookup.
            if (name.Length <= 0)
                name = "摄像机缩放";
        }


        public override void OnPlay()
        {
            OnPlayAction?.Invoke(this);
            base.OnPlay();
        }

        /// <summary>
        /// 在正常情况下 是用来解决 运行时预览 的
        /// 但是如果是全屏的节点 例如  BackgroundActive 这时候就需要手动调用一次 OnComplated 来运行逻辑
        /// </summary>
        public override void Skip()
        {
            SkipAction?.Invoke(this);
            base.Skip();
        }
    }

}
