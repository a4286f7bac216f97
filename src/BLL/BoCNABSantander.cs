/*
 * Passes the remittance proposal query straight through to a dispatcher created for each call and
 * returns its DataSet unchanged; the class holds no state.
 */
using IXTEREN.Acesso.BLL;
using IXTEREN.Acesso.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Cartao.Interfaces.Models;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.BLL.Interfaces;
using IXTEREN.Padrao.DML.TiposHistorico;
using System.Data;
using IXTEREN.Util;
using IXTEREN.Cartao.Integracoes.CNABSantander.Remessa;

namespace IXTEREN.Cartao.BLL
{
    public class BoCNABSantander
    {

        /// <summary>
        /// Takes no filter arguments, so the dispatcher alone decides which proposals are returned.
        /// </summary>
        public DataSet ConsultarPropostasRemessaCNAB()
        {
            DispatcherCNABSantander dsp = new DispatcherCNABSantander();
            return dsp.ConsultarPropostasRemessaCNAB();

        }


    }
}
