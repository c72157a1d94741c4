/*
 * Defines an asset that pairs activation stages with lists of conditions, actions to run when the
 * conditions hold, and actions to run when they do not. Editor dropdowns find every subclass of
 * ModifierCondition or ModifierAction by scanning all loaded assemblies with reflection, create
 * one instance of each, and label it with GetName; the scan result is cached per base type. The
 * list drawers open a box for each element and draw an empty slot in red. Static dictionaries act
 * as a scratch store of bool, decimal and object values by key, shared by every modifier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using GamePlugins.InspectorEnhance;
using UnityEngine;

namespace SolriDor
{
    /// <summary>
    /// 动态修改器，可以对buff生效，强化装备，强化人物使用
    /// </summary>
    [CreateAssetMenu(menuName = "Wulin/动态修改器")]
    public class DynamicModifier : SerializedScriptableObject
    {
        /// <summary>
        /// 激活场合枚举
        /// </summary>
        public enum DynamicModifierActiveStage
        {
            //------------------通用------------------
            [LabelText("None")]None = 0,
            /// <summary>
            /// Stages are numbered in bands: general under 100, roaming from 101, battle from 200
            /// and loot at 300. Give new stages fresh numbers and leave existing ones unchanged,
            /// because stored stage selections map to these values.
            /// </summary>
            [LabelText("属性重新计算(未实装)")]BuffCheck=1,
            [LabelText("等级提升")]LevelUp=2,
            [LabelText("声望等级提升")]RepLevelUp=3,
            [LabelText("buff生效时触发(全队友型buff无效)")]OnBuffApply=4,
            [LabelText("主角的品格值变化(队内限定)")]OnPlayerMoralChanged=5,
            [LabelText("buff持有者进入队伍(队内限定)")]OnJoinTeam = 6,
            [LabelText("buff持有者离开队伍(队内限定)")]OnLeaveTeam = 7,
            [LabelText("队友人数变化了(队内限定)")]OnTeamMemberChanged = 8,
            [LabelText("【!有限功能!】buff加给角色之前")]OnBuffWillApply=9,
            [LabelText("主角生活能力提升(队内限定)")]OnAbilityModified=10,
            [LabelText("buff移除时触发(当心死循环)")]OnBuffRemoved=11,
            [LabelText("进入剧情(队内限定)")]OnStoryEnter=12,
            [LabelText("离开剧情(队内限定)")]OnStoryExit=13,
            [LabelText("武功发生改变时")]OnKungfuChanged=20,
            [LabelText("主角属性发生改变时(仅队友和宠物生效)")]OnPlayerPropChanged=21,
            [LabelText("自身属性发生改变时(慎用，死循环风险)")]OnPropChanged=22,

            //------------------漫游------------------
            [LabelText("漫游开启宝箱(队内限定)")]RoamingOpenChest=101,
            [LabelText("漫游采集和睡觉之前(队内限定)")]RoamingMining = 102,
            [LabelText("漫游日期经过一天(队内限定)")]RoamingDayPass=103,
            [LabelText("漫游采集和睡觉之后(队内限定)")]RoamingAfterMinging=104,
            [LabelText("漫游时间经过一刻钟(队内限定)")]RoamingQuaterPass = 105,
            [LabelText("漫游与npc标准交互之前(队内限定)")]RoamingBeforeInteractiveNpc=110,
            [LabelText("漫游与npc标准交互之后(队内限定)")]RoamingAfterInteractiveNpc=111,
            [LabelText("漫游与物体标准交互之前(队内限定)")]RoamingBeforeInteractiveObject=112,
            [LabelText("漫游与物体标准交互之后(队内限定)")]RoamingAfterInteractiveObject=113,
            [LabelText("漫游个人相认检查_主角")]RoamingKnowCheckPlayer=120,
            [LabelText("漫游个人相认检查_对方(未实装)")]RoamingKnowCheckTarget=121,
            [LabelText("漫游个人关系读取修正_主角")]RoamingRelationCheckPlayer=122,
            [LabelText("漫游个人关系读取修正_对方(未实装)")]RoamingRelationCheckTarget=123,
            [LabelText("漫游个人关系写入修正_主角(未实装)")]RoamingRelationModifyPlayer=124,
            [LabelText("漫游个人关系写入修正_对方(未实装)")]RoamingRelationModifyTarget=125,
            [LabelText("漫游势力关系读取修正_主角")]RoamingFameCheckPlayer=126,
            [LabelText("漫游势力关系读取修正_对方(未实装)")]RoamingFameCheckTarget=127,
            
            //------------------战斗------------------
            [LabelText("进入战斗")]BattleEnter=200,
            [LabelText("战斗中攻击前_攻击者")]BattleBeforeAttack=201,
            [LabelText("战斗中伤害计算前_攻击者")]BattleBeforeDamgeComputeDealer=202,
            [LabelText("战斗中伤害计算前_受击者")]BattleBeforeDamgeComputeTarget=203,
            [LabelText("战斗额外回合检查")]BattleAdditionActionCheck=204,
            [LabelText("战斗中伤害计算后_攻击者")]BattleAfterDamgeComputeDealer=205,
            [LabelText("战斗中伤害计算后_受击者")]BattleAfterDamgeComputeTarget=206,
            [LabelText("战斗中攻击后_攻击者")]BattleAfterAttack=207,
            [LabelText("战斗中行动之后")]BattleActionFinished=208,
            [LabelText("战斗结束")]BattleFinished=209,
            [LabelText("战斗中释放恶意时_攻击者")]BattleAggresive=210,
            [LabelText("【!有限功能!】战斗中检查伤害时")]BattleDamageCheck=211,
            [LabelText("战斗中行动之前")]BattleActionStart=212,
            [LabelText("战斗中光环效果发生改变后")]BattleAuraModified=213,
            /// <summary>
            /// Battle stages for internal kungfu start their own run at 230, apart from the other
            /// battle stages.
            /// </summary>
            [LabelText("战斗中内功激发_进入战斗")]BattleInternalKungfuEnterBattle = 230,
            [LabelText("战斗中内功激发_攻击前")]BattleInternalKungfuBeforeAttack = 231,
            [LabelText("战斗中内功激发_攻击后")]BattleInternalKungfuAfterAttack = 232,
            [LabelText("战斗中内功激发_受击前")]BattleInternalKungfuBeforeHit = 233,
            [LabelText("战斗中内功激发_受击后")]BattleInternalKungfuAfterHit = 234,
            [LabelText("战斗中内功激发_行动后")]BattleInternalKungfuAfterAction = 235,
            [LabelText("战斗中内功激发_战斗中切换内功")]BattleInternalKungfuSwitch = 236,
            //------------------战利品------------------
            [LabelText("战利品获得")]LootCheck=300,
        }
    
        /// <summary>
        /// The ValueDropdown attributes on the condition and action lists find this method and
        /// AllActions by their names, so renaming either method breaks the dropdown.
        /// </summary>
        private IEnumerable AllConditions()
        {
            return GetDynamicModifierByType(typeof(ModifierCondition));
        }
        private IEnumerable AllActions()
        {
            return GetDynamicModifierByType(typeof(ModifierAction));
        }
        /// <summary>
        /// Builds the editor dropdown by creating one instance of every subclass of baseType, labelled
        /// with its short type name and GetName text when present.
        /// </summary>
        private IEnumerable GetDynamicModifierByType(Type baseType)
        {
            ValueDropdownList<ModifierElement> ret = new ValueDropdownList<ModifierElement>();
            // The type list comes from the per-base-type cache, so only the first dropdown build
            // pays for the assembly scan.
            Type[] allTypes = GetAllSubTypesInScripts(baseType);
            for (int i = 0; i < allTypes.Length; i++)
            {
                try
                {
                    // Removes the literal text "WuLin." from the full type name to form the short
                    // label.
                    string displayName = allTypes[i].ToString().Replace("WuLin.", "");
                    // A type that cannot be created, such as an abstract one or one without a
                    // public parameterless constructor, or one that throws in GetName, goes to the
                    // empty catch and is left out of the list.
                    var obj = allTypes[i].Assembly.CreateInstance(allTypes[i].ToString()) as ModifierElement;
                    if (!string.IsNullOrEmpty(obj.GetName()))
                    {
                        // For example, a GetName of "X" on type Foo gives the label "【X】 Foo"; an
                        // empty or null name keeps just "Foo".
                        displayName = "【" + obj.GetName() + "】 " + displayName;
                    }
                    ret.Add(displayName, obj);
                }
                catch
                {
                }
            }
            return ret;
        }
        private void BeginDrawConditionElement(int index)
        {
            // A null slot gets a red box so unset entries stand out. Each Begin method opens a box
            // that EndDrawListElement must close after the element is drawn.
            if (conditions[index] == null)
            {
                EditorHelper.PushColor(Color.red);
                EditorHelper.BeginBox("空的事件");
            }
            else
            {
                EditorHelper.BeginBox(conditions[index].GetName());
            }
        }
    
        private void BeginDrawActionElement(int index)
        {
            if (actions[index] == null)
            {
                EditorHelper.PushColor(Color.red);
                EditorHelper.BeginBox("空的事件");
            }
            else
            {
                EditorHelper.BeginBox(actions[index].GetName());
            }
        }
    
        private void BeginDrawFailActionElement(int index)
        {
            if (failedActions[index] == null)
            {
                EditorHelper.PushColor(Color.red);
                EditorHelper.BeginBox("空的事件");
            }
            else
            {
                EditorHelper.BeginBox(failedActions[index].GetName());
            }
        }
    
        private void EndDrawListElement(int index)
        {
            // Pushes white after each element so a red set for an empty slot does not carry into
            // the next one.
            EditorHelper.PushColor(Color.white);
            EditorHelper.EndBox();
        }

        /// <summary>
        /// These temp stores are static, so a value set while one modifier runs stays visible to
        /// every modifier until the same key is overwritten.
        /// </summary>
        public static void SetTempBool(string key, bool tempBool)
        {
            tempBoolDict[key] = tempBool;
        }
        public static bool HasTempBool(string key)
        {
            return tempBoolDict.ContainsKey(key);
        }
        public static bool GetTempBool(string key)
        {
            // The indexer throws KeyNotFoundException for an unset key, so call HasTempBool first;
            // GetTempDecimal behaves the same way.
            return tempBoolDict[key];
        }
    
        public static void SetTempDecimal(string key, decimal tempDecimal)
        {
            tempDecimalDict[key] = tempDecimal;
        }
        public static bool HasTempDecimal(string key)
        {
            return tempDecimalDict.ContainsKey(key);
        }
        public static decimal GetTempDecimal(string key)
        {
            return tempDecimalDict[key];
        }
        public static void SetTempObject(string key, object tempObject)
        {
            tempObjectDict[key] = tempObject;
        }
        public static bool HasTempObject(string key)
        {
            // Returns false when the key exists but holds null, not only when the key is missing.
            return tempObjectDict.ContainsKey(key)&&tempObjectDict[key]!=null;
        }
        public static object GetTempObject(string key)
        {
            // Unlike the bool and decimal getters, a missing key gives null here instead of
            // throwing.
            if (tempObjectDict.ContainsKey(key))
            {
                return tempObjectDict[key];
            }
            else
            {
                return null;
            }
        }
        public static T GetTempObject<T>(string key)
        {
            if (tempObjectDict.ContainsKey(key))
            {
                // The cast throws InvalidCastException if the stored object is not a T, and it
                // throws NullReferenceException when a stored null is unboxed to a value type.
                return (T)tempObjectDict[key];
            }
            return default(T);
        }
    
    
    
        /// <summary>
        /// 获得当前程序域中全部继承自baseClass的类
        /// </summary>
        /// <returns></returns>
        public static Type[] GetAllSubTypesInScripts(Type baseClass)
        {
            // A cached array for this base type is returned at once and the scan is skipped.
            if (typeDict.ContainsKey(baseClass) && typeDict[baseClass] != null)
            {
                return typeDict[baseClass];
            }
            else
            {
                List<Type> types = new List<Type>();
        
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                foreach (var assembly in assemblies) {
                    // GetTypes throws when some types in an assembly cannot be loaded, and that
                    // exception reaches the caller.
                    Type[] allTypes = assembly.GetTypes();
                    foreach (var type in allTypes) {
                        // IsSubclassOf leaves out baseClass itself but includes indirect and
                        // abstract subclasses.
                        if (type.IsSubclassOf(baseClass))
                        {
                            types.Add(type);
                        }
                    }
                }
                // The cache and the caller get separate array copies, so changing the returned
                // array does not change the cache.
                typeDict[baseClass] = types.ToArray();
                return types.ToArray();
            }
        }

        /// <summary>
        /// Static map from string key to modifier asset, shared by all instances.
        /// </summary>
        public static Dictionary<string, DynamicModifier> cachedDynamicModifierDict = new Dictionary<string, DynamicModifier>();
        
        /// <summary>
        /// A new asset starts with one stage slot, and that slot holds None because an enum array
        /// defaults to 0.
        /// </summary>
        [DetailedInfoBox("出于游戏流畅性考虑，在漫游环境下，非主角和队友的动态触发器大多不会被激活，如有后续开发需求请另行通知","你为什么想要点这里？", InfoMessageType.Warning)]
        [LabelText("激活场合")]
        public DynamicModifierActiveStage[] activeStages = new DynamicModifierActiveStage[1];
        [LabelText("条件")]
        [ValueDropdown("AllConditions", ExpandAllMenuItems = false)]
        [ListDrawerSettings(OnBeginListElementGUI = "BeginDrawConditionElement", OnEndListElementGUI = "EndDrawListElement")]
        public List<ModifierCondition> conditions = new List<ModifierCondition>();
        /// <summary>
        /// Actions to run when the conditions hold.
        /// </summary>
        [LabelText("满足条件的行为")]
        [ValueDropdown("AllActions", ExpandAllMenuItems = false)]
        [ListDrawerSettings(OnBeginListElementGUI = "BeginDrawActionElement", OnEndListElementGUI = "EndDrawListElement")]
        public List<ModifierAction> actions = new List<ModifierAction>();
        /// <summary>
        /// Uses the same action dropdown as the success list, with its own begin-draw handler.
        /// </summary>
        [LabelText("不满足条件的行为")]
        [ValueDropdown("AllActions", ExpandAllMenuItems = false)]
        [ListDrawerSettings(OnBeginListElementGUI = "BeginDrawFailActionElement", OnEndListElementGUI = "EndDrawListElement")]
        public List<ModifierAction> failedActions = new List<ModifierAction>();
    
        /// <summary>
        /// These dictionaries back the temp getters and setters and last as long as the loaded
        /// class.
        /// </summary>
        private static Dictionary<string, bool> tempBoolDict = new Dictionary<string, bool>();
        private static Dictionary<string, decimal> tempDecimalDict = new Dictionary<string, decimal>();
        private static Dictionary<string, object> tempObjectDict = new Dictionary<string, object>();
    
        /// <summary>
        /// Offset added to the frame count; at -1, frame 120 gives a BuffCheckCode of 119.
        /// </summary>
        private static int tempParaCode = -1;
        public static int BuffCheckCode
        {
            get
            {
                // The code changes with every frame, so a value saved earlier matches only within
                // the frame it was read in.
                return tempParaCode+Time.frameCount;
            }
        }
        
        /// <summary>
        /// Per-base-type cache of reflected subclasses filled by GetAllSubTypesInScripts.
        /// </summary>
        private static Dictionary<Type, Type[]> typeDict = new Dictionary<Type, Type[]>();
    }
    
    /// <summary>
    /// 动态修改器中的操作单元，一般配置条件和行为
    /// </summary>
    public abstract class ModifierElement
    {
        /// <summary>
        /// Gives the dropdown label prefix and the box title in the editor list; an empty string
        /// means no prefix.
        /// </summary>
        public abstract string GetName();
    }
    /// <summary>
    /// 条件，会由框架载入参数，尽量不要建议属性，建议可以查询的全部用方法
    /// </summary>
    public abstract class ModifierCondition : ModifierElement
    {
        
    }
    /// <summary>
    /// 行为，会由框架载入参数，尽量不要建议属性，建议可以查询的全部用方法
    /// </summary>
    public abstract class ModifierAction : ModifierElement
    {
        /// <summary>
        /// The default returns null, not an empty set, so callers must check for null.
        /// </summary>
        public virtual HashSet<string> AllPotentialBuff()
        {
            return null;
        }
    }
}
