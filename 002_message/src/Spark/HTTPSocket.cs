/*
 * Runs a hand-built HTTP exchange over TCPSocket. ConnectAndSend stores a raw request string,
 * OnConnected resets parser state and sends it as UTF-8, and OnReceived parses the response as
 * bytes arrive. Bytes left unparsed at the end of one OnReceived call are kept in m_RecvBuf and
 * joined to the front of the next call's data. ReadLine and ReadHeaders split lines and fill
 * responseHeaders. The body is then decoded into m_ChunkedBuf either as chunked transfer encoding
 * or by Content-Length. DispatchResponse copies that buffer out and raises SocketEvent.DATA with
 * the copy.
 */
using System;
using System.Net;
using System.Text;
using UnityEngine;

namespace Spark
{
    public class HTTPSocket : TCPSocket
    {
        public HTTPSocket():base()
        {
            m_RecvBuf = new ByteArray();
            m_ChunkedBuf = new ByteArray();
            m_ResponseHeaders = new WebHeaderCollection();
        }

        ~HTTPSocket()
        {
            m_RecvBuf.Clear();
            m_RecvBuf = null;
        }

        public WebHeaderCollection responseHeaders
        {
            get { return m_ResponseHeaders; }
        }

        #region 内部成员

        /// <summary>
        /// 分块大小
        /// </summary>
        private int m_ChunkSize = 0;
        /// <summary>
        /// 数据长度
        /// </summary>
        private int m_ContentLength = 0;
        /// <summary>
        /// 是否收到Header标志
        /// </summary>
        private bool m_HeaderReceived = false;

        /// <summary>
        /// 读取缓冲区
        /// </summary>
        private ByteArray m_RecvBuf;
        /// <summary>
        /// 分块解码后的消息缓冲区
        /// </summary>
        private ByteArray m_ChunkedBuf;

        /// <summary>
        /// Sent as UTF-8 each time OnConnected runs, as long as it is non-empty.
        /// </summary>
        private string m_RequestString;

        /// <summary>
        /// Holds only the header lines ReadHeaders accepts; cleared on close and connect, and after
        /// a Content-Length body completes.
        /// </summary>
        private WebHeaderCollection m_ResponseHeaders;

        private void ClearHeader()
        {
            m_HeaderReceived = false;
            m_ResponseHeaders.Clear();
        }

        private void ClearReadBuff()
        {
            m_RecvBuf.length = m_RecvBuf.position = 0;
            m_ChunkedBuf.length = m_ChunkedBuf.position = 0;
        }

        #endregion

        /// <summary>
        /// The request is not sent here but by OnConnected once Connect reports back, so the string
        /// must already be the full HTTP request text.
        /// </summary>
        public void ConnectAndSend(string host, int port, string request)
        {
            m_RequestString = request;
            Connect(host, port);
        }

        #region Implementation of BaseSocket

        /// <summary>
        /// Resets parsing state so the next response starts from empty buffers; OnConnected reuses
        /// it for the same purpose.
        /// </summary>
        protected override bool OnClosed()
        {
            m_HeaderReceived = false;
            m_ContentLength = 0;
            m_ResponseHeaders.Clear();
            m_RecvBuf.length = m_RecvBuf.position = 0;
            m_ChunkedBuf.length = m_ChunkedBuf.position = 0;
            return true;
        }

        /// <summary>
        /// OnClosed runs first so bytes left from an earlier connection cannot mix into the new
        /// response.
        /// </summary>
        protected override bool OnConnected(bool success)
        {
            OnClosed();

            if (!string.IsNullOrEmpty(m_RequestString))
            {
                byte[] sendbuf = Encoding.UTF8.GetBytes(m_RequestString);
                Send(sendbuf, 0, sendbuf.Length);
            }

            return true;
        }

