/*
 * Stores and looks up price factors keyed by table id, base date, term and rate, passing
 * positional arrays to AcessoTabelasIXTEREN; a lookup with no matching row returns null.
 */
using System;
using System.Data;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    class DispatcherFatorPrice : DispatcherBaseJD, IDispatcherFatorPrice
    {
        private const string PROC_FATOR_PRICE_CONSULTAR = "IXTEREN_SP_FATOR_PRICE_CONSULTAR_V2";
        private const string PROC_FATOR_PRICE_INCLUIR = "IXTEREN_SP_FATOR_PRICE_INCLUIR_V2";

        /// <summary>
        /// Sends the factor together with its four keys; nothing is read back.
        /// </summary>
        public void IncluirFatorPrice(int pIDTabela, DateTime pDataBase, int pPrazo, double pTaxa, double pFator)
        {
            object[] vParametros = { pIDTabela, pDataBase, pPrazo, pTaxa, pFator };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_FATOR_PRICE_INCLUIR, ref vParametros);
        }

        /// <summary>
        /// Only the first row is mapped. IDTabela, DataBase and Prazo are taken from the stored row
        /// rather than copied from the arguments.
        /// </summary>
        public FatorPrice ConsultarFatorPrice(int pIDTabela, DateTime pDataBase, int pPrazo, double pTaxa)
        {
            object[] vParametros = { pIDTabela, pDataBase, pPrazo, pTaxa };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_FATOR_PRICE_CONSULTAR, ref vParametros);

            FatorPrice vFP = null;

            if (vResultado.Tables[0].Rows.Count > 0)
            {
                vFP = new FatorPrice();
                vFP.IDTabela = Convert.ToInt32(vResultado.Tables[0].Rows[0]["FPID"]);
                vFP.DataBase = Convert.ToDateTime(vResultado.Tables[0].Rows[0]["FPDTBASE"]);
                vFP.Fator = Convert.ToDouble(vResultado.Tables[0].Rows[0]["FPFATOR"]);
                vFP.Prazo = Convert.ToInt32(vResultado.Tables[0].Rows[0]["FPPRAZO"]);
                // The rate is read back as a double, so a fractional rate keeps its decimals.
                vFP.Taxa = Convert.ToDouble(vResultado.Tables[0].Rows[0]["FPTAXA"]);
            }

            return vFP;
        }
    }
}
