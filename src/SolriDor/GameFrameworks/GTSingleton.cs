/*
 * Keeps one instance of T per closed generic type, built with T's parameterless constructor on the
 * first read of Instance and returned by every later read.
 */
namespace SolriDor.GameFrameworks
{
    /// <summary>
    /// 全局单例基类：第一次访问Instance时创建T的唯一实例
    /// </summary>
    public class GTSingleton<T> where T : class, new()
    {
        private static T m_instance;

        public static T Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new T();
                }
                return m_instance;
            }
        }
    }
}