        protected override bool OnReceived(byte[] data)
        {
            int offset = 0;
            int count = data.Length;

            // Leftover bytes from the previous call are joined with the new ones, and parsing
            // restarts at offset 0 over the combined array, because offset and count always refer
            // to data.
            if (m_RecvBuf.length > 0)
            {
                m_RecvBuf.WriteBytes(data);
                data = m_RecvBuf.GetBytes();
                count = m_RecvBuf.length;
            }

            bool readBody = true;
            if (!m_HeaderReceived)
            {
                // If the header block is incomplete, offset stays after the last complete line and
                // the remainder is saved for the next call.
                if (!ReadHeaders(data, ref offset, count))
                {
                    readBody = false;
                }
                else
                {
                    if (m_ContentLength == 0)
                    {
                        string contentLength = m_ResponseHeaders[HttpResponseHeader.ContentLength];
                        if (contentLength != null) m_ContentLength = Convert.ToInt32(contentLength);
                    }

                    // Nothing follows the blank line yet, so body parsing waits for more data.
                    if (offset == count) readBody = false;
                }
            }

            if (readBody)
            {
                // Each pass either reads a hex size line or consumes a whole chunk plus its CRLF.
                // It stops when the needed bytes are not all there, keeping m_ChunkSize so the
                // next call resumes at the chunk data. Example: "1a\r\n" sets 26, and then 28
                // bytes (26 plus CRLF) must be available.
                if (m_ResponseHeaders[HttpResponseHeader.TransferEncoding] == "chunked")
                {
                    while (true)
                    {
                        if (m_ChunkSize == 0)
                        {
                            int len;
                            string strLine;
                            if (!ReadLine(data, ref offset, count, out strLine, out len)) break;
                            int chunkSize = Convert.ToInt32(strLine, 16);
                            if (chunkSize < 0)
                                throw new FormatException("Invalid chunk size: " + strLine);
                            m_ChunkSize = chunkSize;
                        }
                        // A zero size marks the last chunk; the trailer section after it is read
                        // like a header block.
                        if (m_ChunkSize == 0)
                        {
                            m_HeaderReceived = false;
                            if (!ReadHeaders(data, ref offset, count)) break;
                        }
                        else
                        {
                            // Cast to long so a very large chunk size cannot overflow the sum.
                            if ((long)offset + m_ChunkSize + 2 > count)
                                break;
                            // Each complete chunk is dispatched as its own DATA event, not joined
                            // into one body.
                            m_ChunkedBuf.WriteBytes(data, offset, m_ChunkSize);
                            offset += m_ChunkSize + 2;
                            m_ChunkSize = 0;

                            // HTTP响应发送完成
                            DispatchResponse();
                        }
                    }
                }
                else if (m_ContentLength > 0)
                {
                    // All remaining bytes are appended. Once the total equals Content-Length, the
                    // body is dispatched and header state is cleared for the next response.
                    // Example: Content-Length 100 arriving as 60 then 40 bytes dispatches on the
                    // second call.
                    m_ChunkedBuf.WriteBytes(data, offset, count - offset);
                    offset = count;
                    if ((int)m_ChunkedBuf.length == m_ContentLength)
                    {
                        // HTTP响应发送完成
                        DispatchResponse();
                        ClearHeader();
                        m_ContentLength = 0;
                    }
                }
            }

            // Whatever lies past offset, such as a partial line or chunk, becomes the start of the
            // next call's input.
            m_RecvBuf.length = m_RecvBuf.position = 0;
            if (offset < count)
            {
                m_RecvBuf.WriteBytes(data, offset);
            }

            // 让框架有足够的时间处理先前接收到的数据
            return false;
        }

        /// <summary>
        /// Returns the text from offset up to '\n', with length counting only non-'\r' bytes; for
        /// "Host: a\r\n" length is 7 and offset moves past the '\n'. With no '\n' it returns false
        /// and leaves offset unchanged; an empty line gives length 0 and an empty value.
        /// </summary>
        private bool ReadLine(byte[] data, ref int offset, int count, out string value, out int length)
        {
            value = string.Empty;
            length = 0;
            int pos = offset;
            while (pos < count)
            {
                byte b = data[pos++];
                if (b == '\r') continue;
                if (b == '\n')
                {
                    if (length > 0) value = Encoding.UTF8.GetString(data, offset, length);
                    offset = pos;
                    return true;
                }
                length++;
            }
            return false;
        }

        /// <summary>
        /// Returns true at the first empty line and sets m_HeaderReceived. When data runs out it
        /// returns false, with offset already past the lines it consumed and their headers kept.
        /// The status line has no ':' and is skipped.
        /// </summary>
        private bool ReadHeaders(byte[] data, ref int offset, int count)
        {
            while (true)
            {
                int length;
                string line;
                if (!ReadLine(data, ref offset, count, out line, out length))
                    return false;
                if (length == 0)
                {
                    m_HeaderReceived = true;
                    return true;
                }

                // 无法处理的数据认为是多余的，忽略
                if (line.IndexOf(":") < 0) continue;
                string[] parts = line.Split(':');
                // Only names that WebHeaderCollection.IsRestricted reports as restricted for
                // responses are stored; other header lines are dropped.
                if (WebHeaderCollection.IsRestricted(parts[0], true))
                {
                    m_ResponseHeaders.Add(line);
                }
            }
        }

        /// <summary>
        /// Copies the buffered body into a new ByteArray created with the buffered length, so
        /// listeners get their own buffer while m_ChunkedBuf is reset and reused. The copy is made
        /// even when no DATA listener is registered.
        /// </summary>
        private void DispatchResponse()
        {
            m_ChunkedBuf.position = 0;
            ByteArray chunkedBuf = new ByteArray(m_ChunkedBuf.length);
            m_ChunkedBuf.ReadByteArray(chunkedBuf);
            m_ChunkedBuf.length = m_ChunkedBuf.position = 0;
            if (HasEventListener(SocketEvent.DATA)) DispatchEvent(new SocketEvent(SocketEvent.DATA, chunkedBuf));
        }

        #endregion
    }
}
