/*
 * Holds inspector settings for moving damage away from the character who was hit. The settings
 * cover the resource spent to move the damage, where the damage goes, the resource cost per point,
 * the largest share that can be moved, how much damage stays with the target, and a range in
 * cells. The range field is shown only when the target is NearbyRange.
 */
using GamePlugins.InspectorEnhance;
using UnityEngine;

namespace SolriDor
{
    public class DamageTransfer
    {
        public enum DamageTransferResourceType
        {
            [LabelText("内力")]
            Ep,
            [LabelText("金钱")]
            Coin,
        }
        public enum DamageTransferTarget
        {
            [LabelText("转移到虚空")]
            None,
            [LabelText("身边敌人")]
            Nearby,
            [LabelText("攻击者")]
            Dealer,
            [LabelText("附近指定范围敌人")]
            NearbyRange
        }
        [LabelText("转移伤害需要的资源类型")]
        public DamageTransferResourceType damageTransferResourceType;
        [LabelText("转移目标")]
        public DamageTransferTarget damageTransferTarget;
        /// <summary>
        /// Amount of the chosen resource spent per point of damage moved; its default of 1 is a
        /// one-to-one rate.
        /// </summary>
        [LabelText("转一点伤害需要的资源值")]
        public decimal epToHpRate = 1m;
        /// <summary>
        /// The Range(0,1) attribute limits inspector input to a fraction, where 1 lets all the
        /// damage be moved.
        /// </summary>
        [Range(0,1)]
        [LabelText("最多可以转移的伤害比例")]
        public decimal maxTransferRate = 1m;
        [Range(0,1)]
        [LabelText("伤害被转走后对受击者残留的伤害比例")]
        public decimal damageRemainRate;
        /// <summary>
        /// The ShowIf expression hides this field unless NearbyRange is the chosen target.
        /// </summary>
        [LabelText("指定范围的格数")]
        [ShowIf("@damageTransferTarget==DamageTransferTarget.NearbyRange")]
        public int damageTransferTargetNearbyRange = 2;
    }
}
