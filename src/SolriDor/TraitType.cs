namespace SolriDor//提前造好类型定义占位
{
	/// <summary>
	/// Trait categories with explicit values; Trait_None is 255, so any stored type must hold at
	/// least one byte.
	/// </summary>
	public enum TraitType
	{
	    /// <summary>
		/// 背景贴画
		/// </summary>
		Trait_BackGround = 0,
		/// <summary>
		/// 可触发道具
		/// </summary>
		Trait_Prop = 1,
		/// <summary>
		/// 赠礼,通常是根据存储变量决定的
		/// </summary>
		Trait_Gift = 2,
	    /// <summary>
		/// 随机刷新区格子
		/// </summary>
		Trait_Roaming = 3,
		/// <summary>
		/// 没有类型定义
		/// </summary>
	    Trait_None = 255,
	}

}
