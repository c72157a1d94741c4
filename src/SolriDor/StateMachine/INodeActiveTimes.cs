/*
 * Declares a counter contract for a node: add one activation, read the count, reset it.
 */
namespace SolriDor.StateMachine {
	public interface INodeActiveTimes
	{
		//检测到一次激活
		void addTimes();
		//得到当前值
		int getTimes();
		//打开格子期间重置参数
		void clearTimes();
	}
}
