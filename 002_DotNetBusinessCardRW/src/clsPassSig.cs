/*
 * Event arguments that carry one integer, Var, for a channel sensing event.
 */
using System;

namespace DotNet.Business.CardRW
{
    /// <summary>
    ///  ClsPassSig 通道感应事件参数类
    /// </summary>
    public class clsPassSig : EventArgs
    {
        public int Var;

        public clsPassSig()
        {

        }
    }
}
