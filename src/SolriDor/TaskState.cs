namespace SolriDor
{
	/// <summary>
	/// Quest progress states; order gives the default value, so an unset state reads as Open.
	/// </summary>
	public enum TaskState
	{
		Open,   //任务开放
		Accept, //任务进行中
		Done,   //任务完成
		Cancel, //任务取消
		Close,  //任务关闭
	}

}
