/*
 * Requests a file from the server over the download protocol and writes the data that follows the
 * reply into a local file. DoDownloadFile recreates the local file and calls DoDownload with the
 * bare file name. DoDownload sends a Download command carrying the packet size and file size, then
 * reads the server's file size back out of the reply. DoDownloadFile then reads data packets into
 * a PacketSize buffer until the local file reaches that size. Failures inside DoDownload surface
 * through ErrorString, and DoDownloadFile rethrows them with a prefix.
 */
using System;
using System.IO;

namespace SocketClient
{
    public class ClientDownloadSocket : ClientBaseSocket
    {
        /// <summary>
        /// Sent to the server as the requested packet size, and also the length of the buffer that
        /// DoDownloadFile hands to RecvData.
        /// </summary>
        public int PacketSize = 32768;

        /// <summary>
        /// 初始化ClientDownloadSocket类的实例
        /// </summary>
        public ClientDownloadSocket()
        {
            // Selects the Download protocol flag (value 3) for this connection.
            this.m_protocolFlag = ProtocolFlag.Download;
        }

        /// <summary>
        /// 请求下载指定文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>是否执行成功</returns>
        public bool DoDownload(string fileName,int Position,ref long fileSize)
        {
            // Each request first makes sure the base class holds a logged-in connection; on
            // failure it returns false and leaves fileSize as it was.
            if (!this.ReConnectAndLogin())
                return false;

            try
            {
                // The directory is always sent empty, so only fileName identifies the file on the
                // server.
                string dirName = "";

                // Clearing first keeps fields of an earlier command out of this request.
                this.m_outgoingDataAssembler.Clear();
                this.m_outgoingDataAssembler.AddRequest();
                this.m_outgoingDataAssembler.AddCommand(ProtocolKey.Download);
                this.m_outgoingDataAssembler.AddValue(ProtocolKey.DirName, dirName);
                this.m_outgoingDataAssembler.AddValue(ProtocolKey.FileName, fileName);
                this.m_outgoingDataAssembler.AddValue(ProtocolKey.PacketSize, this.PacketSize);
                // fileSize goes out with its incoming value; on success it is overwritten with the
                // value from the reply.
                this.m_outgoingDataAssembler.AddValue(ProtocolKey.FileSize, fileSize);
                this.SendCommand();

                if(RecvCommand())
                {
                    if (!CheckErrorCode())
                        return false;
                    // The result is whether the reply held a FileSize field, which is written into
                    // fileSize.
                    return m_incomingDataParser.GetValue(ProtocolKey.FileSize, ref fileSize);
                }


                return false;
            }
            catch (Exception ex)
            {
                // Exceptions become false, with the message kept where DoDownloadFile reads it
                // through ErrorString.
                this.m_errorString = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 下载指定文件
        /// </summary>
        /// <param name="fileName">服务器上的文件名</param>
        /// <returns>是否成功</returns>
        public bool DoDownloadFile(string fileName)
        {
            bool downloaded = false;

            // Any existing local file is removed first, so a failed download leaves an empty or
            // partial file behind.
            if (File.Exists(fileName))
                File.Delete(fileName);
            FileStream localFile = new FileStream(fileName, FileMode.Create, FileAccess.Write);

            try
            {

                long fileSize = 0;

                // Only the name part of the local path is requested, e.g. a local path
                // C:\tmp\a.txt asks the server for a.txt.
                if (!DoDownload(Path.GetFileName(fileName),0, ref fileSize))
                    throw new Exception(ErrorString);

                byte[] buff = new byte[PacketSize];

                // The server follows its reply with the file in data packets.
                while (localFile.Position < fileSize)
                {
                    // Each packet's bytes are appended; the loop ends once the written length
                    // reaches fileSize, so a size of 0 writes nothing.
                    int iDataLen = RecvData(buff);
                    localFile.Write(buff, 0, iDataLen);
                }

                downloaded = true;

            }
            catch (Exception ex)
            {
                // Any failure, including the DoDownload error text, reaches the caller as an
                // exception rather than a false return.
                throw new Exception("下载文件失败: " + ex.Message);
            }
            finally
            {
                // The local file is closed on both the success and the failure path.
                localFile.Close();
            }

            return downloaded;

        }
        
    }
}
