// Plays the network's part for the ad script's connection probe, so that no request leaves this
// machine: HttpClient's proxy is set to a listener on 127.0.0.1 that answers every request with
// 200, or, offline, to a closed port there.
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class LoopbackNetwork
{
    static TcpListener listener;

    public static void connect(bool online)
    {
        if (!online)
        {
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            closed.Stop();
            proxy(closed);
            return;
        }
        if (listener == null)
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(answer);
        }
        proxy(listener);
    }

    static void proxy(TcpListener at) =>
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)at.LocalEndpoint).Port);

    static async Task answer()
    {
        byte[] request = new byte[8192];
        byte[] ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
        while (true)
        {
            using TcpClient client = await listener.AcceptTcpClientAsync();
            NetworkStream stream = client.GetStream();
            await stream.ReadAsync(request);
            await stream.WriteAsync(ok);
        }
    }
}
