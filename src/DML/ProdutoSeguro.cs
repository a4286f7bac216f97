using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Product insurance settings. Its PermiteIsentarSeguro is separate from
    /// Produto.PermiteIsentarSeguro, and nothing shown keeps the two in step.
    /// </summary>
    [Serializable()]
    public class ProdutoSeguro
    {
        /// <summary>
        /// Valor do seguro na proposta
        /// </summary>
        public double ValorSeguro { get; set; }

        /// <summary>
        /// Recorrência de Seguro
        /// </summary>
        public string Recorrencia { get; set; }

        /// <summary>
        /// Abatimento de Seguro
        /// </summary>
        public string Abatimento { get; set; }

        /// <summary>
        /// Permite isenção de seguro inserção de proposta
        /// </summary>
        public bool PermiteIsentarSeguro { get; set; }
    }
}
