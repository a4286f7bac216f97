using IXTEREN.Cartao.DML;
using IXTEREN.Acesso;
using System.Data;
using System;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherEmailDominios : DispatcherBaseJD, IDispatcherEmailDominios
    {
        private const string PROC_EMAILDOMINIOS_INCLUIR = "IXTEREN_SP_EMAILDOMINIOS_INCLUIR";
        private const string PROC_EMAILDOMINIOS_EXCLUIR = "IXTEREN_SP_EMAILDOMINIOS_EXCLUIR";
        private const string PROC_EMAILDOMINIOS_CONSULTA = "IXTEREN_SP_EMAILDOMINIOS_CONSULTA";

        #region Métodos

        /// <summary>
        /// Inclui um registro na estrutura EmailDominios.
        /// </summary>
        /// <param name="pDominio">Domínio que será incluído.</param>
        public void IncluirDominio(string pDominio)
        {
            object[] vParams = { pDominio };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMAILDOMINIOS_INCLUIR, ref vParams);
        }

        /// <summary>
        /// Exclui um registro da estrutura EmailDominios.
        /// </summary>
        /// <param name="pDominio">Domínio que será excluído.</param>
        public void ExcluirDominio(string pDominio)
        {
            object[] vParams = { pDominio };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_EMAILDOMINIOS_EXCLUIR, ref vParams);
        }

        /// <summary>
        /// Consulta EmailDominios.
        /// </summary>
        /// <param name="pDominio">Domínio para consulta dos EmailDominios.</param>
        /// <returns>EmailDominios com os dados consultados.</returns>
        public EmailDominios ConsultarDominios(string pDominio)
        {
            // The list is always returned, empty when nothing matches, never null.
            EmailDominios ListaDominios = new EmailDominios();
            object[] vParams = { pDominio };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_EMAILDOMINIOS_CONSULTA, ref vParams);
            // Unlike the other lookups, this checks the table count, so a result without tables
            // yields an empty list.
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        ListaDominios.Add(PreencherDataSetEmailDominios(dr));
                    }
                }
            }
            return ListaDominios;
        }

        /// <summary>
        /// Preenche uma entidade de EmailDominios.
        /// </summary>
        /// <param name="dr">Objeto com os dados a serem convertidos em um modelo.</param>
        /// <returns>EmailDominios preenchido.</returns>
        private EmailDominio PreencherDataSetEmailDominios(DataRow dr)
        {
            return new EmailDominio()
            {
                ID = Convert.ToInt32(dr["EDID"]),
                Dominio = Convert.ToString(dr["EDDOMINIO"]),
            };
        }

        #endregion
    }
}
