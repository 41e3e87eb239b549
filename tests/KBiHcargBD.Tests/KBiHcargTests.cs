using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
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

    [Fact]
    public void Generic()
    {
        object datos;
        Assert.Equal(2, Conectar().Generic(new object[] { "a", 7 }, out datos));
        Assert.Equal(new object[] { "a", 7 }, (object[])datos);
    }

    [Fact]
    public void BuscarFechaServidor()
    {
        Assert.InRange(Conectar().BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
    }

    [Fact]
    public void ActualizarSalidas()
    {
        KBiHcarg kactus = Conectar();
        TextWriter consola = Console.Out;
        StringWriter salida = new StringWriter();
        Console.SetOut(salida);
        try
        {
            kactus.ActualizarSalidas("NMPRG01");
        }
        finally
        {
            Console.SetOut(consola);
        }
        Assert.Contains("[admin] ActualizarSalidas(NMPRG01)", salida.ToString());
    }

    [Fact]
    public void BuscarPathProgramaArreglo()
    {
        object datos;
        Conectar().BuscarPathProgramaArreglo(new object[] { "NMPRG01", "NMPRG02" }, "programas", "A", "admin", out datos);
        Assert.Equal(new object[] { Path.Combine("programas", "NMPRG01"), Path.Combine("programas", "NMPRG02") }, (object[])datos);
    }

    [Fact]
    public void GenerarRMT()
    {
        Assert.Equal(3, Conectar().GenerarRMT(new object[] { "2026", "12", "RMT" }));
    }

    [Fact]
    public void EjecutarSQL()
    {
        object datos;
        string error;
        Assert.Equal(0, Conectar().EjecutarSQL(new object[] { "SELECT 1" }, out datos, out error));
        Assert.Equal(new object[] { "SELECT 1", "" }, (object[])datos);
    }

    [Fact]
    public void AsignaEmpresaSeVeEnEjecutarSQL()
    {
        KBiHcarg kactus = Conectar();
        kactus.AsignaEmpresa(new object[] { "EMP01" });
        object datos;
        string error;
        kactus.EjecutarSQL(new object[] { "SELECT 1" }, out datos, out error);
        Assert.Equal("EMP01", ((object[])datos)[1]);
    }

    [Fact]
    public void ApplyUpdatesGuardaLoQueLeenGetRecordsYGetProviderNames()
    {
        KBiHcarg kactus = Conectar();
        object dueno = null;
        int errores;
        Assert.Equal(DBNull.Value, kactus.AS_ApplyUpdates("dspEmpleados", new byte[] { 1, 2, 3 }, 0, out errores, ref dueno));
        Assert.Equal(0, errores);
        object parametros = new object[] { "p1", "p2" };
        int registros;
        Assert.Equal(new byte[] { 1, 2, 3 }, kactus.AS_GetRecords("dspEmpleados", -1, out registros, 0, "SELECT", ref parametros, ref dueno));
        Assert.Equal(2, registros);
        Assert.Equal("", parametros);
        Assert.Contains("dspEmpleados", ((string)kactus.AS_GetProviderNames()).Split(','));
    }

    [Fact]
    public void ProveedorDataSnap()
    {
        KBiHcarg kactus = Conectar();
        object dueno = null;
        Assert.Equal(3, kactus.AS_DataRequest("dspCargos", new object[] { "a", "b", "c" }));
        Assert.Equal("dspCargos", kactus.AS_GetParams("dspCargos", ref dueno));
        Assert.Equal("fila", kactus.AS_RowRequest("dspCargos", "fila", 0, ref dueno));
        object parametros = null;
        kactus.AS_Execute("dspCargos", "UPDATE CARGOS", ref parametros, ref dueno);
        Assert.Equal("UPDATE CARGOS", parametros);
    }

    [Fact]
    public void DisposeCierraElCanal()
    {
        KBiHcarg kactus = Conectar();
        kactus.Dispose();
        Assert.Throws<COMException>(() => kactus.BuscarFechaServidor());
    }

    [Fact]
    public void FallaDelServidorLlegaComoCOMException()
    {
        KBiHcarg kactus = new KBiHcarg();
        kactus.Set_Appserver(direccion, "Kactus");
        COMException falla = Assert.Throws<COMException>(() => kactus.BuscarFechaServidor());
        Assert.Contains("Debe ingresar con ProgramLogin", falla.Message);
    }

    [Fact]
    public void ProgramLoginSinClaveDevuelveUno()
    {
        KBiHcarg kactus = new KBiHcarg();
        kactus.Set_Appserver(direccion, "Kactus");
        object datos;
        string error;
        Assert.Equal(1, kactus.ProgramLogin(new object[] { "admin", "" }, out datos, out error));
        Assert.Equal("Usuario y clave son obligatorios", error);
    }

    [Fact]
    public void DBNullSeEnviaComoUnElementoVacio()
    {
        KBiHcarg kactus = Conectar();
        object datos;
        Assert.Equal(1, kactus.Generic(DBNull.Value, out datos));
        Assert.Equal(new object[] { "" }, (object[])datos);
        object dueno = null;
        int errores;
        kactus.AS_ApplyUpdates("dspNulos", "delta", 0, out errores, ref dueno);
        object parametros = DBNull.Value;
        int registros;
        Assert.Equal("delta", kactus.AS_GetRecords("dspNulos", -1, out registros, 0, null, ref parametros, ref dueno));
        Assert.Equal(1, registros);
        Assert.Equal("", parametros);
    }

    [Fact]
    public void SesionCaidaReingresaYReenvia()
    {
        KBiHcarg sql = Conectar();
        KBiHcarg registros = Conectar();
        object dueno = null;
        int errores;
        registros.AS_ApplyUpdates("dspSesion", "guardado", 0, out errores, ref dueno);
        host.Close();
        host = KactusService.Abrir(direccion, "Kactus");
        object datos;
        string error;
        Assert.Equal(0, sql.EjecutarSQL(new object[] { "SELECT 2" }, out datos, out error));
        Assert.Equal(new object[] { "SELECT 2", "" }, (object[])datos);
        object parametros = new object[] { "p" };
        int cuantos;
        Assert.Equal("guardado", registros.AS_GetRecords("dspSesion", -1, out cuantos, 0, "SELECT", ref parametros, ref dueno));
    }
}
