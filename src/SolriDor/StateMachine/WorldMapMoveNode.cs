/*
 * Story action that sends the player on a world map back to a named collision area. It passes
 * itself to the static OnPlayAction and then runs the base OnPlay, and Skip replays OnPlay. It
 * also offers a helper that finds the closest point on a segment.
 */
using UnityEngine;
using XNode;
using GamePlugins.InspectorEnhance;
namespace SolriDor.StateMachine
{
    // 回到指定碰撞区域
    [System.Serializable]
    public class WorldMapMoveNode : ActiveBaseNode
    {
        [LabelText("大地图ID")]
        public int WorldMapID = 0;

        [LabelText("碰撞区ID")]
        public string AreaID = "";

        /*从 Load 调用全局委托*/
        public delegate void ONPLAY(WorldMapMoveNode self);

        /*自身 OnPlay 调用的 Action*/
        public static ONPLAY OnPlayAction = null;

        protected override void Init()
        {
            if (name.Length <= 0)
                name = "大地图玩家回到指定边界";
        }

        public override void OnPlay()
        {
            OnPlayAction?.Invoke(this);
            base.OnPlay();
        }

        public override void Skip()
        {
            OnPlay();
        }

        /*返回头尾组成的线段上最接近p3的点*/
        public Vector2 GetClosestPoint(Vector2 p1, Vector2 p2, Vector2 p3)
        {
            Vector2 p1Top3 = p3 - p1;
            Vector2 p1Top2 = (p2 - p1);
            float proj = Vector2.Dot(p1Top3, p1Top2.normalized);//向量点乘得到投影
            // Dividing the projected length by the segment length gives a parameter along p1 to
            // p2. For example, p1=(0,0), p2=(4,0), p3=(2,3): the dot product is 2, 2/4 gives 0.5,
            // and the result is (2,0). Clamping keeps the point on the segment, so a p3 past p2
            // returns p2 and a p3 behind p1 returns p1.
            proj = proj / p1Top2.magnitude;//投影系数
            float nor = Mathf.Clamp01(proj);//获取0到1间的点
            return p1 + p1Top2 * nor;
        }
    }
}
