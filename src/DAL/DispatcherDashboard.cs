/*
 * Builds the dashboard model from one stored procedure call, which takes the user's login and a
 * reference date. The result must hold at least two tables. Rows of the first table carry a
 * proposal situation, a count and a financed value. Rows of the second carry a situation, a count
 * and a percentage. Each situation code is converted to its enum value and then to its description
 * text.
 */
using IXTEREN.Cartao.DML;
using System.Collections.Generic;
using System.Data;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Util.DAL;
using IXTEREN.Acesso;
using System;
using IXTEREN.Padrao.Tipos;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherDashboard : DispatcherBaseJD, IDispatcherDashboard
    {
        private const string PROC_DASHBOARD = "IXTEREN_SP_DASHBOARD_V1";

        #region Métodos

        /// <summary>
        /// Obtém as informações para o dashboard, baseado no login informado e na data de referência.
        /// </summary>
        /// <param name="pLoginUsuario">Login do usuário logado.</param>
        /// <param name="pDataReferencia">Data de referência para consulta.</param>
        /// <returns>Modelo DashBoard com as informações pertinentes a estrutura.</returns>
        public DashBoard ObterDashBoard(string pLoginUsuario, DateTime pDataReferencia)
        {
            // The login comes first and the date second, matching the procedure's parameter order.
            // These values are not passed through TratarValoresNulos.
            object[] vParams = { pLoginUsuario, pDataReferencia };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_DASHBOARD, ref vParams);

            DashBoard obj = new DashBoard();
            obj.PropostasCadastradas = new List<DashBoard_PropostasCadastradas>();
            obj.PropostasCadastradas2 = new List<DashBoard_PropostasCadastradas>();

            // Entries from the first table set Valor and leave Percentual at its default.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                obj.PropostasCadastradas.Add(new DashBoard_PropostasCadastradas
                {
                    SituacaoProposta = ConverterDescricaoTipoSituacaoProposta(ConverterTipoSituacaoProposta(Convert.ToString(row["SITPROP"]))),
                    Quantidade = Convert.ToInt32(row["QTDPROP"]),
                    Valor = Convert.ToDouble(row["VLRFIN"])
                });
            }

            // Entries from the second table set Percentual and leave Valor at its default, so the
            // two lists are not interchangeable.
            foreach (DataRow row in ds.Tables[1].Rows)
            {
                obj.PropostasCadastradas2.Add(new DashBoard_PropostasCadastradas
                {
                    SituacaoProposta = ConverterDescricaoTipoSituacaoProposta(ConverterTipoSituacaoProposta(Convert.ToString(row["SITPROP"]))),
                    Quantidade = Convert.ToInt32(row["QTDPROP"]),
                    Percentual = Convert.ToDouble(row["PERCENTUAL"])
                });
            }
            return obj;
        }


        #endregion
    }
}
