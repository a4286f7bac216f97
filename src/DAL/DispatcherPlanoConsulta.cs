/*
 * Wraps the plan-of-queries stored procedures behind IDispatcherPlanoConsulta: each method packs
 * its arguments, in positional order, into an object array and hands it to AcessoTabelasIXTEREN.
 * Writes go through ExecutarRequisicao; where a value is needed back, the method reads trailing
 * array slots after the call, since the array is passed by ref. Reads go through ObterRegistros
 * and map each row of the first result table into DML collections. Source type and method codes
 * are converted with Back.DML.TiposBack on both the way in and the way out. No state is kept
 * between calls.
 */
using IXTEREN.Cartao.DML;
using IXTEREN.Util;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherPlanoConsulta : DispatcherBaseJD, IDispatcherPlanoConsulta
    {
        #region Constantes

        /// <summary>
        /// Each procedure receives its parameters positionally, so a procedure's parameter order
        /// must match the array that its calling method builds.
        /// </summary>
        private const string PROC_PLANOCONSULTA_LISTA = "IXTEREN_SP_PLANOCONSULTA_LISTA";
        private const string PROC_PLANOCONSULTA_DETALHES_CONSULTA = "IXTEREN_SP_PLANOCONSULTA_DETALHES_CONSULTA";
        private const string PROC_PLANOCONSULTA_INCLUIR = "IXTEREN_SP_PLANOCONSULTA_INCLUIR";
        private const string PROC_PLANOCONSULTA_ALTERAR = "IXTEREN_SP_PLANOCONSULTA_ALTERAR";
        private const string PROC_PLANOCONSULTA_DETALHE_INCLUIR = "IXTEREN_SP_PLANOCONSULTA_DETALHES_INCLUIR";
        private const string PROC_PLANOCONSULTA_DETALHE_EXCLUIR = "IXTEREN_SP_PLANOCONSULTA_DETALHES_EXCLUIR";
        private const string PROC_PLANOCONSULTA_PROMOTORA_ALTERAR = "IXTEREN_SP_PLANOCONSULTA_PROMOTORA_ALTERAR";
        private const string PROC_PLANOCONSULTA_PROMOTORA_EXCLUIR = "IXTEREN_SP_PLANOCONSULTA_PROMOTORA_EXCLUIR";
        private const string PROC_PLANOCONSULTA_PROMOTORA_LISTA = "IXTEREN_SP_PLANOCONSULTA_PROMOTORA_LISTA";
        private const string PROC_PLANOCONSULTA_VALIDAR = "IXTEREN_SP_PLANOCONSULTA_VALIDAR";
        private const string PROC_PLANOCONSULTA_SALDO = "IXTEREN_SP_PLANOCONSULTA_SALDO";

        #endregion

        #region IDispatcherPlanoConsulta Members

        /// <summary>
        /// Creates a plan from name and type and returns the integer found in the last array slot
        /// after the call. The trailing 0 only reserves that slot; without it, the read would land
        /// on pTipoPlano instead.
        /// </summary>
        public int IncluirPlanoConsulta(string pNomePlano, string pTipoPlano)
        {
            object[] objParams;

            objParams = new object[] {
                    pNomePlano,
                    pTipoPlano,
                    0
                };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PLANOCONSULTA_INCLUIR, ref objParams);

            return Convert.ToInt32(objParams[objParams.Length - 1]);
        }

        /// <summary>
        /// Updates a plan and also sends pControleVersao. Like IncluirPlanoConsulta, it returns the
        /// last slot: with five elements, the result is read from index 4, after the version value.
        /// </summary>
        public int AlterarPlanoConsulta(int pCodigoPlano, string pNomePlano, string pTipoPlano, int pControleVersao)
        {
            object[] objParams;

            objParams = new object[] {
                    pCodigoPlano,
                    pNomePlano,
                    pTipoPlano,
                    pControleVersao,
                    0
                };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PLANOCONSULTA_ALTERAR, ref objParams);

            return Convert.ToInt32(objParams[objParams.Length - 1]);
        }

        /// <summary>
        /// Adds one detail line keyed by plan code plus pNrSeq, carrying monthly and additional
        /// quantities and a unit value; nothing is read back.
        /// </summary>
        public void IncluirDetalhePlanoConsulta(int pCodigoPlano, int pNrSeq, Back.DML.TiposBack.TipoConsultaFonte pTipoFonte, Back.DML.TiposBack.MetodoConsultaFonte pMetodo, int pQtd, int pQtdAdic, double pValorUnitario)
        {
            object[] objParams;

            // The enums are converted through TiposBack before sending. The read side calls
            // overloads of the same converters on the stored PDCODFONTE and PDMETODO integers.
            objParams = new object[]
                {
                    pCodigoPlano,
                    pNrSeq,
                    Back.DML.TiposBack.ConverterTipoConsultaFonte(pTipoFonte),
                    Back.DML.TiposBack.ConverterMetodoConsultaFonte(pMetodo),
                    pQtd,
                    pQtdAdic,
                    pValorUnitario
                };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PLANOCONSULTA_DETALHE_INCLUIR, ref objParams);
        }

        /// <summary>
        /// Removes the detail line keyed by the same plan code and sequence pair that
        /// IncluirDetalhePlanoConsulta writes.
        /// </summary>
        public void ExcluirDetalhePlanoConsulta(int pCodigoPlano, int pNrSeq)
        {
            object[] objParams;

            objParams = new object[]
                    {
                        pCodigoPlano,
                        pNrSeq
                    };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PLANOCONSULTA_DETALHE_EXCLUIR, ref objParams);
        }

        /// <summary>
        /// Sends the promoter code before the plan code, the same two-value order that
        /// ExcluirPlanoNaPromotora uses.
        /// </summary>
        public void AlterarPlanoNaPromotora(int pCodigoPromotora, int pCodigoPlano)
        {
            object[] objParams;

            objParams = new object[]
                    {
                        pCodigoPromotora,
                        pCodigoPlano
                    };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PLANOCONSULTA_PROMOTORA_ALTERAR, ref objParams);
        }

        public void ExcluirPlanoNaPromotora(int pCodigoPromotora, int pCodigoPlano)
        {
            object[] objParams;

            objParams = new object[]
                    {
                        pCodigoPromotora,
                        pCodigoPlano
                    };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PLANOCONSULTA_PROMOTORA_EXCLUIR, ref objParams);
        }

        /// <summary>
        /// Lists plans for the given code and sequence. With no rows, the result is an empty
        /// PlanosConsulta, never null, unlike the portability queries. Convert.ToInt32 and
        /// Convert.ToDateTime throw on DBNull, so PCCODPLANO, PCNRSEQ and PCDTCAD must come back
        /// filled.
        /// </summary>
        public PlanosConsulta ConsultarListaDePlanos(int pCodigoPlano, int pSequencial)
        {
            DataSet dsRetorno;
            PlanosConsulta planos;
            object[] objParams;

            objParams = new object[] { pCodigoPlano, pSequencial };

            dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_PLANOCONSULTA_LISTA, ref objParams);
            planos = new PlanosConsulta();

            foreach (DataRow dr in dsRetorno.Tables[0].Rows)
            {
                planos.Add(new PlanoConsulta()
                {
                    CodigoPlano = Convert.ToInt32(dr["PCCODPLANO"]),
                    Sequencial = Convert.ToInt32(dr["PCNRSEQ"]),
                    NomePlano = Convert.ToString(dr["PCNOMEPLANO"]),
                    TipoPlano = Convert.ToString(dr["PCTPPLANO"]),
                    DataCadastro = Convert.ToDateTime(dr["PCDTCAD"])
                });
            }
            return planos;
        }

        /// <summary>
        /// Reads the detail lines of one plan, turning the PDCODFONTE and PDMETODO integers back
        /// into enums. The mapping matches ConsultarSaldoPlano except for that method's two
        /// consumed-quantity columns.
        /// </summary>
        public PlanosConsultaDetalhes ConsultarDetalhesPlano(int pCodigoPlano, int pSequencial)
        {
            DataSet dsRetorno;
            PlanosConsultaDetalhes detalhes;
            object[] objParams;

            objParams = new object[] { pCodigoPlano, pSequencial };

            dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_PLANOCONSULTA_DETALHES_CONSULTA, ref objParams);
            detalhes = new PlanosConsultaDetalhes();

            foreach (DataRow dr in dsRetorno.Tables[0].Rows)
            {
                detalhes.Add(new PlanoConsultaDetalhes()
                {
                    CodigoPlano = Convert.ToInt32(dr["PDCODPLANO"]),
                    Sequencial = Convert.ToInt32(dr["PDNRSEQ"]),
                    EmpresaConsulta = Back.DML.TiposBack.ConverterTipoConsultaFonte(Convert.ToInt32(dr["PDCODFONTE"])),
                    Metodo = Back.DML.TiposBack.ConverterMetodoConsultaFonte(Convert.ToInt32(dr["PDMETODO"])),
                    QuantidadeMes = Convert.ToInt32(dr["PDQTD"]),
                    QuantidadeAdic = Convert.ToInt32(dr["PDQTDADIC"]),
                    ValorUnitario = Convert.ToDouble(dr["PDVLRUNIT"])
                });
            }

            return detalhes;
        }

        /// <summary>
        /// Returns the promoters attached to a plan. PRCODPROM is read as text and passed through
        /// Caracter.StrZ with 6, so Codigo is a string even though the write methods take the
        /// promoter code as an int.
        /// </summary>
        public Promotoras ConsultarPromotorasPlano(int pCodigoPlano)
        {
            DataSet dsRetorno;
            Promotoras promotoras;
            object[] objParams;

            objParams = new object[] { pCodigoPlano };

            dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_PLANOCONSULTA_PROMOTORA_LISTA, ref objParams);
            promotoras = new Promotoras();

            foreach (DataRow dr in dsRetorno.Tables[0].Rows)
            {
                promotoras.Add(new Promotora()
                {
                    Codigo = Caracter.StrZ(Convert.ToString(dr["PRCODPROM"]), 6),
                    NomePromotora = Convert.ToString(dr["PRNOMEPROM"]),
                    CodigoPlano = Convert.ToInt32(dr["PRCODPLANO"])
                });
            }
            return promotoras;
        }

        /// <summary>
        /// Asks the validation procedure whether a promoter and store may run a query of the given
        /// source and method. Return codes 1 and 2 become exceptions with user-facing messages;
        /// otherwise the plan is read back from the array.
        /// </summary>
        public PlanoConsulta ValidarPlano(int pCodigoPromotora, int pCodigoLoja, Back.DML.TiposBack.TipoConsultaFonte pTipoFonte, Back.DML.TiposBack.MetodoConsultaFonte pMetodo)
        {
            object[] objParams;
            int retorno;

            // The call fills the last three slots with plan code, sequence and validity. With
            // seven elements these sit at indexes 4, 5 and 6, which is where Length - 3, Length -
            // 2 and Length - 1 point.
            objParams = new object[] { pCodigoPromotora, pCodigoLoja, Back.DML.TiposBack.ConverterTipoConsultaFonte(pTipoFonte), Back.DML.TiposBack.ConverterMetodoConsultaFonte(pMetodo), 0, 0, string.Empty };

            // Unlike the other writes in this class, this one uses the integer returned by
            // ExecutarRequisicao as a status code.
            retorno = AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PLANOCONSULTA_VALIDAR, ref objParams);

            // Code 1 means no plan is registered and code 2 means the query limit was reached. Any
            // other value, including 0, falls through to the read-back below.
            if (retorno == 1)
            {
                throw new Exception("Plano de Consulta não cadastrado. Favor contatar o administrador do sistema.");
            }

            if (retorno == 2)
            {
                throw new Exception("O limite de consultas foi atingido. Favor contatar o administrador do sistema para liberação de novas consultas.");
            }

            // ValidadePlano keeps the procedure's text as is. CodigoPlano and Sequencial are
            // converted to int and throw if their slots come back as non-numeric text or DBNull.
            return new PlanoConsulta()
            {
                CodigoPlano = Convert.ToInt32(objParams[objParams.Length - 3]),
                Sequencial = Convert.ToInt32(objParams[objParams.Length - 2]),
                ValidadePlano = Convert.ToString(objParams[objParams.Length - 1])
            };
        }

        /// <summary>
        /// Returns the detail lines for the promoter's plan along with consumed amounts: QTDMES and
        /// QTDADIC fill QuantidadeConsumidaMes and QuantidadeConsumidaAdic, alongside the same
        /// quota columns that ConsultarDetalhesPlano reads.
        /// </summary>
        public PlanosConsultaDetalhes ConsultarSaldoPlano(int pCodigoPromotora)
        {
            DataSet dsRetorno;
            PlanosConsultaDetalhes detalhes;
            object[] objParams;

            objParams = new object[] { pCodigoPromotora };

            dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_PLANOCONSULTA_SALDO, ref objParams);
            detalhes = new PlanosConsultaDetalhes();

            foreach (DataRow dr in dsRetorno.Tables[0].Rows)
            {
                detalhes.Add(new PlanoConsultaDetalhes()
                {
                    CodigoPlano = Convert.ToInt32(dr["PDCODPLANO"]),
                    Sequencial = Convert.ToInt32(dr["PDNRSEQ"]),
                    EmpresaConsulta = Back.DML.TiposBack.ConverterTipoConsultaFonte(Convert.ToInt32(dr["PDCODFONTE"])),
                    Metodo = Back.DML.TiposBack.ConverterMetodoConsultaFonte(Convert.ToInt32(dr["PDMETODO"])),
                    QuantidadeMes = Convert.ToInt32(dr["PDQTD"]),
                    QuantidadeAdic = Convert.ToInt32(dr["PDQTDADIC"]),
                    ValorUnitario = Convert.ToDouble(dr["PDVLRUNIT"]),
                    QuantidadeConsumidaMes = Convert.ToInt32(dr["QTDMES"]),
                    QuantidadeConsumidaAdic = Convert.ToInt32(dr["QTDADIC"])
                });
            }

            return detalhes;
        }
        #endregion
    }
}
