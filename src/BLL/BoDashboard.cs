/*
 * Returns the dashboard for a user login and reference date by passing both to a dispatcher
 * created for each call; nothing is cached or transformed here.
 */
using IXTEREN.Cartao.BLL.Interfaces;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.BLL.Aarin;
using System.Security.Principal;
using System;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.BLL
{
    public class BoDashboard
    {
        public DashBoard ObterDashBoard(string pLoginUsuario, DateTime pDataReferencia)
        {
            DispatcherDashboard dsp = new DispatcherDashboard();
            return dsp.ObterDashBoard(pLoginUsuario, pDataReferencia);
        }

    }
}
