/*
 * Serializable holder for a financing table, its validity range and four child lists, plus a list
 * type of tables. None of the child lists is initialized, so code reading TaxasPrazos, Produtos,
 * Promotoras or Empregadores must handle null.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe TabFin

    [Serializable]
    public class TabFin
    {
        public int IDTabela { get; set; }
        public string CodigoTabela { get; set; }
        public string NomeTabela { get; set; }
        public TiposCartao.TipoSituacao StatusCadastro { get; set; }
        public DateTime DataDeCadastro { get; set; }
        public string UsuarioCadastro { get; set; }
        /// <summary>
        /// The range is two DateTime values, and nothing here checks that the start comes before
        /// the end. An unset end is DateTime.MinValue.
        /// </summary>
        public DateTime DataVigenciaInicial { get; set; }
        public DateTime DataVigenciaFinal { get; set; }
        public string NumeroCessao { get; set; }
        public string Observacao { get; set; }
        public List<TabFinTaxas> TaxasPrazos { get; set; }
        public List<TabFinProduto> Produtos { get; set; }
        public List<TabFinPromotoras> Promotoras { get; set; }
        public List<TabFinEmpregadores> Empregadores { get; set; }
    }

    #endregion

    #region Classe TabsFin

    [Serializable]
    public class TabsFin : List<TabFin>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public TabsFin() : base() { }
    }

    #endregion
}
