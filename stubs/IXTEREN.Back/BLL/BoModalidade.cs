// Stand-in for the maker's back-office library IXTEREN.Back, a server that can't be had: the
// financing modalities and the financial history entries, read through the database stand-in
// (database BACK).
using IXTEREN.Back.DML;
using IXTEREN.Dados;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Util.DAL;
using IXTEREN.Util.Tipos;
using System.Data;

namespace IXTEREN.Back.BLL
{
    public class BoModalidade
    {
        internal const string BASE_BACK = "BACK";
        private const string PROC_MODALIDADE_CONSULTAR = "BACK_SP_MODALIDADE_CONSULTAR";

        /// <summary>
        /// The modality of the code (column BASECALCULOJUROS); throws NotFoundException when the
        /// back office has none.
        /// </summary>
        public Modalidade ConsultarModalidade(int pCodigoModalidade)
        {
            object[] parametros = { pCodigoModalidade };
            DataSet ds = FactoryDados.CreateDALDados(BASE_BACK).GetDataSet(PROC_MODALIDADE_CONSULTAR, ref parametros);
            if (!ds.TemRegistros())
            {
                throw new NotFoundException($"Modalidade {pCodigoModalidade} não localizada!");
            }
            return new Modalidade { BaseCalculoJuros = ds.Tables[0].Rows[0].FieldToDouble("BASECALCULOJUROS") };
        }
    }

    public class BoHistoricoFinanceiro
    {
        private const string PROC_HISTORICO_FINANCEIRO_CONSULTAR = "BACK_SP_HISTORICOFINANCEIRO_CONSULTAR";

        /// <summary>
        /// The history entry of the code (columns DESCRICAO and TIPOHISTORICOLIBERACAO, the
        /// type's code "C" or "D"); null when the back office has none.
        /// </summary>
        public HistoricoFinanceiro ConsultarHistoricoFinanceiro(int pCodigoHistorico)
        {
            object[] parametros = { pCodigoHistorico };
            DataSet ds = FactoryDados.CreateDALDados(BoModalidade.BASE_BACK).GetDataSet(PROC_HISTORICO_FINANCEIRO_CONSULTAR, ref parametros);
            if (!ds.TemRegistros())
            {
                return null;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            return new HistoricoFinanceiro
            {
                Descricao = dr.FieldToString("DESCRICAO"),
                TipoHistoricoLiberacao = dr.FieldToString("TIPOHISTORICOLIBERACAO").GetEnumValueFromDefaultValue<TiposBack.TipoHistoricoLiberacao>()
            };
        }
    }
}
