/*
 * Reads and bulk-loads portability contract records through three stored procedures. The two
 * queries send their filters positionally and map each row of the first result table through
 * PreencherDataSetPortabilidade. They return null rather than an empty collection when nothing
 * comes back. The write serializes the whole collection into one XML string and sends it as the
 * single parameter of the load procedure. No state is kept between calls.
 */
using IXTEREN.Cartao.DML;
using IXTEREN.Util.Tipos;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherPortabilidade : DispatcherBaseJD, IDispatcherPortabilidade
    {
        #region Constantes
        private const string PROC_PORTABILIDADE_CONSULTAR_LISTA = "IXTEREN_SP_PORTABILIDADE_CONSULTAR_LISTA";
        private const string PROC_PORTABILIDADE_CONSULTAR_POR_CONTRATO = "IXTEREN_SP_PORTABILIDADE_CONSULTAR_POR_CONTRATO_V1";
        private const string PROC_PORTABILIDADE_CARGA_SUBSTITUIR = "IXTEREN_SP_PORTABILIDADE_CARGA_SUBSTITUIR_V1";
        #endregion

        #region IDispatcherPortabilidade Members

        public Portabilidades ConsultarPortabilidades(TiposCartao.LayoutConsignacao pLayoutConsignacao, string pCPF)
        {
            DataSet dsRetorno;
            Portabilidades portabilidades = null;
            object[] objParams;

            objParams = new object[] { pLayoutConsignacao.ToDefaultValue(), pCPF };

            dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_PORTABILIDADE_CONSULTAR_LISTA, ref objParams);

            // Checking both the table count and the row count means that a result with no tables
            // and an empty table both yield null, so callers must test for null before iterating.
            if (dsRetorno.Tables.Count > 0 && dsRetorno.Tables[0].Rows.Count > 0)
            {
                portabilidades = new Portabilidades();

                foreach (DataRow dr in dsRetorno.Tables[0].Rows)
                {
                    portabilidades.Add(PreencherDataSetPortabilidade(dr));
                }
            }

            return portabilidades;
        }

        public Portabilidades ConsultarPortabilidadesPorContrato(string pNumeroContrato)
        {
            DataSet dsRetorno;
            Portabilidades portabilidades = null;
            object[] objParams;

            objParams = new object[] { pNumeroContrato };

            dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_PORTABILIDADE_CONSULTAR_POR_CONTRATO, ref objParams);

            if (dsRetorno.Tables.Count > 0 && dsRetorno.Tables[0].Rows.Count > 0)
            {
                portabilidades = new Portabilidades();

                foreach (DataRow dr in dsRetorno.Tables[0].Rows)
                {
                    portabilidades.Add(PreencherDataSetPortabilidade(dr));
                }
            }

            return portabilidades;
        }

        public void SubstituirPortabilidades(Portabilidades pPortabilidades)
        {
            // Each item becomes a Portabilidade element whose attributes carry its fields;
            // IDPortabilidade is not sent. ValorParcela and SaldoContrato use the invariant
            // culture, so 1234.5 is written as 1234.5 rather than 1234,5 under a comma-decimal
            // culture. DataVencimento uses a fixed year-month-day, T, time pattern. XAttribute
            // rejects null values, so a null CPF, Matricula, NomeCliente or NumeroContrato throws
            // ArgumentNullException before any procedure call, and a null pPortabilidades fails in
            // Select.
            var xml = new XElement("Portabilidades", pPortabilidades.Select(portabilidade => new XElement("Portabilidade",
                new XAttribute("Layout", portabilidade.LayoutConsignacao.ToDefaultValue()),
                new XAttribute("CPF", portabilidade.CPF),
                new XAttribute("Matricula", portabilidade.Matricula),
                new XAttribute("NomeCliente", portabilidade.NomeCliente),
                new XAttribute("NumeroContrato", portabilidade.NumeroContrato),
                new XAttribute("QuantidadeParcelas", portabilidade.QuantidadeParcelas),
                new XAttribute("ValorParcela", portabilidade.ValorParcela.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("SaldoContrato", portabilidade.SaldoContrato.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("DataVencimento", portabilidade.DataVencimento.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)))));

            // DisableFormatting sends the XML on one line without indentation. An empty collection
            // still sends an empty Portabilidades element.
            object[] objParams = { xml.ToString(SaveOptions.DisableFormatting) };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PORTABILIDADE_CARGA_SUBSTITUIR, ref objParams);
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Maps one result row to a Portabilidade, with CPNROPER filling NumeroContrato. CPLAYOUT
        /// arrives as text and goes through ConverterLayoutConsignacao, while outgoing calls send
        /// ToDefaultValue(). Convert.ToString turns DBNull into an empty string, but the numeric
        /// and date conversions throw on it.
        /// </summary>
        private Portabilidade PreencherDataSetPortabilidade(DataRow dr)
        {
            return new Portabilidade()
            {
                IDPortabilidade = Convert.ToInt32(dr["CPIDPORT"]),
                LayoutConsignacao = TiposCartao.ConverterLayoutConsignacao(Convert.ToString(dr["CPLAYOUT"])),
                CPF = Convert.ToString(dr["CPCPF"]),
                Matricula = Convert.ToString(dr["CPMATRICULA"]),
                NomeCliente = Convert.ToString(dr["CPNOMECLI"]),
                NumeroContrato = Convert.ToString(dr["CPNROPER"]),
                QuantidadeParcelas = Convert.ToInt32(dr["CPQTDPARC"]),
                ValorParcela = Convert.ToDouble(dr["CPVLRPARC"]),
                SaldoContrato = Convert.ToDouble(dr["CPSALDO"]),
                DataVencimento = Convert.ToDateTime(dr["CPDTVCTO"])
            };
        }
        #endregion
    }
}
