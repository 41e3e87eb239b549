using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using KactusServer;
using KBiHcargBD;
using Xunit;

public class KBiHcargTests : IDisposable
{
    readonly string direccion;
    ServiceHost host;

    public KBiHcargTests()
    {
        TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
        libre.Start();
        direccion = "localhost:" + ((IPEndPoint)libre.LocalEndpoint).Port;
        libre.Stop();
        host = KactusService.Abrir(direccion, "Kactus");
    }

    public void Dispose()
    {
        host.Close();
    }

    KBiHcarg Conectar()
    {
        KBiHcarg kactus = new KBiHcarg();
        kactus.Set_Appserver(direccion, "Kactus");
        object datos;
        string error;
        Assert.Equal(0, kactus.ProgramLogin(new object[] { "admin", "secreto" }, out datos, out error));
        Assert.Equal(new object[] { "admin" }, (object[])datos);
        return kactus;
    }

    [Fact]
    public void ConectaEIngresa()
    {
        Conectar().Dispose();
    }
}
