/*
 * Provides two serializable helpers that modifier actions embed. DynamicModifierSimpleEval holds a
 * multi-line expression string, and it shows a check button only after outside code has set a
 * static validation method; pressing the button passes the instance to that method.
 * DynamicModifierCharacter chooses which character an action targets, and it shows the id field
 * only for the Id and Teammate targets.
 */
using System;
using System.Reflection;
using GamePlugins.InspectorEnhance;
using UnityEngine;

namespace SolriDor
{
    /// <summary>
    /// 动态修改器共用工具类，主要通过反射实现提前检测
    /// </summary>
    [Serializable]
    public class DynamicModifierSimpleEval
    {
        private static MethodInfo legalCheck = null;
        //设置外部入口
        public static void SetExtenalLegalCheck(MethodInfo checkMethod)
        {
            // The hook is static, so one method set here serves every expression instance.
            legalCheck = checkMethod;
        }
        [LabelText("算式内容")]
        [Multiline]
        public string evalStr = "";

        [Button("合法性检查")]
        [ShowIf("@legalCheck != null")]
        public void Button_LegalCheck()
        {
            // Invoking with a null target works only if the hook is static and takes one parameter
            // that accepts this instance; with no hook set, the ?. makes the button do nothing.
            legalCheck?.Invoke(null, new object[] { this});
        }
    }
    /// <summary>
    /// 动态修改器共用工具类：面向角色的动态修改器接口
    /// </summary>
    [Serializable]
    public class DynamicModifierCharacter
    {
        public enum CharacterTarget
        {
            [LabelText("持有者")]
            Owner,
            [LabelText("战斗攻防中的攻击者")]
            BattleDamageDealer,
            [LabelText("战斗攻防中的受击者")]
            BattleDamageTarget,
            [LabelText("指定id")]
            Id,
            [LabelText("指定队伍顺位的队友")]
            Teammate,
            [LabelText("持有者在战斗中的召唤主")]
            BattleSummonMaster,
            [LabelText("在战斗中提供支援的角色")]
            BattleAssist,
        }
        [LabelText("指定目标")]
        public CharacterTarget target;
        [LabelText("角色id/队伍顺位")]
        [ShowIf("ShowId")]
        public int characterId;
        /// <summary>
        /// For Id the number is read as a character id, and for Teammate it is read as a team order
        /// position; for other targets it is hidden.
        /// </summary>
        public bool ShowId => target == CharacterTarget.Id || target == CharacterTarget.Teammate;
    }
    
}
