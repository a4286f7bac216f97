// Stand-in for the maker's calculation library IXTEREN.Calculos, which can't be had: the terms of
// an operation, its expense policy and its product.
using IXTEREN.Util.DML;
using System;
using System.Collections.Generic;

namespace IXTEREN.Calculos.DML
{
    #region Classe CondicoesFinanciamento

    /// <summary>
    /// The terms asked for: ValorFinanciado is the value asked for, TaxaCliente the client's rate in
    /// percent a month. With TipoFluxoParcela InformarVencimentosFlexiveis the instalments (due
    /// dates and values) are those of FluxoParcelas; else they fall due monthly from
    /// Vencimento1oData.
    /// </summary>
    [Serializable]
    public class CondicoesFinanciamento
    {
        public DateTime DataBase { get; set; }
        public Tipo1oVencimento Vencimento1oTipo { get; set; }
        public DateTime Vencimento1oData { get; set; }
        public int Carencia { get; set; }
        public int QuantidadeParcelas { get; set; }
        public double ValorParcela { get; set; }
        public double ValorFinanciado { get; set; }
        public double ValorIOC { get; set; }
        public double TaxaCliente { get; set; }
        public TipoFluxoLeasing TipoFluxoParcela { get; set; }
        public Parcelas FluxoParcelas { get; set; }
    }

    #endregion

    #region Classe PoliticaDespesa

    [Serializable]
    public class PoliticaDespesa
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }
        public ItensPoliticaDespesa Itens { get; set; } = new ItensPoliticaDespesa();
    }

    /// <summary>
    /// An expense of the policy: Financia adds it to the total financed, else Debita takes it from
    /// the net value. Its value is kept between ValorLimitadoInicial and ValorLimitadoFinal (no cap
    /// when zero).
    /// </summary>
    [Serializable]
    public class ItemPoliticaDespesa
    {
        public JDEnum.TipoCalculoDespesa TipoCalculo { get; set; }
        public double Valor { get; set; }
        public double ValorLimitadoInicial { get; set; }
        public double ValorLimitadoFinal { get; set; }
        public bool Financia { get; set; }
        public bool Debita { get; set; }
        public bool PermiteIsentar { get; set; }
    }

    [Serializable]
    public class ItensPoliticaDespesa : List<ItemPoliticaDespesa>
    {
        public ItensPoliticaDespesa() : base() { }
    }

    #endregion

    #region Classe Produto

    [Serializable]
    public class Produto
    {
        public ProdutoCondicoes Condicoes { get; set; } = new ProdutoCondicoes();
    }

    [Serializable]
    public class ProdutoCondicoes
    {
        public TiposMoraProduto MoraTipo { get; set; }
    }

    #endregion
}
