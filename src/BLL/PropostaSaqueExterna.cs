/*
 * Applies an external IOF amount, a fixed fee and an optional installment schedule to a financing
 * calculation, then checks a finished simulation against them. Configurar writes these values into
 * the Regra, CondicoesFinanciamento and PoliticaDespesa it receives, replacing their expense items
 * and installment flow. ConciliarResultado then checks a Simulacao against the same values, throws
 * on any mismatch and rewrites each installment's IOCParcela. Both methods read three readonly
 * fields that the constructor sets once.
 */
using IXTEREN.Calculos;
using IXTEREN.Calculos.DML;
using IXTEREN.Cartao.DML;
using System;
using System.Linq;

namespace IXTEREN.Cartao.BLL
{
    internal sealed class PropostaSaqueExterna
    {
        /// <summary>
        /// External IOF amount, finite and non-negative; zero skips setting the rule's IOF value
        /// and skips the IOF comparison in ConciliarResultado.
        /// </summary>
        private readonly double iof;
        /// <summary>
        /// Fixed fee, finite and non-negative; when positive it becomes the only expense item, and
        /// it is always counted in the expected principal.
        /// </summary>
        private readonly double tc;
        /// <summary>
        /// Optional external schedule; null skips the flow setup and the final per-installment
        /// comparison.
        /// </summary>
        private readonly PropostaParcelas parcelas;

        internal PropostaSaqueExterna(double iof, double tc, PropostaParcelas parcelas)
        {
            ValidarValor(iof, "iof");
            ValidarValor(tc, "tc");
            this.iof = iof;
            this.tc = tc;
            this.parcelas = parcelas;
        }

        internal void Configurar(Regra regra, CondicoesFinanciamento condicoes, PoliticaDespesa despesas)
        {
            ValidarValor(condicoes.ValorFinanciado, "Valor solicitado", true);
            ValidarValor(condicoes.ValorParcela, "Valor da parcela", true);
            ValidarValor(condicoes.TaxaCliente, "Taxa cliente");
            if (condicoes.QuantidadeParcelas <= 0) throw new ArgumentException("Quantidade de parcelas deve ser maior que zero.");
            if (iof > 0)
            {
                regra.TaxaPrazos.Iof.Tipo = Util.DML.TipoIOC.Financiado;
                regra.TaxaPrazos.Iof.IocRegra.TipoIOC = Util.DML.TipoIOC.Financiado;
                regra.TaxaPrazos.Iof.IocRegra.Valor = iof;
                condicoes.ValorIOC = iof;
            }
            // IOF financing and debiting are switched on even when iof is zero, which leaves the
            // rule's own IOF value in place.
            regra.TaxaPrazos.Iof.IocRegra.Financia = true;
            regra.TaxaPrazos.Iof.IocRegra.Debita = true;
            // Existing items are removed so tc is the only expense; with tc zero the policy ends
            // up empty.
            despesas.Itens.Clear();
            if (tc > 0) despesas.Itens.Add(new ItemPoliticaDespesa{Debita=true,Financia=true,PermiteIsentar=false,TipoCalculo=Util.DML.JDEnum.TipoCalculoDespesa.Fixo,Valor=tc,ValorLimitadoInicial=0,ValorLimitadoFinal=double.MaxValue});
            if (parcelas == null) return;
            if (parcelas.Count != condicoes.QuantidadeParcelas) throw new ArgumentException("A quantidade de parcelas difere do fluxo externo.");
            if (parcelas.Any(p => p == null)) throw new ArgumentException("Fluxo externo contem parcela nula.");
            var ordenadas = parcelas.OrderBy(p => p.NumeroParcela).ToList();
            DateTime anterior = condicoes.DataBase.Date;
            condicoes.FluxoParcelas = new Parcelas();
            for (int i = 0; i < ordenadas.Count; i++)
            {
                var p = ordenadas[i];
                // After sorting, numbers must run 1, 2, 3 with no gap or repeat, and each due date
                // must fall strictly after the previous one, the first after DataBase.
                if (p.NumeroParcela != i + 1 || p.DataVencimento.Date <= anterior) throw new ArgumentException("Parcelas externas devem ter numeracao sequencial e vencimentos crescentes apos a data base.");
                ValidarValor(p.ValorParcela, "Valor da parcela externa", true);
                condicoes.FluxoParcelas.Add(new Parcela{ Numero=p.NumeroParcela, ValorParcela=p.ValorParcela, DataVencimento=p.DataVencimento.Date });
                anterior=p.DataVencimento.Date;
            }
            condicoes.Vencimento1oData=ordenadas[0].DataVencimento.Date;
            // Carencia is the whole number of days from the base date to the first due date; a
            // first due date 30 days after DataBase gives 30.
            condicoes.Carencia=(condicoes.Vencimento1oData-condicoes.DataBase.Date).Days;
            condicoes.TipoFluxoParcela=TipoFluxoLeasing.InformarVencimentosFlexiveis;
            regra.TaxaPrazos.Vencimento.CalculoParaVencimento=TiposCalculoParaVencimento.DiasCorridos;
            regra.TaxaPrazos.Vencimento.PeriodicidadeVencimento=TiposPeriodicidadeVencimento.ParcelasFIXAS;
        }

