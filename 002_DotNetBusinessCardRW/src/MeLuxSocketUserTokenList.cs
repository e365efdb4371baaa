/*
 * Keeps the server's connected client tokens in insertion order. Add, Remove and CopyList lock the
 * list, while Count, GetLast and GetList read it without locking. GetLast gives the newest
 * connection, which the parameterless send commands target.
 */
using System;
using System.Collections.Generic;


namespace DotNet.Business.CardRW
{
    public class MeLuxSocketUserTokenList
    {
        private List<MeLuxSocketUserToken> m_list;

        public MeLuxSocketUserTokenList()
        {
            m_list = new List<MeLuxSocketUserToken>();
        }

        public int Count
        {
            get { return m_list.Count; }
        }
        public void Add(MeLuxSocketUserToken userToken)
        {
            // Null tokens are dropped, so the list never holds null.
            if (userToken == null) return;
            //锁住list
            lock (m_list)
            {
                m_list.Add(userToken);
            }
        }
        public void Remove(MeLuxSocketUserToken userToken)
        {
            //锁住list
            lock (m_list)
            {
                // Removing a token that is not in the list does nothing, so closing a client twice
                // leaves the list unchanged.
                m_list.Remove(userToken);
            }
        }
        public MeLuxSocketUserToken GetLast()
        {
            if (m_list.Count > 0)
            {
                return m_list[m_list.Count - 1];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces the caller's array with a new one sized under the lock, so the snapshot cannot
        /// change length while it is copied.
        /// </summary>
        public void CopyList(ref MeLuxSocketUserToken[] array)
        {
            //锁住list
            lock (m_list)
            {
                //拷贝列表
                array = new MeLuxSocketUserToken[m_list.Count];

                m_list.CopyTo(array);
            }
        }
        public List<MeLuxSocketUserToken> GetList
        {
            get { return m_list; }
        }
    }
}
