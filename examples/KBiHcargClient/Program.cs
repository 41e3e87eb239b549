// The Kactus desktop client's part, in short: arguments are host:port, service, user, password and an SQL text.
using System;
using KBiHcargBD;

class Program
{
    static void Main(string[] args)
    {
        KBiHcarg kactus = new KBiHcarg();
        kactus.Set_Appserver(args[0], args[1]);
        object datos;
        string error;
        int codigo = kactus.ProgramLogin(new object[] { args[2], args[3] }, out datos, out error);
        Console.WriteLine("ProgramLogin: " + codigo + " " + error);
        if (codigo == 0)
        {
            Console.WriteLine("Fecha del servidor: " + kactus.BuscarFechaServidor());
            codigo = kactus.EjecutarSQL(new object[] { args[4] }, out datos, out error);
            Console.WriteLine("EjecutarSQL: " + codigo + " [" + string.Join(", ", (object[])datos) + "] " + error);
        }
        kactus.Dispose();
    }
}
