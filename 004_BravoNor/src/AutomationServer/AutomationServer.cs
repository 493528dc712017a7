using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityThreading;

namespace BravoNor.AutomationServer
{
	/// <summary>
	/// Automation server is used to interract with as a server to an automation client.
	/// It listens for one client to establish a connection, once established that connection is
	/// used to send and recieve requests to the client.
	/// </summary>
	///
	public class AutomationServer
	{
		/// <summary>
		/// Each read takes at most 1024 bytes. Splitting the stream into messages is left to
		/// MessageParser.
		/// </summary>
		private const int DATA_BUFFER_SIZE = 1024;

		private readonly int Port;
		private readonly float ClientTimeOut;

		private readonly AutomationServerMessageParser MessageParser;
		private readonly Action<string> OnMessageReceived;

		private readonly Queue<string> OutgoingMessageQueue = new Queue<string>();
		private readonly object OutgoingMessageQueueLock = new object();

		public AutomationServer(int port, float clientTimeOut, AutomationServerMessageParser messageParser, Action<string> onMessageReceived)
		{
			this.Port = port;
			this.ClientTimeOut = clientTimeOut;

			this.MessageParser = messageParser;
			this.OnMessageReceived = onMessageReceived;
		}

		/// <summary>
		/// Starts the automation server with is port and timeout in a new thread.
		/// </summary>
		public void RunAsync()
		{
			UnityThreadHelper.CreateThread(RunServer, true, "AutomationThread");
		}

		/// <summary>
		/// Places a message on the outgoing message queue.
		/// </summary>
		public void EnqueueMessage(string message)
		{
			lock (OutgoingMessageQueueLock)
			{
				OutgoingMessageQueue.Enqueue(message);
			}
		}

		/// <summary>
		/// Awaits the connection.
		/// </summary>
		private TcpClient AwaitConnection(TcpListener tcpListener)
		{
			TcpClient tcpClient = null;
			// The accept callback only stores the client. This thread polls for it every 10 ms, so
			// a stop request can end the wait.
			tcpListener.BeginAcceptTcpClient(ar =>
            {
                TcpListener result = (TcpListener)ar.AsyncState;
                try
                {
                    tcpClient = result.EndAcceptTcpClient(ar);
                }
                catch (ObjectDisposedException)
                {
                    // The listener stopped while the accept was pending: no client comes.
                }
            }, tcpListener);

			while (true)
			{
				// Returning null makes RunServer stop the listener. Stopping completes any pending
				// accept with ObjectDisposedException, which the callback swallows.
				if (UnityThreading.ThreadBase.CurrentThread.ShouldStop)
				{
					return null;
				}
				else if (tcpClient != null)
				{
					break;
				}

				Thread.Sleep(10);
			}

			return tcpClient;
		}

		/// <summary>
		/// Handles a connection.
		/// </summary>
		private bool HandleConnection(TcpClient tcpClient)
		{
			byte[] dataBuffer = new byte[DATA_BUFFER_SIZE];
            NetworkStream stream = tcpClient.GetStream();
            // start marks when data last arrived. After ClientTimeOut seconds with no incoming
            // data, the connection closes, even if replies are still queued. With a 10 s timeout,
            // a client silent for more than 10 s is dropped.
            DateTime start = System.DateTime.Now;
            // IO and socket errors end only this connection. The method still returns true, so
            // RunServer goes on to wait for the next client.
            try
			{
				while (true)
				{
					if (UnityThreading.ThreadBase.CurrentThread.ShouldStop)
					{
						return false;
					}
					else if (stream.DataAvailable)
					{
						int bytesRead = stream.Read(dataBuffer, 0, dataBuffer.Length);

						List<string> messages = MessageParser.ConsumeBytes(dataBuffer, bytesRead);
						foreach (string message in messages)
						{
							DispatchMessageToUnityThread(message);
						}

						start = System.DateTime.Now;
					}

					// Queued replies are flushed on every pass, whether or not data arrived.
					SendOutgoingMessages(stream);

					DateTime now = System.DateTime.Now;
					TimeSpan difference = now.Subtract(start);
					if (difference.TotalSeconds > ClientTimeOut)
					{
						break; // The client timed out.
					}

					//Sleep so we dont consume too many cpu cycles.
					Thread.Sleep(10);
				}
			}
			catch (System.IO.IOException)
			{
			}
			catch (System.Net.Sockets.SocketException)
            {
            }
			finally
			{
				tcpClient.Close();
			}

			return true;
		}

		/// <summary>
		/// Runs the server.
		/// </summary>
		private void RunServer()
		{
			//Create the listener.
			TcpListener tcpListener = new TcpListener(IPAddress.Loopback, Port);

			//Start listening.
			tcpListener.Start();

            // The listener is bound to loopback, so only local clients can connect. One client is
            // served at a time. The next connection is accepted only after the current one ends.
            while (true)
            {
				TcpClient tcpClient = AwaitConnection(tcpListener);
                if (tcpClient == null)
                {
                    break;
                }

                // False means a stop was requested, so the server shuts down instead of accepting
                // again.
                if (!HandleConnection(tcpClient))
                {
                    break;
                }
            }

			tcpListener.Stop();
		}

		/// <summary>
		/// Sends the outgoing messages.
		/// </summary>
		private void SendOutgoingMessages(System.IO.Stream stream)
		{
			// The lock is held during the writes, so EnqueueMessage blocks while a send is in
			// progress.
			lock (OutgoingMessageQueueLock)
			{
				while (OutgoingMessageQueue.Count > 0)
				{
					string message = OutgoingMessageQueue.Dequeue();
					SendMessage(stream, message);
				}
			}
		}

		/// <summary>
		/// Sends the message.
		/// </summary>
		private void SendMessage(System.IO.Stream outStream, string message)
		{
			// Wire format is a 4-byte length prefix in BitConverter's native byte order, then the
			// UTF-8 body. The length counts bytes, not characters. On a little-endian machine,
			// "ok" goes out as 02 00 00 00 6F 6B.
			byte[] bytes = Encoding.UTF8.GetBytes(message);
			int length = bytes.Length;

			byte[] lengthBytes = BitConverter.GetBytes(length);

			outStream.Write(lengthBytes, 0, lengthBytes.Length);
			outStream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Dispatches the message to unity thread.
		/// </summary>
		private void DispatchMessageToUnityThread(string message)
		{
			// Requests are handled on Unity's main thread, because Unity objects cannot be touched
			// from the socket thread.
			UnityThreadHelper.Dispatcher.Dispatch(() =>
            {
                OnMessageReceived(message);
            });
		}
	}
}
