/*
 * Keeps a byte array that grows on demand, plus a count of how many leading bytes hold data. The
 * writers append raw bytes, integers optionally in network byte order, and UTF-8 strings after the
 * existing data. Clear(count) removes bytes from the front by shifting the rest down. Growth
 * replaces the array, so a reference taken from Buffer before a write can point to an old array.
 */
using System;
using System.Text;
using System.Net;

namespace SocketClient
{
    public class DynamicBufferManager
    {
        byte[] m_Buffer;
        int m_dataCount;
        public byte[] Buffer
        {
            get { return m_Buffer; }
            set { m_Buffer = value; }
        }
        public int DataCount
        {
            get { return m_dataCount; }
            set { m_dataCount = value; }
        }
        /// <summary>
        /// Set to the size given at construction and not updated when the array grows, so the Clear
        /// methods zero at most that many leading bytes.
        /// </summary>
        int MaxBuffer = 0;

        //初始化缓冲区
        public DynamicBufferManager(int bufferSize)
        {
            DataCount = 0;
            Buffer = new byte[bufferSize];
            MaxBuffer = bufferSize;
        }

        //获取已经写入数据的长度
        public int GetDataCount()
        {
            return DataCount;
        }

        //返回剩余空间
        public int GetReserveCount()
        {
            // Free space after the data, e.g. 4096 - 4000 = 96.
            return Buffer.Length - DataCount;
        }

        //清空数据
        public void Clear()
        {
            for (int i = 0; i < MaxBuffer; ++i)
            {
                Buffer[i] = 0x0;
            }
            DataCount = 0;
        }

        //清空指定长度数据
        public void Clear(int count)
        {
            int i;
            if (count < DataCount)
            {
                // Moves the unconsumed bytes to the front: with DataCount 10 and count 4, bytes
                // 4..9 move to 0..5 and DataCount becomes 6.
                for (i = 0; i < DataCount - count; i++)
                    Buffer[i] = Buffer[count + i];
                DataCount -= count;
            }
            else
            {
                // Consuming all the data or more zeroes min(count, MaxBuffer) bytes and resets the
                // count to 0.
                if (count > MaxBuffer)
                {
                    for (i = 0; i < MaxBuffer; i++)
                    {
                        Buffer[i] = 0x0;
                    }
                }
                else
                {
                    for (i = 0; i < count; i++)
                    {
                        Buffer[i] = 0x0;
                    }
                }
                DataCount = 0;
            }
        }

        //重新分配内存大小
        public void SetBufferSize(int size)
        {
            // Only enlarges: a smaller size is ignored, and existing data is copied into the new
            // array.
            if (Buffer.Length < size)
            {
                byte[] newBuffer = new byte[size];
                Array.Copy(Buffer, 0, newBuffer, 0, DataCount);
                Buffer = newBuffer;
            }
        }

        /// <summary>
        /// 添加缓冲区
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        public void WriteBuffer(byte[] buffer, int offset, int count)
        {
            if (GetReserveCount() < count)
            {
                // This works out to DataCount + count, an exact fit: with Length 4096, DataCount
                // 4000 and count 200, the reserve is 96 and reSize is 4096 + 200 - 96 = 4200.
                int reSize = Buffer.Length + count - GetReserveCount();
                byte[] newBuffer = new byte[reSize];
                Array.Copy(Buffer, 0, newBuffer, 0, DataCount);
                Array.Copy(buffer, offset, newBuffer, DataCount, count);
                DataCount += count;
                Buffer = newBuffer;
            }
            else
            {
                Array.Copy(buffer, offset, Buffer, DataCount, count);
                DataCount += count;
            }
        }

        /// <summary>
        /// 添加缓冲区
        /// </summary>
        /// <param name="buffer"></param>
        public void WriteBuffer(byte[] buffer)
        {
            WriteBuffer(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// 添加16位整数
        /// </summary>
        /// <param name="value"></param>
        public void WriteShort(Int16 value, bool convert)
        {
            if (convert)
            {
                // With convert set, the bytes from BitConverter come out big-endian on any host;
                // without it they follow host order.
                value = System.Net.IPAddress.HostToNetworkOrder(value);
            }

            byte[] bytes = BitConverter.GetBytes(value);
            WriteBuffer(bytes);
        }

        /// <summary>
        /// 添加32位整数
        /// </summary>
        /// <param name="value"></param>
        public void WriteInt(Int32 value, bool convert)
        {
            if (convert)
            {
                value = System.Net.IPAddress.HostToNetworkOrder(value);
            }

            byte[] bytes = BitConverter.GetBytes(value);
            WriteBuffer(bytes);
        }

        /// <summary>
        /// 添加64位整数
        /// </summary>
        /// <param name="value"></param>
        public void WriteLong(Int64 value, bool convert)
        {
            if (convert)
            {
                value = System.Net.IPAddress.HostToNetworkOrder(value);
            }

            byte[] bytes = BitConverter.GetBytes(value);
            WriteBuffer(bytes);
        }

        /// <summary>
        /// 添加字符串
        /// </summary>
        /// <param name="value"></param>
        public void WriteString(string value)
        {
            // No length prefix or terminator is written, so a reader must learn the string's
            // length some other way.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
            WriteBuffer(bytes);
        }
    }
}
