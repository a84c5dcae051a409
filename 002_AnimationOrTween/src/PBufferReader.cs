/*
 * Declares a disconnect callback delegate that receives the affected Socket.
 */
using System.Net.Sockets;

public delegate void OnDisconnectDelegate(Socket sock);
