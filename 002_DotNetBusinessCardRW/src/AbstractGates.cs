namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 感应门基类
    /// </summary>
    public abstract class AbstractGates
    {
        /// <summary>
        /// 初始化串口
        /// </summary>
        /// <param name="port"></param>
        /// <param name="BaudRate"></param>
        /// <returns></returns>
        public abstract bool Init(string port, int BaudRate);

        /// <summary>
        /// 释放端口
        /// </summary>
        public abstract void Close();

        /// <summary>
        /// A闸下降沿
        /// </summary>
        /// <returns></returns>
        public abstract bool ISPassA_Down();

        /// <summary>
        /// A闸上升沿
        /// </summary>
        /// <returns></returns>
        public abstract bool ISPassA_Rise();

        /// <summary>
        /// B闸下降沿
        /// </summary>
        /// <returns></returns>
        public abstract bool ISPassB_Down();

        /// <summary>
        /// B闸上升沿
        /// </summary>
        /// <returns></returns>
        public abstract bool ISPassB_Rise();

        /// <summary>
        /// A道所有锁打开
        /// </summary>
        /// <returns></returns>
        public abstract bool OpenChnA();

        /// <summary>
        /// B道所有锁打开
        /// </summary>
        /// <returns></returns>
        public abstract bool OpenChnB();


        /// <summary>
        /// 控制A道锁
        /// </summary>
        /// <returns></returns>
        public abstract bool CntAlwayLockA(int mVal);


        /// <summary>
        /// 控制B道锁
        /// </summary>
        /// <returns></returns>
        public abstract bool CntAlwayLockB(int mVal);


        /// <summary>
        /// 控制升降机升降
        /// </summary>
        /// <returns></returns>
        public abstract bool CntUpDown(int mVal);

        /// <summary>
        /// 关闭所有的输出
        /// </summary>
        /// <returns></returns>
        public abstract bool ClearPass();
    }
}
