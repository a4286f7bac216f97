using IXTEREN.Cartao.DML;
using IXTEREN.Util.DAL;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Acesso;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherCNABSantander : DispatcherBaseJD, IDispatcherCNABSantander
    {
        private const string PROC_CNABSTD_PROPOSTAS_CONSULTAR = "IXTEREN_SP_CNABSTD_PROPOSTAS_CONSULTAR";

        #region MÉTODOS

        /// <summary>Recupera os dados para geração do arquivo de remessa CNAB.</summary>
        /// <returns>DataSet com os dados para geração do arquivo de remessa CNAB.</returns>
        public DataSet ConsultarPropostasRemessaCNAB()
        {
            object[] vParams = { };
            // The procedure takes no parameters, but an empty array is still passed because the
            // call requires one by reference.
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_CNABSTD_PROPOSTAS_CONSULTAR, ref vParams);
        }

        #endregion
    }
}
