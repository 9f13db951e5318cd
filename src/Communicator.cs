/*
 * Writes holding registers on the PLC board over Modbus TCP. Connect closes any earlier socket and
 * opens a new one. SendData frames one Write Multiple Registers request starting at register 0 and
 * waits for the reply. Dispose closes the socket, and SendData returns false until a Connect has
 * succeeded again.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace Inspection.Base
{
    /// <summary>
    /// PLC板Modbus TCP通讯
    /// </summary>
    public class Communicator
    {
        /// <summary>
        /// PLC板地址
        /// </summary>
        public string SlaveIp { get; set; }

        /// <summary>
        /// PLC板端口
        /// </summary>
        public int Port { get; set; }

        TcpClient Client;

        /// <summary>
        /// Counts up once per request and wraps past 65535 in the default unchecked context; the
        /// reply must echo it.
        /// </summary>
        ushort TransactionId;

        /// <summary>
        /// 连接PLC板
        /// </summary>
        public bool Connect()
        {
            Dispose();
            try
            {
                Client = new TcpClient();
                Client.Connect(SlaveIp, Port);
                return true;
            }
            catch (Exception)
            {
                Dispose();
                return false;
            }
        }

        /// <summary>
        /// 从0号寄存器起写入多个保持寄存器（功能码16）
        /// </summary>
        public bool SendData(ushort[] data)
        {
            if (Client == null)
            {
                return false;
            }
            // The fixed 13 bytes are the 7-byte header plus the function code, start address,
            // count and byte count, so two registers make a 17-byte frame.
            byte[] request = new byte[13 + data.Length * 2];
            TransactionId++;
            PutWord(request, 0, TransactionId);
            // The length counts from the unit id on, giving 7 plus two per register. Bytes left at
            // 0 make the protocol id 0 and the start address 0.
            PutWord(request, 4, (ushort)(7 + data.Length * 2));
            request[6] = 1;
            request[7] = 16;
            PutWord(request, 10, (ushort)data.Length);
            // The value is cut to one byte, so it is exact only up to 127 registers.
            request[12] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                PutWord(request, 13 + i * 2, data[i]);
            }
            try
            {
                NetworkStream stream = Client.GetStream();
                stream.Write(request, 0, request.Length);
                byte[] header = new byte[7];
                stream.ReadExactly(header, 0, 7);
                // The header length includes the unit id, hence the minus one. A normal reply
                // holds the function, address and count, which is 5 bytes.
                byte[] reply = new byte[((header[4] << 8) | header[5]) - 1];
                stream.ReadExactly(reply, 0, reply.Length);
                // An exception reply is 2 bytes long and has the high bit set on the function
                // code, so it gives false.
                return header[0] == request[0] && header[1] == request[1] && reply.Length == 5 && reply[0] == 16;
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public bool Dispose()
        {
            Client?.Close();
            Client = null;
            return true;
        }

        static void PutWord(byte[] buffer, int offset, ushort value)
        {
            buffer[offset] = (byte)(value >> 8);
            buffer[offset + 1] = (byte)value;
        }
    }
}
