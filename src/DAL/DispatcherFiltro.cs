/*
 * Persists saved filters per user and filter type, converting TipoFiltro with
 * TiposCartao.ConverterTipoFiltro on the way in and on the way out.
 */
using IXTEREN.Cartao.DML;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    class DispatcherFiltro : DispatcherBaseJD, IDispatcherFiltro
    {
        private const string PROC_FILTRO_CONSULTAR = "IXTEREN_SP_FILTRO_CONSULTAR_V1";
        private const string PROC_FILTRO_ALTERAR = "IXTEREN_SP_FILTRO_ALTERAR_V1";
        private const string PROC_FILTRO_INCLUIR = "IXTEREN_SP_FILTRO_INCLUIR_V1";
        private const string PROC_FILTRO_EXCLUIR = "IXTEREN_SP_FILTRO_EXCLUIR_V1";

        /// <summary>
        /// Always returns a collection. When the procedure gives nothing, the result is an empty
        /// Filtros rather than null, so callers can iterate without a null check.
        /// </summary>
        public Filtros ConsultarFiltro(int pCodigoUsuario, TiposCartao.TipoFiltro pTipoFiltro)
        {
            object[] vParametros = { pCodigoUsuario, TiposCartao.ConverterTipoFiltro(pTipoFiltro) };

            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_FILTRO_CONSULTAR, ref vParametros);

            Filtros vFiltros = new Filtros();

            if (vResultado != null && vResultado.Tables.Count > 0 && vResultado.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow vDR in vResultado.Tables[0].Rows)
                {
                    vFiltros.Add(new Filtro()
                    {
                        Codigo = Convert.ToInt32(vDR["FICOD"]),
                        Filtros = Convert.ToString(vDR["FIFILTRO"]) ?? string.Empty,
                        Tipo = TiposCartao.ConverterTipoFiltro(Convert.ToInt32(vDR["FITPFILTRO"])),
                        Titulo = Convert.ToString(vDR["FITITULO"]) ?? string.Empty,
                        CodigoUsuario = Convert.ToInt32(vDR["FIUSUCAD"]),
                        DataCadastro = Convert.ToDateTime(vDR["FIDTCAD"])
                    });
                }
            }

            return vFiltros;
        }

        /// <summary>
        /// Only the code, title and filter text are sent, so type, owner and creation date are left
        /// out of this call.
        /// </summary>
        public void AlterarFiltro(Filtro pFiltro)
        {
            object[] vParametros = { pFiltro.Codigo, pFiltro.Titulo, pFiltro.Filtros };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_FILTRO_ALTERAR, ref vParametros);
        }

        /// <summary>
        /// No code is sent, and none is read back after the call, so pFiltro.Codigo is not updated.
        /// </summary>
        public void IncluirFiltro(Filtro pFiltro)
        {
            object[] vParametros = { pFiltro.Titulo, TiposCartao.ConverterTipoFiltro(pFiltro.Tipo), pFiltro.Filtros, pFiltro.CodigoUsuario, pFiltro.DataCadastro };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_FILTRO_INCLUIR, ref vParametros);
        }

        /// <summary>
        /// Deletes by pFiltro.Codigo alone; the other properties are ignored.
        /// </summary>
        public void ExcluirFiltro(Filtro pFiltro)
        {
            object[] vParametros = { pFiltro.Codigo };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_FILTRO_EXCLUIR, ref vParametros);
        }
    }
}