        internal void ConciliarResultado(Simulacao simulacao, double solicitado)
        {
            // Values are compared after rounding to two decimals, so they pass only when equal to
            // the cent.
            if (Math.Round(simulacao.ValorFinanciado, 2)!=Math.Round(solicitado,2) || (iof>0 && Math.Round(simulacao.ValorIOC,2)!=Math.Round(iof,2))) throw new InvalidOperationException("A simulacao nao conciliou o valor solicitado e o IOF externo.");
            if (simulacao.Parcelas.Count==0 || double.IsNaN(simulacao.Taxa.Ap.Mes) || double.IsInfinity(simulacao.Taxa.Ap.Mes) || simulacao.Taxa.Ap.Mes<0) throw new InvalidOperationException("Nao foi possivel apurar uma taxa AP valida e nao negativa para o fluxo recebido.");
            decimal principal = simulacao.Parcelas.Sum(p=>(decimal)p.PrincipalParcela);
            // Principal must cover the requested amount plus the simulated IOF and tc; 1000
            // requested, 30 IOF and 15 fee need installment principal summing to 1045.00.
            if (Math.Round(principal,2)!=Math.Round((decimal)(solicitado+simulacao.ValorIOC+tc),2)) throw new InvalidOperationException("O principal das parcelas nao concilia com o total financiado.");
            decimal iocParcelas = simulacao.Parcelas.Sum(p=>(decimal)p.IOCParcela);
            // IOF is redistributed when an external IOF exists or when the installments' IOF does
            // not add up to ValorIOC.
            if (iof>0 || Math.Round(iocParcelas,2)!=Math.Round((decimal)simulacao.ValorIOC,2))
            {
                // Weights are installment principal, unless there is no external IOF and the
                // installments already carry positive IOF, in which case those IOF shares are the
                // weights.
                decimal anterior=0,acumulado=0;decimal baseIoc = (iof>0 || iocParcelas<=0)?principal:iocParcelas;
                foreach(var p in simulacao.Parcelas.OrderBy(p=>p.Numero))
                {
                    acumulado += iof>0 || iocParcelas<=0?(decimal)p.PrincipalParcela:(decimal)p.IOCParcela;
                    // Rounding the cumulative share and taking differences makes the pieces sum
                    // exactly to ValorIOC: 10.00 over principals 100, 100, 100 gives 3.33, 6.67,
                    // 10.00 cumulative, so 3.33, 3.34, 3.33.
                    decimal novo = Math.Round((decimal)simulacao.ValorIOC*acumulado/baseIoc,2,MidpointRounding.AwayFromZero);
                    p.IOCParcela=(double)(novo-anterior); anterior=novo;
                }
            }
            // Each external installment needs a simulated one with the same number and due date
            // whose principal plus interest equals its value to the cent.
            if (parcelas != null && parcelas.Any(p=>!simulacao.Parcelas.Any(s=>s.Numero==p.NumeroParcela && s.DataVencimento.Date==p.DataVencimento.Date && Math.Round(s.PrincipalParcela+s.JurosParcela,2)==Math.Round(p.ValorParcela,2))))
                throw new InvalidOperationException("A distribuicao de principal e juros diverge do fluxo externo.");
        }

        /// <summary>
        /// Rejects NaN, infinities and negatives; with positivo set, it rejects zero as well.
        /// </summary>
        private static void ValidarValor(double valor, string nome, bool positivo = false)
        {
            if (double.IsNaN(valor) || double.IsInfinity(valor) || valor < 0 || (positivo && valor == 0)) throw new ArgumentException("Valor invalido: " + nome);
        }
    }
}
