#region Comentario

// {[VERSION]=[10.0.0.0]}
// {[CONTENT]=[CARTÃO]}
// {[FULLNAME]=IXTEREN.Cartao.DAL.DispatcherMargemConsig.cs}
// {[NOMECLASSE]=DispatcherMargemConsig]}
// {[DESCRICAO]=[DispatcherMargemConsig]}
// {[OPERACAO]=[DAL]}
// {[TABELAS]=[IXTEREN.CAC_MARGEMCONSIG]}

#endregion

using System;
using System.Data;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Classe DAL para acessar procedures referente a tabela de margem consig
    /// </summary>
    internal class DispatcherMargemConsig : DispatcherBaseJD, IDispatcherMargemConsig
    {
        #region Constantes

        // ReSharper disable InconsistentNaming
        private const String PROC_MARGEMCONSIG_CONSULTA = "IXTEREN_SP_MARGEMCONSIG_CONSULTA_V2";
        // ReSharper restore InconsistentNaming

        #endregion


        /// <summary>
        /// Construtor.
        /// </summary>
        public DispatcherMargemConsig()
        {
        }


        #region Métodos IDispatcherMargemConsig

        /// <summary>
        /// Consulta margens referente ao CPF passado
        /// </summary>
        /// <param name="pLayout">Layout do arquivo que gerou o registro</param>
        /// <param name="pCPF">CPF do cliente</param>
        public MargemConsig ConsultarMargem(String pLayout, String pCPF)
        {
            // Returns null when no margin row exists for the layout and CPF pair.
            MargemConsig retMargem = null;

            Object[]  camposBD = { pLayout, pCPF };

            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_MARGEMCONSIG_CONSULTA, ref camposBD);
            if (dsRetorno.Tables.Count > 0 && dsRetorno.Tables[0].Rows.Count > 0)
            {
                // Only the first row is used; any further rows for the same CPF are ignored.
                retMargem = PreencherDataSetMargemConsig(dsRetorno.Tables[0].Rows[0]);
            }

            return retMargem;
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Preenche o objeto de margem com os valores da tabela.
        /// </summary>
        /// <param name="dr">Row do DataTable com os dados da margem</param>
        /// <returns></returns>
        private MargemConsig PreencherDataSetMargemConsig(DataRow dr)
        {
            // Margins are read as Double and the birth date as DateTime with no DBNull checks, so
            // a null value in any of these columns throws.
            MargemConsig margemConsig = new MargemConsig
                                       {
                                           Layout                = Convert.ToString(dr["MCLAYOUT"]),
                                           Matricula             = Convert.ToString(dr["MCMATRICULA"]),
                                           CPF                   = Convert.ToString(dr["MCCPF"]),
                                           NomeCliente           = Convert.ToString(dr["MCNOMECLI"]),
                                           DataNascimento        = Convert.ToDateTime(dr["MCDTNASC"]),
                                           MargemRCC             = Convert.ToDouble(dr["MCMARGEMRCC"]),
                                           MargemCartaoBenficio  = Convert.ToDouble(dr["MCMARGEMRCB"]),
                                           MargemEmprestimo      = Convert.ToDouble(dr["MCMARGEMEMPR"])
                                       };

            return margemConsig;
        }

        #endregion
    }
}
