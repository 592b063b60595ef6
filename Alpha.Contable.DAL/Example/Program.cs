/*
 * Prints each client the data-access factory returns as one tab-separated line of id, name and
 * address, and exits with 1 when the list is null, else 0.
 */
using System;
using System.Collections.Generic;
using Alpha.Contable.DAL;
using Alpha.Contable.DAL.Entities;

namespace Alpha.Contable.DAL.Example
{
    /// <summary>
    /// Lists the clients of the INI's CONTABLE entity.
    /// </summary>
    static class Program
    {
        static int Main()
        {
            List<Clientes> clientes = SqlFactoryDA.getClientesDA().selectAll();
            if (clientes == null)
                return 1;
            foreach (Clientes cliente in clientes)
                Console.WriteLine(cliente.generadorid + "\t" + cliente.Nombre + "\t" + cliente.Direccion);
            return 0;
        }
    }
}
