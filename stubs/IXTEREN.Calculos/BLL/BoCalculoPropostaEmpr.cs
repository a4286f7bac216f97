// Stand-in for the maker's calculation library IXTEREN.Calculos, which can't be had: the
// simulation of a loan or withdrawal (instalments by the Price method, IOF, expenses, net value and
// rates).
using IXTEREN.Calculos.DML;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Util.DML;
using System;
using System.Globalization;
using System.Linq;

namespace IXTEREN.Calculos.BLL
{
    public class BoCalculoPropostaEmpr
    {
        #region Constantes

        /// <summary>
        /// IOF on credit to individuals: 0.0082% a day for at most 365 days, plus the additional
        /// 0.38%.
        /// </summary>
        private const double IOF_ALIQUOTA_DIARIA = 0.000082;
        private const int IOF_DIAS_MAXIMO = 365;
        private const double IOF_ALIQUOTA_ADICIONAL = 0.0038;

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Simulates the operation. The instalments fall due monthly from the first due date (or as
        /// the flexible flow gives them), interest being counted at the client's monthly rate over
        /// the days from the base date to each due date on the base pBaseCalculoJuros (business
        /// days for DU252). pValorMeta says what is solved: the instalment from the financed value,
        /// the financed value from the instalment, or, with both given, the rates (CET). The IOF
        /// (on each instalment's principal) and the policy's expenses are financed or taken from
        /// the net value as the rule and the policy say. The client, the product and the releases
        /// to third parties (pLiberacoes) do not change the calculation.
        /// </summary>
        public Simulacao Calcular(ValorMeta pValorMeta, Produto pProduto, Regra pRegra, IBaseCliente pCliente, CondicoesFinanciamento pCondicoes, PoliticaDespesa pPoliticaDespesa, object pLiberacoes, TiposCalculoTxCetAm pTipoCalculoTxCetAm, ClBaseClcJr pBaseCalculoJuros)
        {
            DateTime dataBase = pCondicoes.DataBase.Date;
            Parcela[] fluxo = pCondicoes.TipoFluxoParcela == TipoFluxoLeasing.InformarVencimentosFlexiveis && pCondicoes.FluxoParcelas != null && pCondicoes.FluxoParcelas.Count > 0
                ? pCondicoes.FluxoParcelas.OrderBy(p => p.Numero).ToArray() : null;
            int quantidade = fluxo != null ? fluxo.Length : pCondicoes.QuantidadeParcelas;
            ValidarCondicoes(pValorMeta, pRegra.TaxaPrazos, pCondicoes, quantidade);

            DateTime[] vencimentos = fluxo != null
                ? fluxo.Select(p => p.DataVencimento.Date).ToArray()
                : Enumerable.Range(0, quantidade).Select(k => pCondicoes.Vencimento1oData.Date.AddMonths(k)).ToArray();
            if (vencimentos[0] <= dataBase)
                throw new MsgWarningException("A data do 1º vencimento deve ser posterior à data base!");

            var juros = new Juros { BaseClc = pBaseCalculoJuros, FmJuros = ClFmJuros.Exponencial, TpSC = TpJrSC.Simples, TpPer = ClPerJr.Mensal };
            double periodo = CalcUtil.CclVlrPerJr(juros.BaseClc, juros.TpPer);
            DateTime[] datasJuros = DatasJuros(dataBase, vencimentos, pBaseCalculoJuros);
            // The instalment is priced on the due dates or, with a fixed first period, on the due
            // dates moved so that the first falls that many days after the base date.
            int carenciaFixa = pRegra.TaxaPrazos.DiasPrimeiroVencimentoCarenciaFixa;
            DateTime[] datasPreco = carenciaFixa <= 0 ? datasJuros
                : DatasJuros(dataBase, vencimentos.Select(d => d.AddDays((dataBase.AddDays(carenciaFixa) - vencimentos[0]).Days)).ToArray(), pBaseCalculoJuros);
            double somaFatores = datasPreco.Sum(d => Math.Pow(1 + pCondicoes.TaxaCliente / 100, -(d - dataBase).TotalDays / periodo));

            IOC iof = pRegra.TaxaPrazos.Iof.IocRegra;
            bool iofInformado = pRegra.TaxaPrazos.Iof.Tipo == TipoIOC.Financiado;
            double solicitado = pValorMeta == ValorMeta.VlrParcela ? 0 : pCondicoes.ValorFinanciado;
            double parcela = pCondicoes.ValorParcela;
            double valorIoc = iofInformado ? iof.Valor : 0;
            double principal = 0;
            double[] valores = null, principais = null, iocParcelas = null;
            Despesas despesas = null;
            double despesasFinanciadas = 0, despesasDebitadas = 0;

            // The IOF falls on each instalment's principal while the total financed holds the
            // financed IOF (and percentage expenses fall on the value asked for): each pass works
            // from the last pass's values until none changes.
            for (int passo = 0; passo < 50; passo++)
            {
                double principalAnterior = principal, solicitadoAnterior = solicitado, iocAnterior = valorIoc;
                despesas = CalcularDespesas(pPoliticaDespesa, solicitado, quantidade, out despesasFinanciadas, out despesasDebitadas);
                double iocFinanciado = iof.Financia ? valorIoc : 0;
                if (pValorMeta == ValorMeta.VlrParcela)
                {
                    principal = Math.Round(parcela * somaFatores, 2);
                    solicitado = Math.Round(principal - despesasFinanciadas - iocFinanciado, 2);
                }
                else
                {
                    principal = Math.Round(solicitado + despesasFinanciadas + iocFinanciado, 2);
                    if (pValorMeta == ValorMeta.VlrFinanciado)
                        parcela = Math.Round(principal / somaFatores, 2);
                }

                if (pValorMeta == ValorMeta.CET)
                {
                    valores = fluxo != null ? fluxo.Select(p => p.ValorParcela).ToArray() : Enumerable.Repeat(parcela, quantidade).ToArray();
                    CalcUtil.L_PrinsParc(ClPrincParc.Presente, ClParcela.Normal, principal, quantidade, dataBase, valores, juros, TaxaMensal(principal, valores, dataBase, datasJuros, periodo), datasJuros, out principais);
                }
                else
                {
                    valores = Enumerable.Repeat(parcela, quantidade).ToArray();
                    CalcUtil.L_PrinsParc(ClPrincParc.Presente, ClParcela.Normal, principal, quantidade, dataBase, valores, juros, pCondicoes.TaxaCliente, datasPreco, out principais);
                }

                iocParcelas = iofInformado ? DistribuirIOF(valorIoc, principais) : CalcularIOF(principais, vencimentos, dataBase);
                valorIoc = Math.Round(iocParcelas.Sum(), 2);
                if (passo > 0 && valorIoc == iocAnterior && principal == principalAnterior && solicitado == solicitadoAnterior)
                    break;
            }

            var simulacao = new Simulacao
            {
                DataBase = dataBase,
                QuantidadeParcelas = quantidade,
                Prazo = quantidade,
                ValorFinanciado = solicitado,
                ValorPrincipal = principal,
                ValorIOC = valorIoc,
                ValorParcela = parcela > 0 ? parcela : valores[0],
                ValorBruto = Math.Round(valores.Sum(), 2),
                ValorLiquido = Math.Round(solicitado - (!iof.Financia && iof.Debita ? valorIoc : 0) - despesasDebitadas, 2),
                Vencimento1oData = vencimentos[0],
                VencimentoUltimoData = vencimentos[quantidade - 1],
                Despesas = despesas
            };
            for (int k = 0; k < quantidade; k++)
            {
                simulacao.Parcelas.Add(new Parcela
                {
                    Numero = fluxo != null ? fluxo[k].Numero : k + 1,
                    ValorParcela = valores[k],
                    DataVencimento = vencimentos[k],
                    PrincipalParcela = principais[k],
                    JurosParcela = Math.Round(valores[k] - principais[k], 2),
                    IOCParcela = iocParcelas[k],
                    Datajuros1 = dataBase,
                    Datajuros2 = vencimentos[k]
                });
            }

            // AP on the total financed, CL the client's own rate or the rate on the value asked
            // for, the nominal rate the client's, and the CET on the net value.
            simulacao.Taxa.Ap = MesAno(TaxaMensal(principal, valores, dataBase, datasJuros, periodo));
            simulacao.Taxa.Cl = MesAno(pRegra.TaxaPrazos.UtilizarPropriaTaxaCL ? pCondicoes.TaxaCliente : TaxaMensal(solicitado, valores, dataBase, datasJuros, periodo));
            simulacao.Taxa.Nominal = MesAno(pCondicoes.TaxaCliente);
            simulacao.Taxa.Cet = MesAno(TaxaMensal(simulacao.ValorLiquido, valores, dataBase, datasJuros, periodo));
            return simulacao;
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Refuses a term of no instalments, a missing value for what is solved, an instalment
        /// count outside the rule's bands and a client rate outside every band still valid at the
        /// base date.
        /// </summary>
        private static void ValidarCondicoes(ValorMeta pValorMeta, RegraTaxaPrazos pTaxaPrazos, CondicoesFinanciamento pCondicoes, int pQuantidade)
        {
            if (pQuantidade <= 0)
                throw new MsgWarningException("A quantidade de parcelas deve ser maior que zero!");

            if ((pValorMeta != ValorMeta.VlrParcela && pCondicoes.ValorFinanciado <= 0) || (pValorMeta != ValorMeta.VlrFinanciado && pCondicoes.ValorParcela <= 0))
                throw new MsgWarningException($"Valor Financiado ou Valor da Parcela não informado para o cálculo por {pValorMeta}!");

            if (pTaxaPrazos.Taxas.Count > 0 && !pTaxaPrazos.Taxas.Any(t => t.FaixaParcela.Any(f => f.Inicial <= pQuantidade && pQuantidade <= f.Final)))
                throw new MsgWarningException($"Quantidade de parcelas ({pQuantidade}) fora das faixas da regra!");

            var faixas = pTaxaPrazos.Taxas.FaixasValidade.SelectMany(f => f).ToList();
            if (faixas.Count > 0 && !faixas.Any(f => f.Validade.Date >= pCondicoes.DataBase.Date && NaFaixa(f.FaixaTaxa, pCondicoes.TaxaCliente)))
                throw new MsgWarningException($"Taxa do cliente ({pCondicoes.TaxaCliente}) fora das faixas de taxa vigentes da regra!");
        }

        /// <summary>
        /// Whether the rate lies in a band written "0,01-999,00".
        /// </summary>
        private static bool NaFaixa(string pFaixa, double pTaxa)
        {
            string[] limites = pFaixa.Split('-');
            CultureInfo cultura = new CultureInfo("pt-BR");
            return double.Parse(limites[0], cultura) <= pTaxa && pTaxa <= double.Parse(limites[1], cultura);
        }

        /// <summary>
        /// The dates interest runs to: the due dates, or for DU252 the base date plus the business
        /// days up to each due date.
        /// </summary>
        private static DateTime[] DatasJuros(DateTime pDataBase, DateTime[] pVencimentos, ClBaseClcJr pBase)
        {
            return pBase == ClBaseClcJr.DU252 ? pVencimentos.Select(d => pDataBase.AddDays(DiaUtil.L_DUC(pDataBase, d))).ToArray() : pVencimentos;
        }

        /// <summary>
        /// The monthly rate, in percent, at which the values discounted to the base date add up to
        /// the present value.
        /// </summary>
        private static double TaxaMensal(double pValorPresente, double[] pValores, DateTime pDataBase, DateTime[] pDatasJuros, double pPeriodo)
        {
            return CalculoIRR.TaxaInterna(pValorPresente, pValores, pDatasJuros.Select(d => (d - pDataBase).TotalDays / pPeriodo).ToArray()) * 100;
        }

        /// <summary>
        /// A monthly rate to four decimals and the yearly rate it gives, (1 + monthly)^12 - 1.
        /// </summary>
        private static TaxaMesAno MesAno(double pTaxaMensal)
        {
            double mes = Math.Round(pTaxaMensal, 4);
            return new TaxaMesAno { Mes = mes, Ano = Math.Round((Math.Pow(1 + mes / 100, 12) - 1) * 100, 8) };
        }

        /// <summary>
        /// The IOF of each instalment: its principal times 0.0082% a day over the calendar days from
        /// the base date to its due date (at most 365), plus 0.38%.
        /// </summary>
        private static double[] CalcularIOF(double[] pPrincipais, DateTime[] pVencimentos, DateTime pDataBase)
        {
            return pPrincipais.Select((p, k) => Math.Round(p * (IOF_ALIQUOTA_DIARIA * Math.Min((pVencimentos[k] - pDataBase).Days, IOF_DIAS_MAXIMO) + IOF_ALIQUOTA_ADICIONAL), 2)).ToArray();
        }

        /// <summary>
        /// A given IOF shared among the instalments by their principal; the running total is
        /// rounded so that the parts add up to it.
        /// </summary>
        private static double[] DistribuirIOF(double pValorIOC, double[] pPrincipais)
        {
            double total = pPrincipais.Sum(), acumulado = 0, anterior = 0;
            double[] partes = new double[pPrincipais.Length];
            for (int k = 0; k < partes.Length; k++)
            {
                acumulado += pPrincipais[k];
                double atual = Math.Round(pValorIOC * acumulado / total, 2, MidpointRounding.AwayFromZero);
                partes[k] = Math.Round(atual - anterior, 2);
                anterior = atual;
            }
            return partes;
        }

        /// <summary>
        /// The policy's expenses on the value asked for: a percentage of it
        /// (TaxaCredenciamentoPercent), a value for each instalment (ValorPorPMT) or a fixed value,
        /// kept within the item's limits. Gives the totals financed and taken from the net value
        /// (an expense neither financed nor debited is not the client's).
        /// </summary>
        private static Despesas CalcularDespesas(PoliticaDespesa pPolitica, double pSolicitado, int pQuantidade, out double pFinanciadas, out double pDebitadas)
        {
            var despesas = new Despesas();
            pFinanciadas = pDebitadas = 0;
            foreach (ItemPoliticaDespesa item in pPolitica?.Itens ?? new ItensPoliticaDespesa())
            {
                double valor = item.TipoCalculo == JDEnum.TipoCalculoDespesa.TaxaCredenciamentoPercent ? pSolicitado * item.Valor / 100
                    : item.TipoCalculo == JDEnum.TipoCalculoDespesa.ValorPorPMT ? item.Valor * pQuantidade
                    : item.Valor;
                valor = Math.Max(valor, item.ValorLimitadoInicial);
                if (item.ValorLimitadoFinal > 0)
                    valor = Math.Min(valor, item.ValorLimitadoFinal);
                valor = Math.Round(valor, 2);

                despesas.Add(new Despesa { TipoCalculo = item.TipoCalculo, Valor = valor, ValorMaximo = item.ValorLimitadoFinal, Debita = item.Debita, Isentar = item.PermiteIsentar });
                if (item.Financia)
                    pFinanciadas += valor;
                else if (item.Debita)
                    pDebitadas += valor;
            }
            return despesas;
        }

        #endregion
    }
}
