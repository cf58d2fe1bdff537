using System.Collections.Generic;

/// <summary>
/// 计时器类
/// </summary>
public class GameTimer
{
    // 计时对象集合
    private List<GameTimerData> m_data = new List<GameTimerData>();

    public GameTimer()
    {

    }

    // 统一驱动所有计时器
    public void update(float delay)
    {
        // 检测当前的元素数量
        int count = m_data.Count;

        // 倒序遍历所有的计时器数据
        for (int i = count - 1; i >= 0; i--)
        {
            // 如果当前的计时器已经结束
            if (m_data[i].update(delay))
            {
                // 那么就移除该计时器
                m_data.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 注册计时器
    /// </summary>
    /// <param name="t">计时时间</param>
    /// <param name="fun">回调函数</param>
    public GameTimerData register(float t,CallBackBase fun)
    {
        // 构建数据对象
        GameTimerData data = new GameTimerData(t,fun);

        // 加入到计时器中
        m_data.Add(data);

        return data;
    }

    /// <summary>
    /// Number of timers still held; finished or disabled ones are removed on the next update, not
    /// at once.
    /// </summary>
    public int Count
    {
        get { return m_data.Count; }
    }
}

/// <summary>
/// One countdown; fires its callback once when the remaining time reaches zero or below.
/// </summary>
public class GameTimerData
{
    // 计时的时间
    private float times;

    // 需要回调的回调函数
    private CallBackBase fun;

    // 是否处于激活状态
    private bool bAtive = true;

    /// <summary>
    /// 计时器数据构造函数
    /// </summary>
    /// <param name="t">计时 时间</param>
    /// <param name="f">回调方法</param>
    public GameTimerData(float t,CallBackBase f)
    {
        // A start time of zero or less fires on the first update, whatever the delta.
        times = t;
        fun = f;
    }

    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="delay">时间变化</param>
    /// <returns>是否需要回收的标记</returns>
    public bool update(float delay)
    {
        // 如果活着
        if(bAtive)
        {
            // 减去对应的时间
            times -= delay;

            // 如果作用时间小于等于0
            if (times <= 0)
            {
                // 设置为死亡
                bAtive = false;

                // 执行回调函数
                fun.excute();

                // True tells the owning GameTimer to drop this entry; the callback has already
                // run.
                return true;
            }
            return false;
        }
        else
        {
            // A disabled timer is dropped on its next update without calling back, so
            // setEnable(false) cancels it for good.
            return true;
        }
    }

    /// <summary>
    /// 设置计时器开启或关闭
    /// </summary>
    public void setEnable(bool v)
    {
        // Setting true again only helps before the next update removes it.
        bAtive = v;
    }
}
