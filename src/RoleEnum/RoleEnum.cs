/*
 * Holds two outcome enums, one for role actions and one for pathfinding; ERoleAction starts at
 * Fail = 0, so an unset value reads as Fail.
 */
namespace RoleEnum
{
    /// <summary>
    /// 角色行动类型
    /// </summary>
    public enum ERoleAction
    {
        Fail = 0,
        Success,
        Interrupt,
    }

    /// <summary>
    /// 寻路状态
    /// </summary>
    public enum EPathfindingResult
    {
        Complete,
        PartialComplete,
        Interrupt,
        NoPath,
        Null
    }
}
