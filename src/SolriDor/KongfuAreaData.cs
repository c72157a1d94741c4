/*
 * Edits a skill's target area as a 21 by 21 grid of marked cells with a matching grid of per-cell
 * delays, stored in an AreaData on the asset. The inspector switches between marking cells and
 * setting delays through the static editMode, and the static delay value is shown only in delay
 * mode. Buttons mirror the grid across its diagonal, replace it with a blank one, or save the
 * asset.
 */
using System;
using GamePlugins.CommonTools;
using GamePlugins.InspectorEnhance;
using GameData;
using UnityEditor;
using UnityEngine;

namespace SolriDor
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class KungfuAreaAttribute : Attribute
    {

    }

    [CreateAssetMenu(menuName = "Wulin/技能区域")]
    public class KongfuAreaData : SerializedScriptableObject
    {
        /// <summary>
        /// Static, so the mode and the delay value are shared by every instance and are not saved
        /// with the asset; ShowInInspector makes them visible anyway.
        /// </summary>
        [ShowInInspector]
        [Title("编辑模式", null, TitleAlignments.Left, true, true)]
        [EnumToggleButtons, HideLabel]
        public static KungfuAreaEditMode editMode;
        
        /// <summary>
        /// Per the label, one unit is 10 ms, so the default 25 means 250 ms; Range limits the value
        /// to 0 through 999.
        /// </summary>
        [ShowInInspector]
        [LabelText("延迟值，每单位=10毫秒")]
        [ShowIf("IsDelayMode")]
        [Range(0, 999)]
        public static int delay = 25;

        bool IsDelayMode => editMode == KungfuAreaEditMode.DelayMode;

        [PropertyOrder(0)]
        [Button("镜像")]
        public void SwitchXY()
        {
            data.SwitchXY();
        }

        [PropertyOrder(0)]
        [Button("重置")]
        public void Reset()
        {
            // The fresh AreaData has the default 21 by 21 grids, anchor (10, 10) and no preview
            // position.
            data = new AreaData();
        }

        [PropertyOrder(0)]
        [Button("保存")]
        public void Save()
        {
            EditorHelper.SetDirty(this);
            EditorHelper.SaveAssets();
        }

        [PropertyOrder(1)]
        [KungfuArea]
        [InfoBox("使用说明\n\n设置攻击区模式：\n鼠标左键=标记格\n鼠标右键=预演特效位置\n鼠标中键=移除格\n\n设置延迟模式：\n鼠标左键=标记延迟\n鼠标中键=移除延迟", InfoMessageType.Info)]
        public AreaData data = new AreaData();
        
        public enum KungfuAreaEditMode
        {
            [LabelText("设置攻击区")]
            ActiveMode,
            [LabelText("设置效果延时")]
            DelayMode,
        }
    }

    public class AreaData
    {
        public int anchorX = 10;
        public int anchorY = 10;
        /// <summary>
        /// The extreme value marks that no preview position is set; SwitchXY swaps it without harm
        /// because both parts are equal.
        /// </summary>
        public Vector2Int preEffectPos = Vector2Int.one * int.MinValue;
        /// <summary>
        /// Indexed [y, x] in SwitchXY's loops; index 10, the default anchor, is the middle of 0
        /// through 20.
        /// </summary>
        public bool[,] data = new bool[21, 21];
        public int[,] delay = new int[21, 21];

        public void SwitchXY()
        {
            // Transposes each grid so cell [y, x] moves to [x, y]; a mark at [2, 5] ends at [5,
            // 2]. Dimensions swap, which leaves the default 21 by 21 shape unchanged. anchorX and
            // anchorY are not swapped; at their default of 10 they lie on the diagonal and stay
            // put.
            bool[,] transposedData = new bool[data.GetLength(1), data.GetLength(0)];
            int[,] transposedDelay = new int[delay.GetLength(1), delay.GetLength(0)];

            for (int y = 0; y < data.GetLength(0); y++)
            {
                for(int x = 0; x < data.GetLength(1); x++)
                {
                    transposedData[x, y] = data[y, x];
                }
            }
            
            for (int y = 0; y < delay.GetLength(0); y++)
            {
                for (int x = 0; x < delay.GetLength(1); x++)
                {
                    transposedDelay[x, y] = delay[y, x];
                }
            }

            data = transposedData;
            delay = transposedDelay;
            preEffectPos = new Vector2Int(preEffectPos.y, preEffectPos.x);
        }
    }
}
