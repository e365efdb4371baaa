using System.Collections.Generic;

namespace SocketClient
{
    /// <summary>
    /// Builds the text of a request: a "[Request]" header, then one "Name=value" line per command or
    /// value, each line ended by ProtocolKey.ReturnWrap. IncomingDataParser reads the same text.
    /// </summary>
    public class OutgoingDataAssembler
    {
        List<string> m_protocolText;

        public OutgoingDataAssembler()
        {
            m_protocolText = new List<string>();
        }

        public void Clear()
        {
            m_protocolText.Clear();
        }

        public string GetProtocolText()
        {
            return string.Join(ProtocolKey.ReturnWrap, m_protocolText) + ProtocolKey.ReturnWrap;
        }

        public void AddRequest()
        {
            m_protocolText.Add("[" + ProtocolKey.Request + "]");
        }

        public void AddCommand(string commandKey)
        {
            m_protocolText.Add(ProtocolKey.Command + "=" + commandKey);
        }

        public void AddValue(string protocolKey, string value)
        {
            m_protocolText.Add(protocolKey + "=" + value);
        }

        public void AddValue(string protocolKey, int value)
        {
            AddValue(protocolKey, value.ToString());
        }

        public void AddValue(string protocolKey, long value)
        {
            AddValue(protocolKey, value.ToString());
        }
    }
}
