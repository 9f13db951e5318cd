// Stand-in for the PLC board: a small Modbus TCP server on loopback, not the real device.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace PlcBoard
{
    /// <summary>
    /// PLC板替身：保持寄存器，只答功能码16
    /// </summary>
    public class ModbusBoard : IDisposable
    {
        /// <summary>
        /// 保持寄存器
        /// </summary>
        public ushort[] Registers { get; } = new ushort[60];

        /// <summary>
        /// 监听端口
        /// </summary>
        public int Port => ((IPEndPoint)Listener.LocalEndpoint).Port;

        readonly TcpListener Listener;

        /// <summary>
        /// 在127.0.0.1的端口上启动，0为任一空闲端口
        /// </summary>
        public ModbusBoard(int port)
        {
            Listener = new TcpListener(IPAddress.Loopback, port);
            Listener.Start();
            Task.Run(Accept);
        }

        async Task Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = await Listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(client));
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                // the board was stopped
            }
        }

        async Task Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                byte[] header = new byte[7];
                try
                {
                    while (true)
                    {
                        await stream.ReadExactlyAsync(header);
                        byte[] pdu = new byte[((header[4] << 8) | header[5]) - 1];
                        await stream.ReadExactlyAsync(pdu);
                        byte[] answer = Answer(pdu);
                        byte[] reply = new byte[7 + answer.Length];
                        Array.Copy(header, reply, 7);
                        reply[4] = (byte)((answer.Length + 1) >> 8);
                        reply[5] = (byte)(answer.Length + 1);
                        answer.CopyTo(reply, 7);
                        await stream.WriteAsync(reply);
                    }
                }
                catch (IOException)
                {
                    // the client closed the connection
                }
            }
        }

        /// <summary>
        /// 写入寄存器并给出应答，其它功能码答异常1，越界答异常2
        /// </summary>
        byte[] Answer(byte[] pdu)
        {
            if (pdu[0] != 16)
                return new byte[] { (byte)(pdu[0] | 0x80), 1 };
            int start = Word(pdu, 1);
            int count = Word(pdu, 3);
            // Only the address range is checked here. A count of zero or above 123, or a byte
            // count that is not twice the count, is accepted, whereas the Modbus standard answers
            // exception 3.
            if (start + count > Registers.Length)
                return new byte[] { 0x90, 2 };
            for (int i = 0; i < count; i++)
            {
                ushort value = (ushort)Word(pdu, 6 + i * 2);
                if (Registers[start + i] != value)
                {
                    Registers[start + i] = value;
                    Console.WriteLine("PLC board: register " + (start + i) + " = " + value);
                }
            }
            return pdu[..5];
        }

        static int Word(byte[] data, int offset)
        {
            return (data[offset] << 8) | data[offset + 1];
        }

        /// <summary>
        /// 停止监听
        /// </summary>
        public void Dispose()
        {
            Listener.Stop();
        }
    }
}
