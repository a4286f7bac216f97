/*
 * Declares one query that builds a DashBoard for a login and a reference date.
 */
using System;
namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherDashboard
    {
        DML.DashBoard ObterDashBoard(string pLoginUsuario, DateTime pDataReferencia);
    }
}
